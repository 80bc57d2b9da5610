// Stands in for the game engine (Unity 4 era API): the frame loop and script life cycle, coroutines, scenes,
// copies (Instantiate), destruction, time, application settings, player prefs, resources and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>
	/// Drives the stubbed engine. Scenes are registered as build callbacks and loaded with
	/// LoadScene. Each RunFrame moves the clock forward, then runs pending Start calls, FixedUpdate
	/// and Update, resumes coroutines, flushes queued destruction, and finally loads any level
	/// requested through Application.LoadLevel. Script methods are found by name through
	/// reflection, and their exceptions are logged instead of thrown. UpdateBehaviour makes Awake,
	/// OnEnable and OnDisable follow activation changes. Instantiate clones a game object tree and
	/// copies its fields, remapping references so they point into the copy. Reset drops all
	/// objects, scenes, the clock, the log and cached prefs.
	/// </summary>
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> updaters = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> startPending = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<Type, FieldInfo[]> copiedFields = new Dictionary<Type, FieldInfo[]>();
		static readonly HashSet<string> stubAssemblies = new HashSet<string> { "UnityEngine", "NGUI", "SimpleJSON", "Unibill", "Chartboost", "Facebook", "Flurry" };
		internal static double clock, levelLoadTime;
		static int frame, pendingLevel = -1;
		internal static int Frame { get { return frame; } }
		static bool building, inFrame, endOfFrame;

		public static string PersistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "PersistentData");
		public static string ResourcesFolder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static List<string> Log { get; } = new List<string>();
		public static IEnumerable<GameObject> AllObjects { get { return objects.Where(o => !o.destroyed).ToArray(); } }

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		// Destroys what is not kept, builds the scene with life-cycle calls held back, then wakes every active object.
		public static void LoadScene(int index)
		{
			if (!scenes.TryGetValue(index, out Action build)) throw new ArgumentException("No scene registered with index " + index);
			List<Object> doomed = objects.Where(go => go.transform.parentT is null && !go.keep && !go.destroyed).Cast<Object>().ToList();
			foreach (Object go in doomed) Mark(go);
			doomed.AddRange(destroyQueue);
			destroyQueue.Clear();
			FlushDestroyed(doomed);
			building = true;
			try { build(); } finally { building = false; }
			levelLoadTime = clock;
			foreach (GameObject go in objects.ToArray()) RefreshOne(go);
		}

		public static void RunFrame(float dt)
		{
			clock += dt;
			frame++;
			inFrame = true;
			try {
				MonoBehaviour[] starting = startPending.ToArray();
				startPending.Clear();
				foreach (MonoBehaviour mb in starting)
					if (mb.live && !mb.started && Alive(mb)) { mb.started = true; Call(mb, "Start"); }
				// FixedUpdate runs exactly once per frame here, whatever dt is, whereas the engine
				// runs it on a fixed timestep, so it can run zero, one or several times in a
				// frame.
				foreach (string step in new[] { "FixedUpdate", "Update" })
					foreach (MonoBehaviour mb in updaters.ToArray())
						if (mb.live && mb.started && Alive(mb)) Call(mb, step);
				foreach (Coroutine co in coroutines.ToArray()) {
					if (co.done) continue;
					if (!Alive(co.owner)) { co.done = true; continue; }
					bool ready = co.kind switch {
						Wait.NextFrame => frame > co.frameYielded,
						Wait.Seconds => frame > co.frameYielded && clock >= co.resumeAt - 1e-5,
						_ => false
					};
					if (ready) Step(co);
				}
				endOfFrame = true;
				foreach (Coroutine co in coroutines.ToArray())
					if (!co.done && co.kind == Wait.EndOfFrame && co.eofFrame <= frame) {
						if (Alive(co.owner)) Step(co); else co.done = true;
					}
				endOfFrame = false;
				coroutines.RemoveAll(c => c.done);
				while (destroyQueue.Count > 0) {
					List<Object> batch = destroyQueue.ToList();
					destroyQueue.Clear();
					FlushDestroyed(batch);
				}
			} finally {
				inFrame = false;
				endOfFrame = false;
			}
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				LoadScene(level);
			}
		}

		// Destroys everything without calling scripts, and forgets scenes, clock, log and prefs.
		public static void Reset()
		{
			foreach (GameObject go in objects) {
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear();
			updaters.Clear();
			startPending.Clear();
			foreach (Coroutine co in coroutines) co.done = true;
			coroutines.Clear();
			destroyQueue.Clear();
			scenes.Clear();
			clock = levelLoadTime = 0;
			frame = 0;
			pendingLevel = -1;
			building = inFrame = endOfFrame = false;
			Log.Clear();
			PlayerPrefs.ClearCache();
			Random.Reseed();
		}

		internal static void RequestLevel(int index) { pendingLevel = index; }

		internal static void WriteLog(string line)
		{
			Console.WriteLine(line);
			Log.Add(line);
		}

		internal static void Report(Exception e)
		{
			Console.Error.WriteLine("Exception: " + e);
			Log.Add("Exception: " + e.GetType().Name + ": " + e.Message);
		}

		// ---- life cycle ----

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Track(MonoBehaviour mb)
		{
			Type t = mb.GetType();
			if (FindMethod(t, "Update") != null || FindMethod(t, "FixedUpdate") != null) updaters.Add(mb);
		}

		static bool Alive(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.owner is not null && !mb.owner.destroyed && mb.owner.activeInHierarchy;
		}

		internal static void RefreshTree(GameObject go)
		{
			if (building) return;
			RefreshOne(go);
			foreach (Transform child in go.transform.children.ToArray()) RefreshTree(child.owner);
		}

		internal static void RefreshOne(GameObject go)
		{
			if (building) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && ReferenceEquals(mb.owner, go)) UpdateBehaviour(mb);
			if (go.destroyed || !go.activeInHierarchy)
				foreach (Coroutine co in coroutines)
					if (ReferenceEquals(co.owner.owner, go)) co.done = true;
		}

		// Awake the first time the object is active; OnEnable/OnDisable on each change of enabled && active.
		internal static void UpdateBehaviour(MonoBehaviour mb)
		{
			if (building) return;
			if (!mb.awoken && Alive(mb)) { mb.awoken = true; Call(mb, "Awake"); }
			bool want = mb.awoken && mb.mEnabled && Alive(mb);
			if (want && !mb.live) {
				mb.live = true;
				if (!mb.started) startPending.Add(mb);
				Call(mb, "OnEnable");
			} else if (!want && mb.live) {
				mb.live = false;
				Call(mb, "OnDisable");
			}
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, name)] = m;
			}
			return m;
		}

		// Calls a script method found by name; an exception is reported and the caller goes on.
		internal static void Call(Component c, string name)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return;
			try {
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
			} catch (Exception e) {
				Report(e);
			}
		}

		// ---- coroutines ----

		internal enum Wait { NextFrame, Seconds, EndOfFrame }

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			if (routine == null) throw new ArgumentNullException(nameof(routine));
			if (!Alive(mb)) {
				Console.Error.WriteLine("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(mb, routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		// Runs the routine up to its next yield and records what it waits for.
		static void Step(Coroutine co)
		{
			bool more;
			try {
				more = co.routine.MoveNext();
			} catch (Exception e) {
				Report(e);
				co.done = true;
				return;
			}
			if (co.done) return;
			if (!more) { co.done = true; return; }
			object y = co.routine.Current;
			co.frameYielded = frame;
			if (y is WaitForSeconds w) {
				co.kind = Wait.Seconds;
				co.resumeAt = clock + w.seconds;
			} else if (y is WaitForEndOfFrame) {
				co.kind = Wait.EndOfFrame;
				co.eofFrame = inFrame && !endOfFrame ? frame : frame + 1;
			} else {
				co.kind = Wait.NextFrame;
			}
		}

		// ---- destruction ----

		internal static void Destroy(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			if (obj is Transform) { Console.Error.WriteLine("Destroying the transform component is not allowed."); return; }
			Mark(obj);
			if (inFrame) destroyQueue.Add(obj);
			else FlushDestroyed(new List<Object> { obj });
		}

		static void Mark(Object obj)
		{
			List<GameObject> tree = new List<GameObject>();
			if (obj is GameObject go) go.Collect(tree, false);
			obj.destroyed = true;
			foreach (GameObject g in tree) {
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			foreach (Coroutine co in coroutines)
				if (co.owner.destroyed) co.done = true;
		}

		// OnDisable then OnDestroy on marked objects (with their children), then removal.
		static void FlushDestroyed(List<Object> batch)
		{
			List<GameObject> gos = new List<GameObject>();
			List<MonoBehaviour> mbs = new List<MonoBehaviour>();
			foreach (Object o in batch) {
				if (o is GameObject go) {
					List<GameObject> tree = new List<GameObject>();
					go.Collect(tree, false);
					gos.AddRange(tree);
					foreach (GameObject g in tree) mbs.AddRange(g.components.OfType<MonoBehaviour>());
				} else if (o is MonoBehaviour mb) mbs.Add(mb);
				else if (o is Component c) c.owner?.components.Remove(c);
			}
			foreach (MonoBehaviour mb in mbs)
				if (mb.live) { mb.live = false; Call(mb, "OnDisable"); }
			foreach (MonoBehaviour mb in mbs)
				if (mb.awoken && !mb.destroyCalled) { mb.destroyCalled = true; Call(mb, "OnDestroy"); }
			foreach (MonoBehaviour mb in mbs) {
				updaters.Remove(mb);
				mb.owner?.components.Remove(mb);
			}
			foreach (GameObject g in gos) {
				g.transform.parentT?.children.Remove(g.transform);
				g.transform.parentT = null;
				objects.Remove(g);
			}
		}

		// ---- copies ----

		internal static Object Instantiate(Object original, Vector3 position)
		{
			if (original is null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only a GameObject can be copied here, and a component throws an invalid cast. The
			// engine also accepts a component, clones its game object and returns the matching
			// component.
			GameObject src = (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<(Component, Component)> pairs = new List<(Component, Component)>();
			GameObject copy = CloneTree(src, null, map, pairs);
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = position;
			foreach ((Component from, Component to) in pairs) CopyFields(from, to, map);
			RefreshTree(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag };
			go.self = src.self;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			if (parent is not null) {
				go.transform.parentT = parent;
				parent.children.Add(go.transform);
			}
			foreach (Component c in src.components) {
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				go.Attach(n);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform child in src.transform.children)
				if (!child.owner.destroyed) CloneTree(child.owner, go.transform, map, pairs);
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in FieldsToCopy(t))
					f.SetValue(to, CopyValue(f.GetValue(from), map));
			if (from is Behaviour b) ((Behaviour)to).mEnabled = b.mEnabled;
		}

		// Engine and toolkit types: all their own fields. Scripts: public or [SerializeField] fields, no delegates.
		static FieldInfo[] FieldsToCopy(Type t)
		{
			if (!copiedFields.TryGetValue(t, out FieldInfo[] fields)) {
				bool engine = stubAssemblies.Contains(t.Assembly.GetName().Name);
				fields = t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(f => engine || (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly
						&& !typeof(Delegate).IsAssignableFrom(f.FieldType))
					.ToArray();
				copiedFields[t] = fields;
			}
			return fields;
		}

		// References into the copied hierarchy point to the copy; arrays and lists are new.
		static object CopyValue(object value, Dictionary<object, object> map)
		{
			switch (value) {
				case null: return null;
				case Object o: return map.TryGetValue(o, out object m) ? m : o;
				case Delegate d:
					Delegate result = null;
					foreach (Delegate part in d.GetInvocationList())
						result = Delegate.Combine(result, part.Target is not null && map.TryGetValue(part.Target, out object target)
							? Delegate.CreateDelegate(d.GetType(), target, part.Method) : part);
					return result;
				case Array a when a.Rank == 1:
					Array arr = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
					for (int i = 0; i < a.Length; i++) arr.SetValue(CopyValue(a.GetValue(i), map), i);
					return arr;
				case IList list when list.GetType().IsGenericType && list.GetType().GetGenericTypeDefinition() == typeof(List<>):
					IList copy = (IList)Activator.CreateInstance(list.GetType());
					foreach (object item in list) copy.Add(CopyValue(item, map));
					return copy;
				default: return value;
			}
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool done;
		internal EngineHost.Wait kind;
		internal double resumeAt;
		internal int frameYielded, eofFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame
	{
	}

	public static class Time
	{
		public static float timeSinceLevelLoad { get { return (float)(EngineHost.clock - EngineHost.levelLoadTime); } }
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		/// <summary>
		/// Always reports LinuxPlayer, while the engine reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static string persistentDataPath {
			get {
				Directory.CreateDirectory(EngineHost.PersistentDataPath);
				return EngineHost.PersistentDataPath;
			}
		}

		public static void LoadLevel(int index) { EngineHost.RequestLevel(index); }
		/// <summary>
		/// Only writes the URL to the log, while the engine opens it.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.WriteLog("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { EngineHost.WriteLog(message == null ? "Null" : message.ToString()); }
	}

	// Keys kept in PlayerPrefs.txt (JSON) in the persistent data folder; loaded lazily, saved on every set.
	public static class PlayerPrefs
	{
		sealed class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;
		static string storePath;

		static Store Get()
		{
			string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
			if (store == null || storePath != path) {
				storePath = path;
				store = File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) ?? new Store() : new Store();
			}
			return store;
		}

		/// <summary>
		/// Writes the whole store as JSON on each set, while the engine keeps prefs in platform
		/// storage and writes them on PlayerPrefs.Save or on quit.
		/// </summary>
		static void Save() { File.WriteAllText(storePath, JsonSerializer.Serialize(store)); }

		internal static void ClearCache() { store = null; storePath = null; }

		public static int GetInt(string key) { return Get().Ints.TryGetValue(key, out int v) ? v : 0; }

		public static void SetInt(string key, int value)
		{
			Get().Ints[key] = value;
			store.Strings.Remove(key);
			Save();
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get().Strings.TryGetValue(key, out string v) ? v : defaultValue; }

		public static void SetString(string key, string value)
		{
			Get().Strings[key] = value;
			store.Ints.Remove(key);
			Save();
		}
	}

	public class TextAsset : Object
	{
		readonly string mText;
		internal TextAsset(string text) { mText = text; }
		public string text { get { return mText; } }
	}

	public static class Resources
	{
		// Text assets only: <ResourcesFolder>/<path>.txt, null when missing.
		public static Object Load(string path, Type systemTypeInstance)
		{
			// Reads .txt files only, while the engine also loads text assets from other extensions
			// such as .bytes or .xml, as well as other asset types.
			if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
			string file = Path.Combine(EngineHost.ResourcesFolder, path + ".txt");
			if (!File.Exists(file)) return null;
			return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
		}
	}
}
