// A stand-in for the Unity engine: objects, components and the transform hierarchy, doing the plain
// real work the engine does for them. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static long NextId;
		internal readonly long Id = ++NextId;
		internal bool destroyed;
		string objectName = string.Empty;

		/// <summary>A component's name is its object's.</summary>
		public string name
		{
			get { return this is Component ? ((Component)this).go.name : objectName; }
			set
			{
				if (this is Component) { ((Component)this).go.name = value; }
				else { objectName = value; }
			}
		}

		/// <summary>Destroyed, or part of a destroyed object.</summary>
		internal virtual bool Dead { get { return destroyed; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.Dead; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) { return IsNull(a) && IsNull(b); }
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode() { return Id.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			Transform t = original is GameObject ? ((GameObject)original).transform : ((Component)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		/// <summary>
		/// Clones the object with its children and components: each component is made anew (field
		/// initialisers run), then its serialised fields are copied, with references into the cloned
		/// hierarchy pointed at the clone's counterparts. Awake and OnEnable run before it returns.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			World.Defer++;
			GameObject clone;
			try
			{
				clone = CloneTree(source, map);
				clone.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					if (pair.Key is Component && !(pair.Key is Transform))
					{
						Serialization.Copy((Component)pair.Key, (Component)pair.Value, map);
					}
				}
				clone.transform.position = position;
				clone.transform.rotation = rotation;
			}
			finally
			{
				World.Defer--;
			}
			World.Flush();
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.active = source.active;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRot = source.transform.localRot;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.ToArray())
			{
				if (!(c is Transform) && !c.destroyed)
				{
					map[c] = copy.AddComponent(c.GetType());
				}
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null))
			{
				World.Doomed.Add(obj);
			}
		}
	}

	public partial class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		/// <summary>Marked by the host as a prefab: kept out of the scene.</summary>
		internal bool prefab;
		string objectTag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			World.Objects.Add(this);
			foreach (Type t in types)
			{
				AddComponent(t);
			}
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws for a tag that
		/// is not defined.
		/// </summary>
		public string tag { get { return objectTag; } set { objectTag = value; } }
		/// <summary>
		/// Any int is kept as the layer in this stub, while Unity accepts only layers 0 to 31.
		/// </summary>
		public int layer { get; set; }
		public bool activeSelf { get { return active; } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		internal bool ActiveInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.ActiveInHierarchy); }
		}
		internal bool InPrefab
		{
			get { return prefab || (transform.parent != null && transform.parent.gameObject.InPrefab); }
		}
		/// <summary>In the scene and running: not destroyed, not a prefab, active.</summary>
		internal bool Live { get { return !destroyed && ActiveInHierarchy && !InPrefab; } }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T && !c.destroyed) { return (T)(object)c; }
			}
			return default(T);
		}

		internal Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (r.Type != null && Find(r.Type) == null) { AddComponent(r.Type); }
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour) { World.Behaviours.Add((MonoBehaviour)c); }
			c.Refresh();
			return c;
		}

		internal Component Find(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c) && !c.destroyed) { return c; }
			}
			return null;
		}

		public void SetActive(bool value)
		{
			if (active != value)
			{
				active = value;
				RefreshTree();
			}
		}

		internal void RefreshTree()
		{
			foreach (Component c in components.ToArray()) { c.Refresh(); }
			foreach (Transform t in transform.children.ToArray()) { t.gameObject.RefreshTree(); }
		}

		/// <summary>The first active object in the scene with this name.</summary>
		public static GameObject Find(string name)
		{
			// Compares the whole name, so a name containing '/' never matches in this stub, unlike
			// Unity, which reads it as a path through the hierarchy.
			foreach (GameObject g in World.Objects.ToArray())
			{
				if (g.Live && g.name == name) { return g; }
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in World.Objects.ToArray())
			{
				if (g.Live && g.tag == tag) { found.Add(g); }
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started, enabledCalled;

		internal override bool Dead { get { return destroyed || go == null || go.destroyed; } }
		internal virtual bool EnabledSelf { get { return true; } }

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } }
		public Collider2D collider2D { get { return go.collider2D; } }
		public Rigidbody2D rigidbody2D { get { return go.rigidbody2D; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }

		/// <summary>Searches this object, then its active children, depth first.</summary>
		public T GetComponentInChildren<T>()
		{
			return Search<T>(transform);
		}
		static T Search<T>(Transform t)
		{
			if (!t.gameObject.ActiveInHierarchy) { return default(T); }
			T found = t.gameObject.GetComponent<T>();
			if (found != null) { return found; }
			foreach (Transform child in t.children)
			{
				found = Search<T>(child);
				if (found != null) { return found; }
			}
			return default(T);
		}

		/// <summary>
		/// Sends Awake the first time the object is active, then OnEnable or OnDisable as the
		/// component's enabled state in the scene changes.
		/// </summary>
		internal void Refresh()
		{
			if (destroyed || go.InPrefab) { return; }
			if (World.Defer > 0)
			{
				World.Pending.Add(this);
				return;
			}
			if (go.ActiveInHierarchy && !awoken)
			{
				awoken = true;
				Serialization.Normalize(this);
				World.Send(this, "Awake");
			}
			bool on = !destroyed && go.ActiveInHierarchy && EnabledSelf && awoken;
			if (on != enabledCalled)
			{
				enabledCalled = on;
				World.Send(this, on ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;
		internal override bool EnabledSelf { get { return enabledField; } }
		public bool enabled
		{
			get { return enabledField; }
			set
			{
				if (enabledField != value)
				{
					enabledField = value;
					Refresh();
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		internal Type Type;
		public RequireComponent(Type requiredComponent) { Type = requiredComponent; }
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		Vector3 localScl = new Vector3(1, 1, 1);

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }
		public Transform parent { get { return parentT; } set { SetParent(value, true); } }

		public Vector3 position
		{
			get { return parentT == null ? localPos : parentT.TransformPoint(localPos); }
			set { localPos = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set
			{
				Quaternion q = value.Normalized();
				localRot = parentT == null ? q : (parentT.rotation.Inverse() * q).Normalized();
			}
		}
		internal Vector3 lossyScale
		{
			get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); }
		}
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = localPos + localRot * Vector3.Scale(localScl, p);
			return parentT == null ? q : parentT.TransformPoint(q);
		}
		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = parentT == null ? p : parentT.InverseTransformPoint(p);
			return Vector3.Divide(localRot.Inverse() * (q - localPos), localScl);
		}

		/// <summary>Rotates by these euler angles about the object's own axes.</summary>
		public void Rotate(Vector3 eulerAngles)
		{
			localRot = (localRot * Quaternion.Euler(eulerAngles)).Normalized();
		}

		/// <summary>A child by name, or a path of names split by '/'.</summary>
		public Transform FindChild(string name)
		{
			Transform at = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in at.children)
				{
					if (c.gameObject.name == part) { next = c; break; }
				}
				if (next == null) { return null; }
				at = next;
			}
			return at;
		}

		/// <summary>Moves under a new parent, keeping the world position, rotation and scale.</summary>
		internal void SetParent(Transform p, bool keepWorld)
		{
			Vector3 wp = position;
			Quaternion wr = rotation;
			Vector3 ws = lossyScale;
			if (parentT != null) { parentT.children.Remove(this); }
			parentT = p;
			if (p != null) { p.children.Add(this); }
			if (keepWorld)
			{
				localPos = p == null ? wp : p.InverseTransformPoint(wp);
				localRot = p == null ? wr : (p.rotation.Inverse() * wr).Normalized();
				localScl = p == null ? ws : Vector3.Divide(ws, p.lossyScale);
			}
			go.RefreshTree();
		}
	}

	/// <summary>
	/// What the engine's serialisation does to a component's fields: public fields of serialisable
	/// types are copied on Instantiate, and a serialised object never holds a null string, array or
	/// list.
	/// </summary>
	static class Serialization
	{
		static readonly Dictionary<Type, FieldInfo[]> Fields = new Dictionary<Type, FieldInfo[]>();

		static FieldInfo[] SerializedFields(Type t)
		{
			FieldInfo[] found;
			if (!Fields.TryGetValue(t, out found))
			{
				List<FieldInfo> list = new List<FieldInfo>();
				bool engine = t.Namespace == "UnityEngine";
				for (Type at = t; at != typeof(Behaviour) && at != typeof(Component); at = at.BaseType)
				{
					foreach (FieldInfo f in at.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						// Only public fields of scripts are copied in this stub, while Unity also
						// serialises private fields marked SerializeField.
						if (engine ? !f.IsInitOnly : (f.IsPublic && !f.IsInitOnly && Serializable(f.FieldType))) { list.Add(f); }
					}
				}
				found = list.ToArray();
				Fields[t] = found;
			}
			return found;
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) { return t.GetArrayRank() == 1 && Plain(t.GetElementType()); }
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) { return Plain(t.GetGenericArguments()[0]); }
			return Plain(t);
		}
		static bool Plain(Type t)
		{
			// Custom classes and structs are never copied in this stub, unlike Unity, which
			// serialises those marked Serializable, so a clone keeps their field initialiser
			// values.
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Quaternion) || t == typeof(Color);
		}

		internal static void Copy(Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
			{
				f.SetValue(to, Remap(f.GetValue(from), map));
			}
			if (from is Behaviour) { ((Behaviour)to).enabledField = ((Behaviour)from).enabledField; }
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null))
			{
				Object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			Array a = value as Array;
			if (a != null)
			{
				Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) { copy.SetValue(Remap(a.GetValue(i), map), i); }
				return copy;
			}
			IList l = value as IList;
			if (l != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in l) { copy.Add(Remap(item, map)); }
				return copy;
			}
			if (value is Dictionary<string, object>)
			{
				return new Dictionary<string, object>((Dictionary<string, object>)value);
			}
			return value;
		}

		internal static void Normalize(Component c)
		{
			if (c.GetType().Namespace == "UnityEngine") { return; }
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				if (f.GetValue(c) != null) { continue; }
				if (f.FieldType == typeof(string)) { f.SetValue(c, string.Empty); }
				else if (f.FieldType.IsArray) { f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0)); }
				else if (f.FieldType.IsGenericType) { f.SetValue(c, Activator.CreateInstance(f.FieldType)); }
			}
		}
	}
}
