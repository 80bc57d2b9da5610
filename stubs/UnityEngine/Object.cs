// Stands in for the game engine (Unity 4 era API): objects, game objects, components and the transform tree.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Models the engine's object graph. Each GameObject registers itself with EngineHost, owns its
	/// components and a Transform, and passes activation, enabling and parenting changes to
	/// EngineHost so that life-cycle calls follow. Destroying an object only sets a flag, which ==
	/// and component lookups then treat as null.
	/// </summary>
	public class Object
	{
		string mName;
		internal bool destroyed;

		// A component's name is its game object's name.
		public string name {
			get { return this is Component c && c.owner is not null ? c.owner.name : mName; }
			set { if (this is Component c && c.owner is not null) c.owner.name = value; else mName = value; }
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation is ignored here, while the engine applies it to the copy.
			return EngineHost.Instantiate(original, position);
		}

		public static void Destroy(Object obj) { EngineHost.Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.owner;
			if (go is not null) go.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, keep;
		readonly Transform mTransform;

		public GameObject(string name)
		{
			this.name = name;
			mTransform = new Transform();
			Attach(mTransform);
			EngineHost.Register(this);
		}

		public string tag { get; set; } = "Untagged";
		public Transform transform { get { return mTransform; } }
		public bool activeSelf { get { return self; } }

		public bool activeInHierarchy {
			get {
				for (Transform t = mTransform; t is not null; t = t.parentT)
					if (!t.owner.self) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (self == value) return;
			self = value;
			EngineHost.RefreshTree(this);
		}

		public Collider collider { get { return GetComponent<Collider>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			if (componentType == typeof(Transform)) return mTransform;
			Component c = (Component)Activator.CreateInstance(componentType, true);
			Attach(c);
			if (c is MonoBehaviour mb) EngineHost.UpdateBehaviour(mb);
			return c;
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour mb) EngineHost.Track(mb);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T t) return t;
			return default;
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T t) found.Add(t);
			return found.ToArray();
		}

		// Self and descendants, active ones only.
		public T GetComponentInChildren<T>()
		{
			foreach (GameObject go in ActiveTree()) {
				T c = go.GetComponent<T>();
				if (c is not null) return c;
			}
			return default;
		}

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			foreach (GameObject go in ActiveTree()) found.AddRange(go.GetComponents<T>());
			return found.ToArray();
		}

		List<GameObject> ActiveTree()
		{
			List<GameObject> list = new List<GameObject>();
			if (activeInHierarchy) Collect(list, true);
			return list;
		}

		internal void Collect(List<GameObject> into, bool liveOnly)
		{
			if (liveOnly && (destroyed || !self)) return;
			into.Add(this);
			foreach (Transform child in mTransform.children) child.owner.Collect(into, liveOnly);
		}

		/// <summary>
		/// Any tag is accepted and an unknown one gives null, while the engine throws for a tag
		/// that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in EngineHost.objects)
				if (!go.destroyed && go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}

		// Calls the parameterless method of that name (any visibility) on every component.
		public void SendMessage(string methodName)
		{
			// A message that no component receives passes silently here, while the engine logs an
			// error by default.
			foreach (Component c in components.ToArray())
				if (!c.destroyed) EngineHost.Call(c, methodName);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner?.transform; } }
		public Collider collider { get { return owner?.collider; } }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public Vector3 position {
			get { return parentT is null ? localPosition : parentT.position + localPosition; }
			set { localPosition = parentT is null ? value : value - parentT.position; }
		}

		public Transform parent {
			get { return parentT; }
			set { SetParent(value); }
		}

		// Keeps the world position, as the engine does.
		void SetParent(Transform parent)
		{
			if (ReferenceEquals(parent, parentT)) return;
			for (Transform t = parent; t is not null; t = t.parentT)
				if (ReferenceEquals(t, this)) throw new InvalidOperationException("Cannot parent a transform under itself");
			Vector3 world = position;
			parentT?.children.Remove(this);
			parentT = parent;
			parent?.children.Add(this);
			position = world;
			EngineHost.RefreshTree(owner);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void SetSiblingIndex(int index)
		{
			if (parentT is null) return;
			List<Transform> list = parentT.children;
			list.Remove(this);
			list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
		}
	}

	public class Behaviour : Component
	{
		internal bool mEnabled = true;

		public bool enabled {
			get { return mEnabled; }
			set {
				if (mEnabled == value) return;
				mEnabled = value;
				if (this is MonoBehaviour mb) EngineHost.UpdateBehaviour(mb);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started, destroyCalled;

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
