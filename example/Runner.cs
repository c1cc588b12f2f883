using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Plays the game as the engine would: registers the scenes, loads scene 0 and runs frames,
	/// pressing and releasing what the input script says at its times, and prints what changes.
	/// </summary>
	public class Runner
	{
		readonly Watch watch;
		public int Errors;

		public Runner(TextWriter output, string dataPath, int seed)
		{
			Fresh();
			Host.DataPath = dataPath;
			Host.Seed(seed);
			watch = new Watch(output, dataPath);
			Host.OnError = (e, where) =>
			{
				Errors++;
				output.WriteLine(Watch.Stamp() + " error in " + where + ": " + e.GetType().Name + ": " + e.Message);
				Console.Error.WriteLine(e);
			};
			Scenes.Register();
		}

		/// <summary>The engine and the game's static fields as a new process has them.</summary>
		public static void Fresh()
		{
			Host.Reset();
			// The runtime runs a type initialiser once only, so the values the game's static
			// initialisers give are read from a second, untouched copy of its assembly.
			AssemblyLoadContext copy = new AssemblyLoadContext("fresh", true);
			Assembly fresh = copy.LoadFromAssemblyPath(typeof(TimeWar).Assembly.Location);
			foreach (Type t in typeof(TimeWar).Assembly.GetTypes())
			{
				if (t.IsGenericTypeDefinition) { continue; }
				foreach (FieldInfo f in t.GetFields(Statics))
				{
					if (f.IsLiteral || f.IsInitOnly) { continue; }
					object v = f.FieldType.IsValueType ? fresh.GetType(t.FullName).GetField(f.Name, Statics).GetValue(null) : null;
					f.SetValue(null, f.FieldType.IsEnum ? Enum.ToObject(f.FieldType, Convert.ToInt64(v)) : v);
				}
			}
			copy.Unload();
		}
		const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Runs from scene 0 for the given seconds, or until the game quits.</summary>
		public void Run(IEnumerable<string> script, float seconds)
		{
			Queue<string[]> events = Parse(script);
			Dictionary<string, int> tapped = new Dictionary<string, int>();
			Host.Load(0);
			watch.Check();
			while (Host.Time < seconds)
			{
				foreach (string b in new List<string>(tapped.Keys))
				{
					if (--tapped[b] == 0)
					{
						tapped.Remove(b);
						Host.Release(b);
					}
				}
				while (events.Count > 0 && float.Parse(events.Peek()[0], CultureInfo.InvariantCulture) <= Host.Time + 1e-4f)
				{
					Apply(events.Dequeue(), tapped);
				}
				bool on = Host.Step();
				watch.Check();
				if (!on)
				{
					watch.Say("quit");
					break;
				}
			}
		}

		static Queue<string[]> Parse(IEnumerable<string> script)
		{
			List<string[]> list = new List<string[]>();
			foreach (string raw in script)
			{
				string line = raw.Split('#')[0].Trim();
				if (line.Length > 0) { list.Add(line.Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries)); }
			}
			list.Sort((a, b) => float.Parse(a[0], CultureInfo.InvariantCulture).CompareTo(float.Parse(b[0], CultureInfo.InvariantCulture)));
			return new Queue<string[]>(list);
		}

		/// <summary>
		/// The frames a tap holds its button, as a player's does: replayed by a ghost a frame late,
		/// it still spans a physics step.
		/// </summary>
		const int TapFrames = 3;

		/// <summary>
		/// "t mouse x y" moves the mouse, "t type text" types; otherwise "t name down|up|tap" for a
		/// button, a key (KeyCode name) or mouse0.
		/// </summary>
		static void Apply(string[] e, Dictionary<string, int> tapped)
		{
			if (e[1] == "mouse")
			{
				string[] xy = e[2].Split(' ');
				Host.Mouse = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
				return;
			}
			if (e[1] == "type")
			{
				Host.Type(e[2]);
				return;
			}
			KeyCode key;
			string name = Enum.TryParse(e[1], out key) ? key.ToString() : e[1];
			if (e[2] == "up") { Host.Release(name); }
			else { Host.Press(name); }
			if (e[2] == "tap") { tapped[name] = TapFrames; }
		}
	}
}
