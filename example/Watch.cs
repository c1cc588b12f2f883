using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Prints a line for each change a player would see: the scene, panels shown or hidden, the
	/// digits of number displays, text boxes, fighters spawned, killed and scored, what scenes
	/// register with Add, and files written to the data folder.
	/// </summary>
	public class Watch
	{
		class Item
		{
			public GameObject Owner;
			public string Label;
			public Func<string> Value;
		}
		static readonly List<Item> items = new List<Item>();

		readonly TextWriter output;
		readonly string dataPath;
		int loads;
		readonly Dictionary<object, string> shown = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
		readonly Dictionary<string, string> files = new Dictionary<string, string>();

		public Watch(TextWriter output, string dataPath)
		{
			this.output = output;
			this.dataPath = dataPath;
			items.Clear();
			Files(false);
		}

		/// <summary>Prints "label: value" whenever value changes while owner is in the scene.</summary>
		public static void Add(GameObject owner, string label, Func<string> value)
		{
			items.Add(new Item { Owner = owner, Label = label, Value = value });
		}

		/// <summary>Prints "shown label" and "hidden label" as the panel turns on and off.</summary>
		public static void Panel(GameObject panel, string label)
		{
			Add(panel, label, () => panel.activeInHierarchy ? "shown" : "hidden");
		}

		public static string Stamp() { return Host.Time.ToString("F2", System.Globalization.CultureInfo.InvariantCulture).PadLeft(7); }

		public void Say(string text) { output.WriteLine(Stamp() + " " + text); }

		void Changed(object key, string label, string value)
		{
			string was;
			if (value != null && (!shown.TryGetValue(key, out was) || was != value))
			{
				shown[key] = value;
				Say(label + ": " + value);
			}
		}

		public void Check()
		{
			if (Host.Loads != loads)
			{
				loads = Host.Loads;
				shown.Clear();
				Say("scene " + Host.Level + " " + Host.LevelName);
			}
			items.RemoveAll(i => i.Owner == null);
			foreach (Item i in items.ToArray()) { Changed(i, i.Label, i.Value()); }
			Dictionary<string, int> names = new Dictionary<string, int>();
			foreach (GameObject g in Host.Objects)
			{
				if (!g.activeInHierarchy) { continue; }
				NumberDisplay n = g.GetComponent<NumberDisplay>();
				TextBox t = g.GetComponent<TextBox>();
				CharacterStats c = g.GetComponent<CharacterStats>();
				if (n != null || t != null)
				{
					int k;
					names[g.name] = k = names.ContainsKey(g.name) ? names[g.name] + 1 : 1;
					string label = k == 1 ? g.name : g.name + "#" + k;
					if (n != null) { Changed(n, label, Digits(n)); }
					if (t != null) { Changed(t, label, "\"" + t.MahString + "\""); }
				}
				if (c != null) { Fighter(c); }
			}
			Files(true);
		}

		/// <summary>The characters the display's digit sprites show, read left to right.</summary>
		static string Digits(NumberDisplay n)
		{
			string s = string.Empty;
			if (n.Digits == null) { return null; }
			for (int i = n.Digits.Length - 1; i >= 0; i--)
			{
				SpriteRenderer r = n.Digits[i].GetComponent<SpriteRenderer>();
				if (r.enabled && r.sprite != null) { s += r.sprite.name; }
			}
			return s.Length == 0 ? "(blank)" : s;
		}

		void Fighter(CharacterStats c)
		{
			ScriptController s = c.GetComponent<ScriptController>();
			CharacterMovement m = c.GetComponent<CharacterMovement>();
			string who = c.MahClass + " " + c.MahTeam + " #" + c.RolledID + (s != null && s.Live ? " (ghost)" : "");
			string state = c.Deceased ? "killed" : m != null && m.ScoredThisRound ? "scored" : "spawned";
			Changed(c, "fighter " + who, state);
		}

		void Files(bool say)
		{
			if (!Directory.Exists(dataPath)) { return; }
			foreach (string f in Directory.GetFiles(dataPath))
			{
				FileInfo i = new FileInfo(f);
				string stamp = i.Length + "/" + i.LastWriteTimeUtc.Ticks;
				string was;
				if (!files.TryGetValue(i.Name, out was) || was != stamp)
				{
					if (say) { Say("wrote " + i.Name + " (" + i.Length + " bytes)"); }
					files[i.Name] = stamp;
				}
			}
		}
	}
}
