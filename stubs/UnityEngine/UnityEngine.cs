// Stand-in for the Unity engine: what src/ calls, and Cena, which plays the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum KeyCode { Space, LeftArrow, RightArrow, LeftShift, LeftControl }

	public record struct Vector2 (float x, float y);

	public class Transform {
		public Vector2 position, localScale = new(1, 1);
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public class Component {
		public GameObject gameObject;

		public static void print (object mensagem) => Console.WriteLine(mensagem);

		public static GameObject Instantiate (GameObject original) {
			// The copy keeps only the name, tag, position and shallow copies of the components,
			// and its scale is (1, 1); Unity copies the whole transform.
			var copia = new GameObject(original.name + "(Clone)") { tag = original.tag, transform = { position = original.transform.position } };
			copia.componentes = original.componentes.ConvertAll(c => (Component)c.MemberwiseClone());
			copia.componentes.ForEach(c => c.gameObject = copia);
			return copia;
		}

		public static void Destroy (GameObject objeto, float tempo = 0) => Cena.Agendar(tempo, () => Cena.Objetos.Remove(objeto));
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool freezeRotation;
		public float gravityScale = 1;
	}

	public class GameObject {
		public string name, tag;
		public Transform transform = new();
		internal List<Component> componentes = new();

		public GameObject (string name) {
			this.name = name;
			Cena.Objetos.Add(this);
		}

		public T GetComponent<T> () => componentes.OfType<T>().FirstOrDefault();

		public T AddComponent<T> () where T : Component, new() {
			var c = new T { gameObject = this };
			componentes.Add(c);
			return c;
		}

		public static GameObject FindGameObjectWithTag (string tag) => Cena.Objetos.Find(g => g.tag == tag);
	}

	public class MonoBehaviour : Component {
		public T GetComponent<T> () => gameObject.GetComponent<T>();

		public void Invoke (string metodo, float tempo) => Cena.Agendar(tempo, () => Chamar(metodo));

		/// <summary>
		/// Only non-public instance methods are found, so a public Start, Update or collision
		/// handler never runs here, unlike in Unity.
		/// </summary>
		internal void Chamar (string metodo, params object[] argumentos) =>
			GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, argumentos);
	}

	public static class Input {
		internal static KeyCode[] agora = { }, antes = { };
		public static bool GetKey (KeyCode tecla) => agora.Contains(tecla);
		public static bool GetKeyDown (KeyCode tecla) => GetKey(tecla) && !antes.Contains(tecla);
		// One button (Space), one axis (the arrows).
		public static bool GetButtonDown (string botao) => GetKeyDown(KeyCode.Space);
		/// <summary>
		/// No smoothing: the value is -1, 0 or 1 at once, unlike Unity's keyboard axes.
		/// </summary>
		public static float GetAxis (string eixo) => (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
	}

	public static class Cena {
		public static List<GameObject> Objetos = new();
		public static float Tempo;
		static HashSet<MonoBehaviour> iniciados = new();
		static List<(float quando, Action acao)> agenda = new();

		public static void Limpar () {
			Objetos.Clear();
			Input.agora = new KeyCode[0];
		}

		internal static void Agendar (float tempo, Action acao) => agenda.Add((Tempo + tempo, acao));

		public static void Quadro (float dt, params KeyCode[] teclas) {
			Input.antes = Input.agora;
			Input.agora = teclas;
			foreach (var s in Objetos.ToArray().SelectMany(g => g.componentes.OfType<MonoBehaviour>())) {
				if (iniciados.Add(s)) s.Chamar("Start");
				s.Chamar("Update");
			}
			foreach (var g in Objetos) {
				var r = g.GetComponent<Rigidbody2D>();
				if (r == null) continue;
				var t = g.transform;
				r.velocity.y -= 9.81f * r.gravityScale * dt;
				t.position.x += r.velocity.x * dt;
				t.position.y += r.velocity.y * dt;
				foreach (var o in Objetos) {
					var u = o.transform;
					float meiaAltura = (t.localScale.y + u.localScale.y) / 2;
					if (o == g || Math.Abs(t.position.x - u.position.x) >= (t.localScale.x + u.localScale.x) / 2
						|| Math.Abs(t.position.y - u.position.y) >= meiaAltura) continue;
					// This fires on every frame of overlap, not only when contact begins as in
					// Unity.
					foreach (var s in g.componentes.OfType<MonoBehaviour>()) s.Chamar("OnCollisionEnter2D", new Collision2D { gameObject = o });
					if (o.GetComponent<Rigidbody2D>() == null && r.velocity.y < 0) {
						t.position.y = u.position.y + meiaAltura;
						r.velocity.y = 0;
					}
				}
			}
			Tempo += dt;
			foreach (var a in agenda.FindAll(a => a.quando <= Tempo)) {
				agenda.Remove(a);
				a.acao();
			}
		}
	}
}
