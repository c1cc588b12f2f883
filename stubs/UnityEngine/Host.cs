// A stand-in for the Unity engine: the few members the host program needs to play the scripts in
// it (load scenes, step frames, feed input, build scene objects and prefabs, give clip events).
// These are not engine API.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		static readonly Dictionary<string, int> indexes = new Dictionary<string, int>();

		/// <summary>The loaded scene's index and name.</summary>
		public static int Level { get; private set; }
		public static string LevelName { get; private set; }
		/// <summary>How many scenes were loaded, reloads of the same scene counted.</summary>
		public static int Loads { get; private set; }
		/// <summary>Seconds since the host started.</summary>
		public static float Time { get { return (float)(World.Frame * (double)World.FrameTime); } }
		public static string DataPath { get { return World.DataPath; } set { World.DataPath = value; } }
		/// <summary>Told of each exception a script throws; the frame goes on, as in the engine.</summary>
		public static Action<Exception, string> OnError { set { World.OnError = value; } }

		/// <summary>Registers the code that builds a scene's objects, by index and name.</summary>
		public static void Scene(int index, string name, Action build)
		{
			builders[index] = build;
			indexes[name] = index;
		}

		public static void Seed(int seed) { Random.Gen = new System.Random(seed); }

		/// <summary>A fresh engine, as at a new start: no objects, input or time.</summary>
		public static void Reset()
		{
			World.Objects.Clear();
			World.Behaviours.Clear();
			World.Doomed.Clear();
			World.Pending.Clear();
			World.Defer = 0;
			World.Frame = World.LevelFrame = 0;
			World.NextLevel = -1;
			World.NextLevelName = null;
			World.QuitAsked = false;
			World.Held.Clear();
			World.HostHeld.Clear();
			World.HostTyped = string.Empty;
			World.MousePosition = new Vector2(-10000, -10000);
			Physics2D.Forget();
		}

		/// <summary>Ends the scene and builds scene index; Awake and OnEnable follow the build.</summary>
		public static void Load(int index)
		{
			World.Unload();
			Loads++;
			Level = index;
			LevelName = null;
			foreach (KeyValuePair<string, int> p in indexes)
			{
				if (p.Value == index) { LevelName = p.Key; }
			}
			World.Defer++;
			try { builders[index](); }
			finally { World.Defer--; }
			World.Flush();
		}

		/// <summary>Runs one frame, then a level load asked for in it. False once Quit was asked.</summary>
		public static bool Step()
		{
			World.Step();
			if (World.NextLevel >= 0 || World.NextLevelName != null)
			{
				string asked = World.NextLevelName ?? World.NextLevel.ToString();
				int next = World.NextLevelName != null && indexes.ContainsKey(asked) ? indexes[asked] : World.NextLevel;
				World.NextLevel = -1;
				World.NextLevelName = null;
				// A scene not in the build: an error, and the scene goes on, as in the engine.
				if (builders.ContainsKey(next)) { Load(next); }
				else { World.Report(new ArgumentException("scene " + asked + " is not in the build"), "Application.LoadLevel"); }
			}
			return !World.QuitAsked;
		}

		public static void Press(string button) { World.HostHeld.Add(button); }
		public static void Release(string button) { World.HostHeld.Remove(button); }
		/// <summary>Text typed before the next frame.</summary>
		public static void Type(string text) { World.HostTyped += text; }
		/// <summary>The mouse position, in world units.</summary>
		public static Vector2 Mouse { set { World.MousePosition = value; } }

		/// <summary>Keeps the object out of the scene as a prefab: no messages, not found.</summary>
		public static void Prefab(GameObject g)
		{
			g.prefab = true;
			World.Objects.RemoveAll(o => o.InPrefab);
			World.Behaviours.RemoveAll(b => b.go.InPrefab);
		}

		/// <summary>The scene's objects, prefabs left out.</summary>
		public static GameObject[] Objects
		{
			get { return World.Objects.FindAll(g => !g.destroyed && !g.InPrefab).ToArray(); }
		}

		public static Sprite Sprite(string name) { return new Sprite(name); }
		public static AudioClip Clip(string name) { return new AudioClip(name); }
	}

	public partial class GameObject
	{
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public bool activeInHierarchy { get { return ActiveInHierarchy; } }
	}

	public partial class Animator
	{
		/// <summary>
		/// A clip event: when trigger parameter is set, bool parameter turns true or int parameter
		/// changes, after delay seconds act is done to the animated object.
		/// </summary>
		public void When(string parameter, float delay, Action<GameObject> act)
		{
			clips.Add(new ClipEvent { Parameter = parameter, Delay = delay, Act = act });
		}
		/// <summary>Does act to the animated object after delay seconds, as a clip playing on would.</summary>
		public void After(float delay, Action<GameObject> act)
		{
			due.Add(new KeyValuePair<float, ClipEvent>(delay, new ClipEvent { Parameter = "", Delay = delay, Act = act }));
		}
	}

	public partial class Rigidbody2D
	{
		/// <summary>Linear drag, as a prefab would set it.</summary>
		public float drag;
	}

	public partial class AudioSource
	{
		/// <summary>What the source plays now, and how often it was started.</summary>
		public AudioClip Playing { get { return playing; } }
		public int Plays;
	}
}
