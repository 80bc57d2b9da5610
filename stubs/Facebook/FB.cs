// Stand-in for the Facebook SDK sign-in: the account and its friends come from a JSON file
// (FB.AccountFile, by default facebook-account.json next to the program):
// {"id","name","email","picture":"<url>","friends":[{"id","name","picture":"<url>"}]}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class FBResult
{
	public string Text;
	public string Error;
}

public static class FB
{
	public static string AccountFile = Path.Combine(AppContext.BaseDirectory, "facebook-account.json");
	public static bool IsLoggedIn { get; private set; }

	static Dictionary<string, object> me;
	static List<Dictionary<string, object>> friends;

	// Reads the account file and signs in that account.
	public static void Login(Action<FBResult> done)
	{
		FBResult result = new FBResult();
		try {
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(AccountFile))) {
				JsonElement a = doc.RootElement;
				me = Person(a, a.GetProperty("email").GetString());
				friends = new List<Dictionary<string, object>>();
				foreach (JsonElement f in a.GetProperty("friends").EnumerateArray()) friends.Add(Person(f, null));
			}
			IsLoggedIn = true;
			result.Text = JsonSerializer.Serialize(new Dictionary<string, object> { { "id", me["id"] } });
			Debug.Log("Facebook login: " + me["id"] + " " + me["name"]);
		} catch (Exception e) {
			IsLoggedIn = false;
			result.Error = "login failed: " + e.Message;
			Debug.Log("Facebook " + result.Error);
		}
		done(result);
	}

	// Answers "/me?fields=id,name,email,picture" and "/me?fields=friends" for the signed-in account.
	public static void API(string query, Action<FBResult> done)
	{
		FBResult result = new FBResult();
		if (!IsLoggedIn) {
			result.Error = "not logged in";
		} else if (query == "/me?fields=id,name,email,picture") {
			result.Text = JsonSerializer.Serialize(me);
		} else if (query == "/me?fields=friends") {
			Dictionary<string, object> data = new Dictionary<string, object> { { "data", friends } };
			result.Text = JsonSerializer.Serialize(new Dictionary<string, object> { { "friends", data } });
		} else {
			// Any other query fails here, whereas the Facebook SDK sends every query on to the
			// Graph API.
			result.Error = "unknown query";
		}
		Debug.Log("Facebook API " + query + (result.Error != null ? " error: " + result.Error : ""));
		done(result);
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		me = null;
		friends = null;
		Debug.Log("Facebook logout");
	}

	// {"id","name",("email",)"picture":{"data":{"url"}}} from an entry of the account file.
	static Dictionary<string, object> Person(JsonElement e, string email)
	{
		Dictionary<string, object> p = new Dictionary<string, object>();
		p["id"] = e.GetProperty("id").GetString();
		p["name"] = e.GetProperty("name").GetString();
		if (email != null) p["email"] = email;
		Dictionary<string, object> url = new Dictionary<string, object> { { "url", e.GetProperty("picture").GetString() } };
		p["picture"] = new Dictionary<string, object> { { "data", url } };
		return p;
	}
}
