// Plays the engine's part: builds the scenes in code the way the engine's editor scenes would hold
// them (every field the scripts use set before Awake). This file: the helpers, scene 0 (loading)
// and the generic pass that fills the remaining plain fields. Scene 1: ScenesHud.cs, ScenesGui.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

static partial class Scenes
{
	// Settings written into ConnectionController and ChallengeController.
	internal static string PingAddress = "127.0.0.1", ServerUrl;

	internal static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		if (!active)
			go.SetActive(false);
		return go;
	}

	internal static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	internal static UILabel Label(string name, GameObject parent, string text = "")
	{
		var label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	/// A button: an object named as the scripts and the guide name it, with its script and a BoxCollider.
	internal static T Button<T>(string name, GameObject parent) where T : Component
	{
		var go = Obj(name, parent);
		go.AddComponent<BoxCollider>();
		return go.AddComponent<T>();
	}

	/// A root object tagged with its class name, as the scripts look controllers up by tag.
	internal static T Controller<T>() where T : Component
	{
		var go = Obj(typeof(T).Name);
		go.tag = typeof(T).Name;
		return go.AddComponent<T>();
	}

	/// Scene 0: the loading screen and the three controllers that keep themselves across scenes.
	internal static void BuildLoading()
	{
		var before = EngineHost.AllObjects.ToList();
		var connection = Controller<ConnectionController>();
		connection.pingAddress = PingAddress;
		connection.serverUrl = ServerUrl;
		connection.userMan = Controller<UserManager>();
		Controller<UnibillController>();

		var hud = Controller<LoadingHUDController>();
		hud.PannelLoading = Obj("PannelLoading", hud.gameObject);
		var loading = hud.PannelLoading.AddComponent<ScriptLoadingScene>();
		loading.spriteChargement = Add<UISprite>("spriteChargement", hud.PannelLoading);
		loading.loadingHudController = hud;
		Fill(before);
	}

	/// The generic pass: every still-null field the engine would have serialized (public or
	/// [SerializeField]) of the scripts built by this scene gets what an editor scene would give it:
	/// a GameObject or widget field a child named after the field, a field of another script the one
	/// in the scene, an array five such children, a list or string an empty one, a clip a named clip.
	internal static void Fill(List<GameObject> before)
	{
		var done = new HashSet<Component>();
		var scripts = typeof(HUDController).Assembly;
		for (bool more = true; more;) {
			more = false;
			foreach (var go in EngineHost.AllObjects.Except(before).ToList())
				foreach (var c in go.GetComponents<Component>()) {
					if (c.GetType().Assembly != scripts || !done.Add(c))
						continue;
					more = true;
					foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && f.GetValue(c) == null)
							f.SetValue(c, Make(f.FieldType, f.Name, c.gameObject));
				}
		}
	}

	static object Make(Type t, string name, GameObject owner)
	{
		if (t == typeof(GameObject))
			return Obj(name, owner);
		if (t == typeof(string))
			return "";
		if (t.IsArray && Unityish(t.GetElementType())) {
			var array = Array.CreateInstance(t.GetElementType(), 5);
			for (int i = 0; i < 5; i++)
				array.SetValue(Make(t.GetElementType(), name + i, owner), i);
			return array;
		}
		if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			return Activator.CreateInstance(t);
		if (typeof(Component).IsAssignableFrom(t)) {
			if (t.Assembly == typeof(HUDController).Assembly) {
				var inScene = EngineHost.AllObjects.SelectMany(go => go.GetComponents<Component>()).FirstOrDefault(t.IsInstanceOfType);
				if (inScene != null)
					return inScene;
			}
			return Obj(name, owner).AddComponent(t);
		}
		if (typeof(UnityEngine.Object).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null) {
			var asset = (UnityEngine.Object)Activator.CreateInstance(t);
			asset.name = name;
			return asset;
		}
		return null;
	}

	static bool Unityish(Type t)
	{
		return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
	}
}
