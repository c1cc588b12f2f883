using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Builds scene objects in code, as the editor would have them: placeholder sprites and clips
	/// (blank, named after what they stand for), objects under a parent, prefabs kept out of the
	/// scene, number displays and text boxes with a sprite for each character.
	/// </summary>
	public static class Make
	{
		static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
		static readonly Dictionary<string, AudioClip> clips = new Dictionary<string, AudioClip>();

		/// <summary>A blank placeholder sprite; the same name gives the same sprite.</summary>
		public static Sprite Sprite(string name)
		{
			Sprite s;
			if (!sprites.TryGetValue(name, out s)) { sprites[name] = s = Host.Sprite(name); }
			return s;
		}

		public static Sprite[] Sprites(params string[] names)
		{
			return System.Array.ConvertAll(names, Sprite);
		}

		/// <summary>A silent placeholder clip; the same name gives the same clip.</summary>
		public static AudioClip Clip(string name)
		{
			AudioClip c;
			if (!clips.TryGetValue(name, out c)) { clips[name] = c = Host.Clip(name); }
			return c;
		}

		/// <summary>An object at a local position under parent (or at a world position without one).</summary>
		public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
		{
			GameObject g = new GameObject(name);
			if (parent != null) { g.transform.parent = parent.transform; }
			g.transform.localPosition = new Vector3(x, y, 0);
			return g;
		}

		/// <summary>An object with a sprite renderer showing a placeholder sprite of the same name.</summary>
		public static GameObject Shown(string name, GameObject parent = null, float x = 0, float y = 0)
		{
			GameObject g = Obj(name, parent, x, y);
			g.AddComponent<SpriteRenderer>().sprite = Sprite(name);
			return g;
		}

		public static GameObject Prefab(GameObject g)
		{
			Host.Prefab(g);
			return g;
		}

		public static BoxCollider2D Box(GameObject g, float w, float h, bool trigger = true)
		{
			BoxCollider2D b = g.AddComponent<BoxCollider2D>();
			b.size = new Vector2(w, h);
			b.isTrigger = trigger;
			return b;
		}

		public static CircleCollider2D Circle(GameObject g, float r, bool trigger = true)
		{
			CircleCollider2D c = g.AddComponent<CircleCollider2D>();
			c.radius = r;
			c.isTrigger = trigger;
			return c;
		}

		const string Numerals = "0123456789.-";

		/// <summary>
		/// A NumberDisplay with digits child sprites, a sprite per numeral named after it, and the
		/// collider it requires (sized for mouse-over editing).
		/// </summary>
		public static NumberDisplay Number(string name, GameObject parent, float x, float y, int digits)
		{
			GameObject g = Obj(name, parent, x, y);
			Box(g, 0.06f * digits, 0.1f);
			NumberDisplay n = g.AddComponent<NumberDisplay>();
			n.InputString = Numerals;
			n.Sprites = Sprites(System.Array.ConvertAll(Numerals.ToCharArray(), c => c.ToString()));
			n.Digits = new GameObject[digits];
			for (int i = 0; i < digits; i++)
			{
				n.Digits[i] = Obj("Digit" + i, g, -0.06f * i, 0);
				n.Digits[i].AddComponent<SpriteRenderer>();
			}
			return n;
		}

		const string Letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ 0123456789.!?-";

		/// <summary>A TextBox of width by height letters, a sprite per character named after it.</summary>
		public static TextBox Text(string name, GameObject parent, float x, float y, int width, int height, string start = "")
		{
			GameObject g = Obj(name, parent, x, y);
			TextBox t = g.AddComponent<TextBox>();
			t.Key = Letters;
			t.Sprites = Sprites(System.Array.ConvertAll(Letters.ToCharArray(), c => c.ToString()));
			t.Width = width;
			t.Height = height;
			t.CharacterWidth = 0.1f;
			t.LineHeight = 0.12f;
			t.StartString = start;
			return t;
		}

		/// <summary>Calls a script's method by name, private or not, as an animation clip's event does.</summary>
		public static void Call(Component c, string method)
		{
			c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(c, null);
		}
	}
}
