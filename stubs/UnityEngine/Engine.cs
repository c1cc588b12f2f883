// A stand-in for the Unity engine: the frame loop and the messages it sends, Time, Input, Screen and
// Application. Not the engine; the host (Host.cs) drives it one frame at a time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Return = 13,
		KeypadEnter = 271,
		F5 = 286,
		F10 = 291,
	}

	public static class Time
	{
		/// <summary>
		/// Outside fixed steps, deltaTime is always 1/60 in this stub, unlike Unity, which gives
		/// the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return World.InFixedStep ? fixedDeltaTime : World.FrameTime; } }
		/// <summary>
		/// fixedDeltaTime is fixed at 0.02 and has no setter in this stub, unlike Unity, where it
		/// can be set.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float timeSinceLevelLoad { get { return (float)((World.Frame - World.LevelFrame) * (double)World.FrameTime); } }
	}

	public static class Input
	{
		public static bool GetButton(string buttonName) { return World.Held.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return World.Down.Contains(buttonName); }
		public static bool GetKey(KeyCode key) { return World.Held.Contains(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return World.Down.Contains(key.ToString()); }
		public static bool GetMouseButton(int button) { return World.Held.Contains("mouse" + button); }
		/// <summary>The characters typed this frame.</summary>
		public static string inputString { get { return World.Typed; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Always 1080 in this stub, unlike Unity, which gives the current screen or window height
		/// in pixels.
		/// </summary>
		public static int height { get { return 1080; } }
	}

	public static class Application
	{
		public static string persistentDataPath { get { return World.DataPath; } }
		/// <summary>The host loads the scene at the end of this frame.</summary>
		public static void LoadLevel(int index) { World.NextLevel = index; World.NextLevelName = null; }
		public static void LoadLevel(string name) { World.NextLevelName = name; World.NextLevel = -1; }
		public static void Quit() { World.QuitAsked = true; }
	}

	/// <summary>The scene and its frame loop.</summary>
	static class World
	{
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
		internal static List<Object> Doomed = new List<Object>();
		internal static List<Component> Pending = new List<Component>();
		internal static int Defer;

		internal static readonly float FrameTime = 1f / 60f;
		internal static long Frame, LevelFrame;
		internal static bool InFixedStep;
		internal static string DataPath = System.IO.Path.GetTempPath();
		internal static int NextLevel = -1;
		internal static string NextLevelName;
		internal static bool QuitAsked;

		internal static HashSet<string> Held = new HashSet<string>(), Down = new HashSet<string>();
		internal static HashSet<string> HostHeld = new HashSet<string>();
		internal static string Typed = string.Empty, HostTyped = string.Empty;
		internal static Vector2 MousePosition = new Vector2(-10000, -10000);
		static HashSet<GameObject> mouseOver = new HashSet<GameObject>();

		internal static Action<Exception, string> OnError;

		/// <summary>Sends Awake/OnEnable to what was made while sending was held back.</summary>
		internal static void Flush()
		{
			while (Defer == 0 && Pending.Count > 0)
			{
				Component[] now = Pending.ToArray();
				Pending.Clear();
				foreach (Component c in now) { c.Refresh(); }
			}
		}

		static readonly Dictionary<string, MethodInfo> Methods = new Dictionary<string, MethodInfo>();

		/// <summary>Calls the script's message method, private or not, if it has one.</summary>
		internal static void Send(Component c, string message, params object[] args)
		{
			if (!(c is MonoBehaviour)) { return; }
			Type t = c.GetType();
			string key = t.FullName + "." + message + "/" + args.Length;
			MethodInfo m;
			if (!Methods.TryGetValue(key, out m))
			{
				for (Type at = t; at != null && m == null; at = at.BaseType)
				{
					foreach (MethodInfo candidate in at.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (candidate.Name == message && candidate.GetParameters().Length == args.Length) { m = candidate; break; }
					}
				}
				Methods[key] = m;
			}
			if (m != null)
			{
				try
				{
					m.Invoke(c, args);
				}
				catch (TargetInvocationException e)
				{
					Report(e.InnerException, t.Name + "." + message);
				}
			}
		}

		internal static void Report(Exception e, string where)
		{
			if (OnError != null) { OnError(e, where); }
			else { Console.Error.WriteLine("Exception in " + where + ": " + e); }
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (MonoBehaviour b in Behaviours.ToArray())
			{
				if (b.enabledCalled && !b.Dead && !b.go.InPrefab) { yield return b; }
			}
		}

		/// <summary>
		/// One frame: input, Start for new scripts, the fixed steps (FixedUpdate, then physics and
		/// its messages), Update, animation clips, then destruction and a level load if one was
		/// asked for.
		/// </summary>
		internal static void Step()
		{
			Frame++;
			Down = new HashSet<string>(HostHeld);
			Down.ExceptWith(Held);
			Held = new HashSet<string>(HostHeld);
			Typed = HostTyped;
			HostTyped = string.Empty;

			MouseMessages();
			StartNew();
			long steps = Frame * 5 / 6 - (Frame - 1) * 5 / 6;
			for (long i = 0; i < steps; i++)
			{
				InFixedStep = true;
				foreach (MonoBehaviour b in Running()) { if (b.started) { Send(b, "FixedUpdate"); } }
				Physics2D.Step(Time.fixedDeltaTime);
				InFixedStep = false;
			}
			StartNew();
			// No LateUpdate is sent in this stub, unlike Unity, which sends it to each running
			// script after Update every frame.
			foreach (MonoBehaviour b in Running()) { if (b.started) { Send(b, "Update"); } }
			foreach (GameObject g in Objects.ToArray())
			{
				Animator a = g.GetComponent<Animator>();
				if (a != null) { a.Tick(FrameTime); }
			}
			DestroyDoomed();
			Objects.RemoveAll(g => g.destroyed);
			Behaviours.RemoveAll(b => b.Dead);
		}

		static void StartNew()
		{
			foreach (MonoBehaviour b in Running())
			{
				if (!b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
		}

		static void MouseMessages()
		{
			HashSet<GameObject> now = new HashSet<GameObject>();
			foreach (Collider2D c in Physics2D.OverlapPointAll(MousePosition)) { now.Add(c.gameObject); }
			foreach (GameObject g in mouseOver)
			{
				if (!now.Contains(g) && g.Live) { SendAll(g, "OnMouseExit"); }
			}
			foreach (GameObject g in now) { SendAll(g, "OnMouseOver"); }
			mouseOver = now;
		}

		internal static void SendAll(GameObject g, string message, params object[] args)
		{
			foreach (Component c in g.components.ToArray())
			{
				if (g.Live && c is MonoBehaviour && !c.destroyed) { Send(c, message, args); }
			}
		}

		static void DestroyDoomed()
		{
			while (Doomed.Count > 0)
			{
				Object[] now = Doomed.ToArray();
				Doomed.Clear();
				foreach (Object o in now) { Kill(o); }
			}
		}

		/// <summary>
		/// Destruction sends only OnDisable in this stub, unlike Unity, which also sends OnDestroy
		/// to scripts that had Awake.
		/// </summary>
		static void Kill(Object o)
		{
			if (o.Dead) { return; }
			GameObject g = o as GameObject;
			if (g == null)
			{
				Component c = (Component)o;
				if (c.enabledCalled) { c.enabledCalled = false; Send(c, "OnDisable"); }
				c.destroyed = true;
				c.go.components.Remove(c);
				return;
			}
			foreach (Component c in g.components.ToArray())
			{
				if (c.enabledCalled) { c.enabledCalled = false; Send(c, "OnDisable"); }
			}
			foreach (Transform child in g.transform.children.ToArray()) { Kill(child.gameObject); }
			g.destroyed = true;
			foreach (Component c in g.components) { c.destroyed = true; }
			if (g.transform.parentT != null) { g.transform.parentT.children.Remove(g.transform); }
		}

		/// <summary>Ends the scene: every scene object is destroyed; prefabs and statics stay.</summary>
		internal static void Unload()
		{
			foreach (GameObject g in Objects.ToArray())
			{
				if (!g.InPrefab && g.transform.parent == null) { Doomed.Add(g); }
			}
			DestroyDoomed();
			Objects.RemoveAll(g => g.destroyed);
			Behaviours.RemoveAll(b => b.Dead);
			Physics2D.Forget();
			mouseOver.Clear();
			LevelFrame = Frame;
		}
	}
}
