// The start: plays the engine's part for the quiz scripts. It resets the engine stand-in and the
// scripts' static state, registers the two scene builders (Scenes.cs), loads scene 0, drives the
// frame loop on the engine clock with a fixed step, and turns typed commands into what the UI
// toolkit would do (OnClick to a button whose collider is on, a slider or toggle value change).
// The program (Program.cs) and the tests use it alike.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using UnityEngine;

public sealed class GameOptions
{
	public string ServerUrl;        // the server stand-in; null: no server and no network (see Start)
	public string DataDir;          // persistent data folder (bdq.txt, bdu.txt, Stats_<id>.txt, PlayerPrefs)
	public string FacebookFile;     // account file for the Facebook stand-in; null: its default file
	public string ResourcesFolder;  // null: the output folder's Resources
}

public sealed class Game
{
	public const float Step = 0.05f;

	public GameOptions Options { get; private set; }
	public bool Quit { get; private set; }
	public static List<string> Log => EngineHost.Log;

	Game() { }

	public static Game Start(GameOptions o)
	{
		Unibiller.Reset();
		FB.Logout();
		FB.AccountFile = o.FacebookFile ?? Path.Combine(AppContext.BaseDirectory, "facebook-account.json");
		EngineHost.Reset();
		ResetStatics(typeof(HUDController).Assembly);

		Directory.CreateDirectory(o.DataDir);
		EngineHost.PersistentDataPath = o.DataDir;
		EngineHost.ResourcesFolder = o.ResourcesFolder ?? Path.Combine(AppContext.BaseDirectory, "Resources");
		// No server means no network: the pings go to a documentation address (192.0.2.1) that the
		// engine stand-in never reaches, so they never answer, and requests go to a closed loopback port.
		Scenes.PingAddress = o.ServerUrl != null ? "127.0.0.1" : "192.0.2.1";
		Scenes.ServerUrl = o.ServerUrl ?? "http://127.0.0.1:" + FreePort();
		EngineHost.RegisterScene(0, Scenes.BuildLoading);
		EngineHost.RegisterScene(1, Scenes.BuildGame);
		EngineHost.LoadScene(0);

		var game = new Game { Options = o };
		if (!game.RunUntil(() => HUDController.instance != null && HUDController.instance.PanelMenu[1].activeInHierarchy, 120f))
			throw new InvalidOperationException("the main menu did not come up");
		game.RunFor(Step);
		return game;
	}

	/// Every static field of the scripts back to its default: singletons and "created" flags must not
	/// outlive a game, since tests start several in one process.
	static void ResetStatics(Assembly scripts)
	{
		foreach (var t in scripts.GetTypes().Where(t => !t.IsGenericTypeDefinition))
			foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
	}

	static int FreePort()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	public void RunFor(float seconds)
	{
		int frames = Math.Max(1, (int)Math.Round(seconds / Step));
		for (int i = 0; i < frames; i++)
			EngineHost.RunFrame(Step);
	}

	/// Runs frames until the condition holds (true) or the time is up (false).
	public bool RunUntil(Func<bool> done, float maxSeconds)
	{
		for (float t = 0; t <= maxSeconds; t += Step) {
			if (done())
				return true;
			EngineHost.RunFrame(Step);
		}
		return done();
	}

	public string Command(string line)
	{
		string[] words = (line ?? "").Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		string arg = words.Length > 1 ? words[1].Trim() : "";
		try {
			switch (words[0]) {
			case "click": return Click(arg);
			case "slide": return Slide(arg);
			case "toggle": return Toggle(arg);
			case "wait":
				RunFor(float.Parse(arg, CultureInfo.InvariantCulture));
				return "waited " + arg + " s";
			case "show": return Show();
			case "quit": Quit = true; return "bye";
			default: return "commands: click NAME|A/B, slide NAME VALUE, toggle NAME, wait SECONDS, show, quit";
			}
		} catch (ArgumentException e) {
			return e.Message;
		} catch (FormatException e) {
			return e.Message;
		}
	}

	string Click(string target)
	{
		var go = One(target);
		var collider = go.GetComponent<Collider>();
		if (collider == null || !collider.enabled)
			return PathOf(go) + " is not clickable now";
		go.SendMessage("OnClick");
		RunFor(2 * Step);
		return "clicked " + PathOf(go);
	}

	string Slide(string arg)
	{
		int space = arg.LastIndexOf(' ');
		if (space < 0)
			throw new ArgumentException("slide NAME VALUE");
		float value = float.Parse(arg.Substring(space + 1), CultureInfo.InvariantCulture);
		var bar = One(arg.Substring(0, space).Trim()).GetComponent<UIProgressBar>();
		if (bar == null)
			throw new ArgumentException("not a slider");
		bar.value = value;
		RunFor(Step);
		return PathOf(bar.gameObject) + " = " + bar.value.ToString("0.00", CultureInfo.InvariantCulture);
	}

	string Toggle(string target)
	{
		var toggle = One(target).GetComponent<UIToggle>();
		if (toggle == null)
			throw new ArgumentException("not a toggle");
		toggle.value = !toggle.value;
		RunFor(Step);
		return PathOf(toggle.gameObject) + " = " + (toggle.value ? "on" : "off");
	}

	/// What the screen shows now: each visible label as `path: text`, sprites and pictures, and
	/// what can be clicked, slid or toggled.
	public string Show()
	{
		var sb = new StringBuilder();
		foreach (var go in Visible()) {
			string path = PathOf(go);
			foreach (var c in go.GetComponents<Component>()) {
				if (c is Behaviour b && !b.enabled)
					continue;
				if (c is UILabel label && !string.IsNullOrEmpty(label.text))
					sb.Append(path).Append(": ").AppendLine(label.text.Replace("\n", " "));
				else if (c is UISprite sprite && !string.IsNullOrEmpty(sprite.spriteName))
					sb.Append(path).Append(" [sprite ").Append(sprite.spriteName).AppendLine("]");
				else if (c is UITexture tex && tex.mainTexture != null)
					sb.Append(path).Append(" [picture ").Append(tex.mainTexture.width).Append('x').Append(tex.mainTexture.height).AppendLine("]");
				else if (c is UIToggle toggle)
					sb.Append("[toggle] ").Append(path).Append(Index(go)).AppendLine(toggle.value ? " = on" : " = off");
				else if (c is UIProgressBar bar && !(c is UIScrollBar))
					sb.Append("[slide] ").Append(path).Append(Index(go)).Append(" = ").AppendLine(bar.value.ToString("0.00", CultureInfo.InvariantCulture));
				else if (c is Collider col && col.enabled)
					sb.Append("[click] ").Append(path).AppendLine(Index(go));
			}
		}
		return sb.ToString().TrimEnd();
	}

	/// The active object of that name or path ("A/B" matches the end of its path); "#N" picks the
	/// N-th of several alike. Null when there is none.
	public GameObject Find(string nameOrPath)
	{
		var all = FindAll(nameOrPath).ToList();
		return all.Count == 0 ? null : all[0];
	}

	public IEnumerable<GameObject> FindAll(string nameOrPath)
	{
		int n = 0, hash = nameOrPath.LastIndexOf('#');
		if (hash > 0 && int.TryParse(nameOrPath.Substring(hash + 1), out n))
			nameOrPath = nameOrPath.Substring(0, hash);
		var found = Visible().Where(go => go.name == nameOrPath || PathOf(go).EndsWith("/" + nameOrPath) || PathOf(go) == nameOrPath);
		return n > 0 ? found.Skip(n - 1).Take(1) : found;
	}

	/// The controller (first component) of type T among the live objects.
	public T Get<T>() where T : Component
	{
		return EngineHost.AllObjects.Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	GameObject One(string target)
	{
		var all = FindAll(target).ToList();
		if (all.Count == 0)
			throw new ArgumentException("no active object " + target);
		if (all.Count > 1)
			throw new ArgumentException(target + " is ambiguous: " + string.Join(", ", all.Select(go => PathOf(go) + Index(go))));
		return all[0];
	}

	/// Active objects, depth first from the roots in creation order.
	static IEnumerable<GameObject> Visible()
	{
		var stack = new Stack<Transform>(EngineHost.AllObjects.Where(go => go.transform.parent == null).Select(go => go.transform).Reverse());
		while (stack.Count > 0) {
			var t = stack.Pop();
			if (!t.gameObject.activeSelf)
				continue;
			yield return t.gameObject;
			for (int i = t.childCount - 1; i >= 0; i--)
				stack.Push(t.GetChild(i));
		}
	}

	public static string PathOf(GameObject go)
	{
		string path = go.name;
		for (var t = go.transform.parent; t != null; t = t.parent)
			path = t.gameObject.name + "/" + path;
		return path;
	}

	/// "#N" when other active objects share this path, so the printed name can be typed back.
	static string Index(GameObject go)
	{
		string path = PathOf(go);
		var same = Visible().Where(o => PathOf(o) == path).ToList();
		return same.Count > 1 ? "#" + (same.IndexOf(go) + 1) : "";
	}
}
