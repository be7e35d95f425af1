/*
 * Builds a ground, an enemy, two gravity-free projectiles and a character, then replays input
 * lines from standard input: each line runs some 0.02-second frames with the named keys held and
 * prints the time and every object's position.
 */
using System;
using System.Linq;
using UnityEngine;

public static class Programa {
	static GameObject Criar (string nome, float x, float y) =>
		new GameObject(nome) { tag = nome, transform = { position = new Vector2(x, y) } };

	public static GameObject MontarCena () {
		Cena.Limpar();
		// The ground's top lies at y -0.5, so the unit-size character rests at y 0.
		Criar("chao", 0, -1).transform.localScale = new Vector2(40, 1);
		Criar("inimigo", 6, 0);
		foreach (var nome in new[] { "projetil", "projetil2" }) {
			var projetil = Criar(nome, 0, 50);
			projetil.AddComponent<Rigidbody2D>().gravityScale = 0;
			projetil.AddComponent<Projetil>();
		}
		var personagem = Criar("personagem", 0, 0);
		personagem.AddComponent<Rigidbody2D>();
		personagem.AddComponent<Personagem>();
		return personagem;
	}

	static void Main () {
		MontarCena();
		for (string linha; (linha = Console.ReadLine()) != null;) {
			var partes = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A trailing integer is the frame count, otherwise one frame runs: "RightArrow 10"
			// runs ten frames and "Space" runs one.
			int quadros = partes.Length > 0 && int.TryParse(partes[^1], out quadros) ? quadros : 1;
			var teclas = partes.Where(p => !int.TryParse(p, out _)).Select(Enum.Parse<KeyCode>).ToArray();
			for (int i = 0; i < quadros; i++) Cena.Quadro(0.02f, teclas);
			Console.WriteLine($"{Cena.Tempo:0.00}" + string.Concat(Cena.Objetos.Select(g =>
				$" {g.name} ({g.transform.position.x:0.00}, {g.transform.position.y:0.00})")));
		}
	}
}
