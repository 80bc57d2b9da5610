// Starts the game as the start program does, in a fresh data folder, with the server stand-in in-process
// on a free port (or none) and the test's own Facebook account file.
using System;
using System.IO;
using QuizServer;
using SimpleJSON;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class TestGame : IDisposable
{
	public const string Account = "{\"id\":\"fb-moi\",\"name\":\"Moi Test\",\"email\":\"moi@test.example\",\"picture\":\"\","
		+ "\"friends\":[{\"id\":\"fb-ami\",\"name\":\"Ami Test\",\"picture\":\"\"}]}";

	public readonly string Dir = Path.Combine(Path.GetTempPath(), "quiztest-" + Guid.NewGuid().ToString("N"));
	public Server Server;
	public Game Game;

	public string Data => Path.Combine(Dir, "data");
	public static string BundledBank => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Quiz.txt"));

	/// server: start the server stand-in; bank: its question bank (default the bundled one); seed: its players and
	/// challenges; prepare: runs on the data folder before the game starts; serverUrl: another server, without the stand-in.
	public static TestGame Start(bool server = true, string bank = null, string seed = null, string account = Account,
		Action<string> prepare = null, string serverUrl = null)
	{
		var t = new TestGame();
		Directory.CreateDirectory(t.Data);
		File.WriteAllText(Path.Combine(t.Dir, "account.json"), account);
		if (server) {
			File.WriteAllText(Path.Combine(t.Dir, "bank.json"), bank ?? BundledBank);
			string seedPath = null;
			if (seed != null) File.WriteAllText(seedPath = Path.Combine(t.Dir, "seed.json"), seed);
			t.Server = new Server(0, Path.Combine(t.Dir, "bank.json"), Path.Combine(AppContext.BaseDirectory, "files"), seedPath);
			t.Server.Start();
		}
		prepare?.Invoke(t.Data);
		t.Game = Game.Start(new GameOptions { ServerUrl = t.Server?.BaseUrl ?? serverUrl, DataDir = t.Data,
			FacebookFile = Path.Combine(t.Dir, "account.json") });
		return t;
	}

	public string Click(string name)
	{
		string r = Game.Command("click " + name);
		Assert.StartsWith("clicked", r);
		Game.RunFor(0.5f);
		return r;
	}

	public bool Shows(string name) => Game.Find(name) != null;

	public string DataFile(string name) => File.ReadAllText(Path.Combine(Data, name));

	/// The user as saved in bdu.txt.
	public JSONNode SavedUser() => JSON.Parse(DataFile("bdu.txt"))["data"]["user"];

	public string Text(string path) => Game.Find(path)?.GetComponent<UILabel>().text;

	/// Waits for the loading screen to go.
	public void Loaded() => Assert.True(Game.RunUntil(() => !Shows("panelLoadingScene"), 15));

	/// The bundled user tied to a Facebook id, written to the data folder before the start.
	public static void Tied(string data, string fbid = "fb-moi", int gold = 100) => File.WriteAllText(Path.Combine(data, "bdu.txt"),
		File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "User.txt")).Replace("\"fbid\": \"\"", $"\"fbid\": \"{fbid}\"").Replace("\"gold\": 100", $"\"gold\": {gold}"));

	public void Dispose()
	{
		Server?.Dispose();
		try { Directory.Delete(Dir, true); } catch (IOException) { }
	}

	/// A new run of the game on the same data folder, server and account.
	public void Restart() => Game = Game.Start(new GameOptions { ServerUrl = Server?.BaseUrl, DataDir = Data,
		FacebookFile = Path.Combine(Dir, "account.json") });
}
