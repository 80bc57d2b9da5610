// Stands in for the game's server: a small HTTP server on 127.0.0.1 answering the form posts the
// scripts send under /index.php/unity/, with players and challenges kept in memory, and serving
// the files of a folder (question and profile pictures) to any other GET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace QuizServer
{
	public class Server : IDisposable
	{
		const string Root = "/index.php/unity/";
		readonly HttpListener listener = new HttpListener();
		readonly JsonObject bank;
		readonly string filesDir;
		readonly List<JsonObject> players = new List<JsonObject>();
		readonly List<JsonObject> challenges = new List<JsonObject>();
		int nextPlayerId = 1, nextChallengeId = 1;

		static readonly JsonSerializerOptions JsonOut = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		public string BaseUrl { get; }

		public Server(int port, string bankPath, string filesDir, string seedPath)
		{
			if (port == 0) {
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			BaseUrl = "http://127.0.0.1:" + port;
			listener.Prefixes.Add(BaseUrl + "/");
			bank = JsonNode.Parse(File.ReadAllText(bankPath))["data"].AsObject();
			this.filesDir = Path.GetFullPath(filesDir);
			if (seedPath != null) {
				var seed = JsonNode.Parse(File.ReadAllText(seedPath));
				foreach (var p in seed["players"]?.AsArray() ?? new JsonArray()) PushUser(p.DeepClone().AsObject());
				foreach (var c in seed["challenges"]?.AsArray() ?? new JsonArray()) StoreChallenge(c.DeepClone().AsObject());
			}
		}

		public void Start()
		{
			listener.Start();
			Task.Run(async () => {
				while (listener.IsListening) {
					HttpListenerContext ctx;
					try { ctx = await listener.GetContextAsync(); } catch { return; }
					_ = Task.Run(() => Handle(ctx));
				}
			});
		}

		public void Dispose()
		{
			if (listener.IsListening) listener.Stop();
			listener.Close();
		}

		void Handle(HttpListenerContext ctx)
		{
			var res = ctx.Response;
			try {
				string path = ctx.Request.Url.AbsolutePath;
				if (ctx.Request.HttpMethod == "POST" && path.StartsWith(Root)) {
					string body;
					using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
					var form = ParseForm(body);
					JsonNode answer;
					lock (players) answer = Answer(path.Substring(Root.Length).TrimEnd('/'), form);
					if (answer == null) { res.StatusCode = 404; return; }
					Send(res, Encoding.UTF8.GetBytes(answer.ToJsonString(JsonOut)), "application/json; charset=utf-8");
				} else if (ctx.Request.HttpMethod == "GET") {
					string file = Path.GetFullPath(Path.Combine(filesDir, Uri.UnescapeDataString(path).TrimStart('/')));
					if (!file.StartsWith(filesDir + Path.DirectorySeparatorChar) || !File.Exists(file)) { res.StatusCode = 404; return; }
					Send(res, File.ReadAllBytes(file), file.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ? "image/png"
						: file.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ? "image/jpeg" : "application/octet-stream");
				} else res.StatusCode = 404;
			} catch (Exception e) {
				Console.Error.WriteLine("QuizServer: " + e.Message);
				res.StatusCode = 500;
			} finally {
				res.Close();
			}
		}

		static void Send(HttpListenerResponse res, byte[] bytes, string type)
		{
			res.ContentType = type;
			res.ContentLength64 = bytes.Length;
			res.OutputStream.Write(bytes, 0, bytes.Length);
		}

		static Dictionary<string, string> ParseForm(string body)
		{
			var form = new Dictionary<string, string>();
			foreach (var pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries)) {
				int eq = pair.IndexOf('=');
				string k = eq < 0 ? pair : pair.Substring(0, eq), v = eq < 0 ? "" : pair.Substring(eq + 1);
				form[WebUtility.UrlDecode(k)] = WebUtility.UrlDecode(v);
			}
			return form;
		}

		JsonNode Answer(string route, Dictionary<string, string> form)
		{
			form.TryGetValue("data", out string dataText);
			JsonNode data = null;
			try { if (!string.IsNullOrEmpty(dataText)) data = JsonNode.Parse(dataText); } catch (JsonException) { }
			int limit = form.TryGetValue("limit", out string l) && int.TryParse(l, out int n) ? n : int.MaxValue;
			switch (route) {
			case "categories/update":
				if (data?["version"] == null) return Fail();
				if (Int(data["version"]) == Int(bank["version"]))
					return new JsonObject { ["success"] = true, ["data"] = new JsonObject { ["version"] = Int(bank["version"]) } };
				return new JsonObject { ["success"] = true, ["data"] = bank.DeepClone() };
			case "player/push":
				if (!(data?["user"] is JsonObject user)) return Fail();
				return new JsonObject { ["success"] = true, ["data"] = new JsonObject { ["user"] = PushUser(user.DeepClone().AsObject()).DeepClone() } };
			case "player/leaderboard":
				return Board(players, limit);
			case "player/friends/leaderboard":
				var me = form.TryGetValue("id", out string id) && int.TryParse(id, out int pid) ? players.Find(p => Int(p["id"]) == pid) : null;
				if (me == null) return Board(new List<JsonObject>(), limit);
				string fb = Str(me["fbid"]);
				var friendIds = new HashSet<string> { fb };
				foreach (var c in challenges)
					if (Str(c["p1id"]) == fb || Str(c["p2id"]) == fb) { friendIds.Add(Str(c["p1id"])); friendIds.Add(Str(c["p2id"])); }
				return Board(players.Where(p => p == me || (Str(p["fbid"]) != "" && friendIds.Contains(Str(p["fbid"])))).ToList(), limit);
			case "player/challenges/list":
				if (data?["user_id"] == null) return Fail();
				var owner = players.Find(p => Int(p["id"]) == Int(data["user_id"]));
				string ofb = owner == null ? null : Str(owner["fbid"]);
				var list = new JsonArray();
				foreach (var c in challenges)
					if (ofb != null && ofb != "" && (Str(c["p1id"]) == ofb || Str(c["p2id"]) == ofb)) list.Add(Shown(c));
				return new JsonObject { ["success"] = true, ["data"] = new JsonObject { ["challenges"] = list } };
			case "player/challenge":
				if (!(data?["challenge"] is JsonObject posted)) return Fail();
				form.TryGetValue("type", out string type);
				bool hasNew = false;
				JsonObject stored;
				if (type == "CREATE_CHALLENGE") {
					string a = Str(posted["p1id"]), b = Str(posted["p2id"]);
					stored = challenges.Find(c => Str(c["status"]) == "pending"
						&& ((Str(c["p1id"]) == a && Str(c["p2id"]) == b) || (Str(c["p1id"]) == b && Str(c["p2id"]) == a)));
					hasNew = stored != null;
					if (!hasNew) { posted.Remove("challenge_id"); stored = StoreChallenge(posted.DeepClone().AsObject()); }
				} else if (type == "UPDATE_CHALLENGE" || type == "ACCEPT_CHALLENGE" || type == "VIEW_CHALLENGE") {
					stored = StoreChallenge(posted.DeepClone().AsObject());
				} else return Fail();
				return new JsonObject { ["success"] = true, ["data"] = new JsonObject { ["challenge"] = Shown(stored), ["has_new"] = hasNew } };
			}
			return null;
		}

		static JsonObject Fail() => new JsonObject { ["success"] = false };

		// Stores a user keyed by its Facebook id; a user without a server id gets the stored one or a new one.
		JsonObject PushUser(JsonObject user)
		{
			string fb = Str(user["fbid"]);
			var old = fb == "" ? null : players.Find(p => Str(p["fbid"]) == fb);
			int id = Int(user["id"]);
			if (id <= 0) id = old != null ? Int(old["id"]) : nextPlayerId;
			nextPlayerId = Math.Max(nextPlayerId, id + 1);
			user["id"] = id;
			if (old != null) players.Remove(old);
			players.Add(user);
			return user;
		}

		// Stores a challenge by its challenge_id (a new id when it has none), taking every posted key.
		JsonObject StoreChallenge(JsonObject posted)
		{
			int id = Int(posted["challenge_id"]);
			var stored = id > 0 ? challenges.Find(c => Int(c["challenge_id"]) == id) : null;
			if (stored == null) {
				if (id <= 0) id = nextChallengeId;
				nextChallengeId = Math.Max(nextChallengeId, id + 1);
				stored = new JsonObject { ["challenge_id"] = id };
				challenges.Add(stored);
			}
			foreach (var kv in posted.ToList())
				if (kv.Key != "challenge_id") stored[kv.Key] = kv.Value?.DeepClone();
			return stored;
		}

		// A challenge as the scripts read it, the players' win counts taken from the stored players.
		JsonObject Shown(JsonObject c)
		{
			var o = c.DeepClone().AsObject();
			foreach (var side in new[] { "1", "2" }) {
				var p = players.Find(u => Str(u["fbid"]) != "" && Str(u["fbid"]) == Str(c["p" + side + "id"]));
				if (p != null) o["p" + side + "_wins"] = Int(p["wins_count"]);
				o["p" + side + "_wins"] ??= 0;
			}
			foreach (var k in new[] { "category_id", "quiz_id", "bid" }) o[k] ??= -1;
			foreach (var k in new[] { "p1_score", "p2_score" }) o[k] ??= 0;
			foreach (var k in new[] { "p1id", "p2id", "challenger_id", "status", "platform", "p1_name", "p2_name", "img_profile_id1", "img_profile_id2" }) o[k] ??= "";
			return o;
		}

		static JsonObject Board(List<JsonObject> from, int limit)
		{
			var arr = new JsonArray();
			foreach (var p in from.OrderByDescending(p => Int(p["score"])).Take(limit))
				arr.Add(new JsonObject { ["id"] = Int(p["id"]), ["fbid"] = Str(p["fbid"]), ["gcid"] = Str(p["gcid"]), ["gpid"] = Str(p["gpid"]),
					["score"] = Int(p["score"]), ["name"] = Str(p["name"]), ["img_profile"] = Str(p["img_profile"]) });
			return new JsonObject { ["players"] = arr };
		}

		static string Str(JsonNode n) => n == null ? "" : n is JsonValue v && v.TryGetValue(out string s) ? s : n.ToJsonString();

		static int Int(JsonNode n) => int.TryParse(Str(n), out int i) ? i : 0;
	}
}
