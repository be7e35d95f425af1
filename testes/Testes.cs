/*
 * xUnit tests that play 0.02-second frames with held keys and check the character's velocity and
 * position and the scene's objects; xUnit builds a new Testes for each test, so each test calls
 * MontarCena afresh.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Testes {
	GameObject personagem = Programa.MontarCena();
	Vector2 Velocidade => personagem.GetComponent<Rigidbody2D>().velocity;

	void Jogar (int quadros, params KeyCode[] teclas) {
		for (int i = 0; i < quadros; i++) Cena.Quadro(0.02f, teclas);
	}

	[Fact]
	public void Andar () {
		Jogar(1, KeyCode.RightArrow);
		Assert.Equal(5, Velocidade.x);
		Jogar(1, KeyCode.LeftArrow);
		Assert.Equal(-5, Velocidade.x);
		Jogar(1, KeyCode.LeftShift);
		Assert.True(Cena.Objetos[^1].transform.position.x < personagem.transform.position.x);
	}

	[Fact]
	public void PuloDuplo () {
		// The expected x speed halves from 2.5 to 1.25, and only the first two Space presses give
		// an upward speed above 4.7.
		foreach (var (vx, pulou) in new[] { (2.5f, true), (1.25f, true), (1.25f, false) }) {
			Jogar(1, KeyCode.Space);
			Assert.Equal(pulou, Velocidade.y > 4.7f);
			Jogar(1, KeyCode.RightArrow);
			Assert.Equal(vx, Velocidade.x);
		}
	}

	[Fact]
	public void Aterrissar () {
		Jogar(1, KeyCode.Space);
		Jogar(1);
		Jogar(1, KeyCode.Space);
		Jogar(80, KeyCode.RightArrow);
		Assert.Equal(0, personagem.transform.position.y);
		Assert.Equal(5, Velocidade.x);
		Jogar(1, KeyCode.Space);
		Assert.True(Velocidade.y > 4.7f);
	}

	[Fact]
	public void DisparoRapido () {
		Jogar(1, KeyCode.LeftArrow, KeyCode.LeftShift);
		var tiro = Cena.Objetos[^1];
		Assert.Equal(-1.2f, tiro.transform.position.x, 3);
		// After 173 frames in all (3.46 s) the shot remains; by 177 frames (3.54 s) it has been
		// removed.
		Jogar(172);
		Assert.Contains(tiro, Cena.Objetos);
		Jogar(4);
		Assert.DoesNotContain(tiro, Cena.Objetos);
	}

	[Fact]
	public void DisparoSegurado () {
		Jogar(1, KeyCode.LeftArrow, KeyCode.LeftControl);
		Jogar(97, KeyCode.LeftControl);
		// The scene starts with five objects, so a count of 6 and then 7 means one and then two
		// shots.
		Assert.Equal(6, Cena.Objetos.Count);
		Jogar(4, KeyCode.LeftControl);
		Assert.Equal(7, Cena.Objetos.Count);
	}

	[Fact]
	public void Acertar () {
		Jogar(5, KeyCode.LeftShift, KeyCode.LeftControl);
		Assert.Equal(7, Cena.Objetos.Count);
		Jogar(30);
		Assert.Equal(new[] { "chao", "projetil", "projetil2", "personagem" }, Cena.Objetos.Select(g => g.name));
	}
}
