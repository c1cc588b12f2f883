// A stand-in for the Unity engine's animation, sound, sprites and camera: they keep their state and
// play nothing. An animator's clips are clip events the host gives it (Host.cs). Not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
		internal Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		internal AudioClip(string name) { this.name = name; }
	}

	public partial class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		List<ClipEvent> clips = new List<ClipEvent>();
		readonly List<KeyValuePair<float, ClipEvent>> due = new List<KeyValuePair<float, ClipEvent>>();

		internal class ClipEvent
		{
			internal string Parameter;
			internal float Delay;
			internal Action<GameObject> Act;
		}

		/// <summary>Starts the clips that wait on this parameter, as a transition would.</summary>
		void Changed(string name)
		{
			foreach (ClipEvent e in clips)
			{
				if (e.Parameter == name) { due.Add(new KeyValuePair<float, ClipEvent>(e.Delay, e)); }
			}
		}

		/// <summary>A trigger stays set until reset; its clips start when it is set anew.</summary>
		public void SetTrigger(string name)
		{
			bool was = GetBool(name);
			parameters[name] = true;
			if (!was) { Changed(name); }
		}
		public void ResetTrigger(string name) { parameters[name] = false; }
		public void SetBool(string name, bool value)
		{
			bool was = GetBool(name);
			parameters[name] = value;
			if (value && !was) { Changed(name); }
		}
		bool GetBool(string name) { return parameters.ContainsKey(name) && (bool)parameters[name]; }
		public void SetInteger(string name, int value)
		{
			bool same = parameters.ContainsKey(name) && (int)parameters[name] == value;
			parameters[name] = value;
			if (!same) { Changed(name); }
		}
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public int GetInteger(string name) { return parameters.ContainsKey(name) ? (int)parameters[name] : 0; }
		public float GetFloat(string name) { return parameters.ContainsKey(name) ? (float)parameters[name] : 0f; }

		/// <summary>Runs the clip events whose time has come; an inactive animator plays nothing.</summary>
		internal void Tick(float dt)
		{
			if (!enabledCalled || due.Count == 0)
			{
				due.Clear();
				return;
			}
			KeyValuePair<float, ClipEvent>[] now = due.ToArray();
			due.Clear();
			foreach (KeyValuePair<float, ClipEvent> d in now)
			{
				if (d.Key - dt > 1e-6f) { due.Add(new KeyValuePair<float, ClipEvent>(d.Key - dt, d.Value)); }
			}
			foreach (KeyValuePair<float, ClipEvent> d in now)
			{
				if (d.Key - dt <= 1e-6f && enabledCalled)
				{
					try { d.Value.Act(gameObject); }
					catch (Exception e) { World.Report(e, "clip " + d.Value.Parameter + " of " + gameObject.name); }
				}
			}
		}
	}

	public partial class AudioSource : Behaviour
	{
		AudioClip current;
		AudioClip playing;
		public AudioClip clip { set { current = value; } }
		public bool loop { get; set; }
		public float pitch { get; set; } = 1f;
		public void Play() { playing = current; Plays++; }
		public void PlayOneShot(AudioClip clip) { playing = clip; Plays++; }
		public void Stop() { playing = null; }
	}

	public class Renderer : Component
	{
		bool shown = true;
		public bool enabled { get { return shown; } set { shown = value; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject g in World.Objects.ToArray())
				{
					Camera c = g.Live && g.tag == "MainCamera" ? g.GetComponent<Camera>() : null;
					if (c != null) { return c; }
				}
				return null;
			}
		}
	}
}
