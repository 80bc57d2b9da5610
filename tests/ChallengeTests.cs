// Facebook login, challenging a friend, the challenge list and a received challenge;
// then the rules they rest on (Challenge's sides, the result popup's winner, the bet).
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using SimpleJSON;
using Xunit;

public class ChallengeTests
{
	// a seeded challenge (category 1, quiz 2, bet 20); the players' names are their ids
	static string Defi(int id, string p1, string p2, int s1, int s2, string status) => $"{{\"challenge_id\":{id},\"p1id\":\"{p1}\",\"p2id\":\"{p2}\","
		+ $"\"category_id\":1,\"quiz_id\":2,\"challenger_id\":\"{p1}\",\"p1_score\":{s1},\"p2_score\":{s2},\"status\":\"{status}\",\"bid\":20,"
		+ $"\"platform\":\"facebook\",\"p1_name\":\"{p1}\",\"p2_name\":\"{p2}\"}}";

	/// The challenge of that id as the server stand-in holds it (listed for the player of that server id).
	static JSONNode ServerChallenge(TestGame t, int userId, int id)
	{
		// The request carries one form field, data, holding the JSON object with the server user
		// id whose challenges are listed.
		var form = new FormUrlEncodedContent(new Dictionary<string, string> { { "data", "{\"user_id\":" + userId + "}" } });
		using var http = new HttpClient();
		// Blocks on Result for both the post and the body read, then takes the data.challenges
		// array of the answer.
		var all = JSON.Parse(http.PostAsync(t.Server.BaseUrl + "/index.php/unity/player/challenges/list", form).Result.Content.ReadAsStringAsync().Result)["data"]["challenges"];
		// JSONNode is walked by position because it is indexed, not enumerated as children here.
		// First throws when no challenge has that id, which fails the calling test.
		return Enumerable.Range(0, all.Count).Select(i => all[i]).First(c => c["challenge_id"].AsInt == id);
	}

	static void OpenChallengeList(TestGame t)
	{
		// The play button first, then the challenge mode; Loaded then waits until the list has
		// finished loading.
		t.Click("ButtonJouer");
		t.Click("ButtonLancerChallengeMode");
		t.Loaded();
	}

	/// <summary>
	/// Answers B to each of five questions, running the game half a second between clicks. It
	/// returns the number on the result screen, and int.Parse throws if that label is not a number.
	/// </summary>
	static int PlayQuiz(TestGame t)
	{
		t.Loaded();
		for (int i = 0; i < 5; i++) {
			t.Click("AnswerB");
			t.Game.RunFor(0.5f);
		}
		return int.Parse(t.Text("panelResultScreen/LabelScore"));
	}

	[Fact]
	public void FacebookLoginTakesTheAccountAndASwitchResetsTheUser()
	{
		// Gives the account a non-empty picture in front of the friends key, so the saved
		// img_profile can be checked against a known address.
		string account = TestGame.Account.Replace("\"picture\":\"\",\"friends", "\"picture\":\"http://127.0.0.1/moi.png\",\"friends");
		using (var t = TestGame.Start(account: account)) {
			t.Click("PanelMenu/ButtonFacebook");
			var u = t.SavedUser();
			Assert.Equal(new[] { "1", "fb-moi", "Moi Test", "moi@test.example", "http://127.0.0.1/moi.png" },
				new[] { u["id"].Value, u["fbid"].Value, u["name"].Value, u["email"].Value, u["img_profile"].Value });
		}
		// another account tied to this data folder: ChangeUser restarts from the bundled user; the login prompt
		using var s = TestGame.Start(prepare: d => TestGame.Tied(d, "fb-ancien", 999));
		HUDController.instance.ActivatePopupErreurFacebookCat();
		s.Click("ButtonConnectCat");
		s.Game.RunFor(1);
		var v = s.SavedUser();
		// After the switch, the saved user has server id 2, the signed-in account's fbid and 100
		// gold, not values kept from the earlier account.
		Assert.Equal(new[] { "2", "fb-moi", "100" }, new[] { v["id"].Value, v["fbid"].Value, v["gold"].Value });
	}

	[Fact]
	public void ChallengeAFriendFromTheConnectPopupThroughTheQuizToThePendingScore()
	{
		// Replaces the single friend with 120 friends, fb-0 to fb-119, named Ami 0 to Ami 119.
		string friends = string.Join(",", Enumerable.Range(0, 120).Select(i => "{\"id\":\"fb-" + i + "\",\"name\":\"Ami " + i + "\",\"picture\":\"\"}"));
		using var t = TestGame.Start(account: TestGame.Account.Replace("{\"id\":\"fb-ami\",\"name\":\"Ami Test\",\"picture\":\"\"}", friends));
		OpenChallengeList(t);
		Assert.Equal("Aucun Challenge", t.Text("labelError"));
		t.Click("ButtonChallengeMoreFriends");
		t.Click("ButtonConnectThenRetrieveFriends");
		t.Loaded();
		// The first page fills slot 49, so a page holds 50 friends.
		Assert.True(t.Shows("_friend 49"));
		t.Click("ButtonNext");
		t.Click("ButtonNext");
		// 120 friends at 50 a page give pages of 0–49, 50–99 and 100–119. Two Next clicks reach
		// the third page, which starts at Ami 100 and holds only 20, so slot 20 and Next are
		// hidden.
		Assert.Equal("Ami 100", t.Text("_friend 0/labelName"));
		Assert.False(t.Shows("_friend 20") || t.Shows("ButtonNext"));
		t.Click("ButtonPrevious");
		t.Click("ButtonPrevious");
		Assert.Equal("Ami 1", t.Text("_friend 1/labelName"));
		t.Click("_friend 1");
		Assert.Equal("Ami 1", t.Text("PopupLancerDefi/nomJoueur"));
		Assert.Contains("Flurry CHALLENGED_FRIEND ", Game.Log); // the challenged friend's event
		t.Click("ButtonNextCat");
		t.Click("ButtonPreviousCat");
		// One step forward and two back lands one category before the starting one, which the
		// server record later shows as category 3.
		t.Click("ButtonPreviousCat");
		Assert.Equal("Sciences", t.Text("PopupLancerDefi/nomCat"));
		t.Game.Command("slide SliderBet 0.3");
		// A slider at 0.3 gives a bet of 30 coins. Accepting takes it at once, so gold goes from
		// 100 to 70 before the quiz is played.
		Assert.Equal("30 pièces", t.Text("PopupLancerDefi/betValue"));
		t.Click("PopupLancerDefi/ButtonAccepter");
		Assert.Equal(70, t.SavedUser()["gold"].AsInt);
		int score = PlayQuiz(t);
		var c = ServerChallenge(t, 1, 1);
		// The new challenge is pending on the server with this player as p1, Ami 1 (fb-1) as p2,
		// category 3, bid 30, and the quiz score as p1_score.
		Assert.Equal(new[] { "fb-moi", "fb-1", "3", "30", "pending", score.ToString() },
			new[] { c["p1id"].Value, c["p2id"].Value, c["category_id"].Value, c["bid"].Value, c["status"].Value, c["p1_score"].Value });
		// the same friend again: the challenge is already running
		t.Click("ButtonRetour");
		t.Loaded();
		t.Click("ButtonChallengeMoreFriends");
		t.Loaded();
		t.Click("_friend 1");
		Assert.Equal("Un défi est déjà en cours avec cet ami", t.Text("PopupErreurDefi/labelDescriptionPopup"));
	}

	[Fact]
	public void TheFriendsListRefillsAndTheBackKeyClosesItsPopups()
	{
		// The pending challenge with fb-2 makes friend slot 2 refuse a new challenge further down.
		using var t = TestGame.Start(seed: "{\"challenges\":[" + Defi(1, "fb-moi", "fb-2", 100, 0, "pending") + "]}");
		// Rewrites account.json with n friends. Only friend 0 gets the given picture address; the
		// others keep an empty one.
		void Friends(int n, string picture = "") => System.IO.File.WriteAllText(System.IO.Path.Combine(t.Dir, "account.json"), TestGame.Account.Replace(
			"{\"id\":\"fb-ami\",\"name\":\"Ami Test\",\"picture\":\"\"}", string.Join(",", Enumerable.Range(0, n).Select(i =>
			"{\"id\":\"fb-" + i + "\",\"name\":\"Ami " + i + "\",\"picture\":\"" + (i == 0 ? picture : "") + "\"}"))));
		void Reopen(int n)
		{
			Friends(n);
			t.Click("ButtonBackToHome");
			t.Click("ButtonFacebook"); // signs in again: the account file is read anew
			OpenChallengeList(t);
			t.Click("ButtonChallengeMoreFriends");
			t.Loaded();
		}
		void Back() { HUDController.instance.RetourButton(); t.Game.RunFor(0.5f); } // the Android back key
		// Friend 0's picture is served by the test server, so a texture can load for it.
		Friends(3, t.Server.BaseUrl + "/placeholder.png");
		OpenChallengeList(t);
		t.Click("ButtonChallengeMoreFriends");
		// The back key right after opening the friends prompt must not leave an error popup
		// showing.
		Back();
		Assert.False(t.Shows("PopupErreurDefi"));
		t.Click("ButtonChallengeMoreFriends");
		t.Click("ButtonConnectThenRetrieveFriends");
		t.Loaded();
		var launch = t.Game.Get<RemplirPopupLancerDefi>();
		t.Click("_friend 0");
		// The friend with a picture gets a texture on the launch popup.
		Assert.NotNull(launch.picUserFriend.mainTexture);
		Back();
		Assert.False(t.Shows("PopupLancerDefi"));
		t.Click("_friend 1");
		// The friend without one leaves mainTexture null, so the earlier friend's picture is not
		// kept.
		Assert.Null(launch.picUserFriend.mainTexture);
		Back();
		t.Click("_friend 2"); // a challenge already runs with this friend
		Assert.True(t.Shows("PopupErreurDefi"));
		Back();
		Assert.False(t.Shows("PopupErreurDefi"));
		Reopen(60);
		// With 60 friends the first page is full to slot 49 and offers Next.
		Assert.True(t.Shows("_friend 49") && t.Shows("ButtonNext"));
		Reopen(2);
		Assert.True(t.Shows("_friend 1"));
		// With 2 friends only slots 0 and 1 show, so rows from the 60-friend list are not left
		// behind.
		Assert.False(t.Shows("_friend 2"));
	}

	[Fact]
	public void TheListByStatusAReceivedChallengeItsResultAndTheChallengersView()
	{
		// Four rows: 1 received from fb-ami, still pending; 2 sent to fb-trois, done at 500 to
		// 400; 3 received from fb-quatre, done at 500 to 600; 4 sent to fb-cinq, pending.
		string seed = "{\"challenges\":[" + Defi(1, "fb-ami", "fb-moi", 0, 0, "pending")
			+ "," + Defi(2, "fb-moi", "fb-trois", 500, 400, "done") + "," + Defi(3, "fb-quatre", "fb-moi", 500, 600, "done")
			+ "," + Defi(4, "fb-moi", "fb-cinq", 300, 0, "pending") + "]}";
		using var t = TestGame.Start(seed: seed, prepare: d => TestGame.Tied(d));
		OpenChallengeList(t);
		// Finds the row whose name label matches and builds the 1-based ButtonDefi#n name. A
		// missing friend gives FindIndex -1, hence ButtonDefi#0.
		string Row(string friend) => "ButtonDefi#" + (t.Game.FindAll("PrefabListDefi(Clone)/labelName").ToList().FindIndex(l => l.GetComponent<UILabel>().text == friend) + 1);
		// The button text follows side and status: a received pending challenge offers Accepter, a
		// sent done one Résultat, a received done one Défier, and a sent pending one En cours.
		Assert.Equal(new[] { "Accepter", "Résultat", "Défier", "En cours" },
			new[] { "fb-ami", "fb-trois", "fb-quatre", "fb-cinq" }.Select(f => t.Game.Find(Row(f)).GetComponentInChildren<UILabel>().text));
		t.Click(Row("fb-ami"));
		Assert.Equal(new[] { "Histoire", "fb-ami", "20 pièces" }, new[] { "LabelNomCat", "LabelNomJoueur", "LabelMise" }.Select(l => t.Text("PopupAcceptDefi/" + l)));
		t.Click("PopupAcceptDefi/ButtonAccepter");
		// Accepting takes the 20 bet: 100 gold becomes 80.
		Assert.Equal(80, t.SavedUser()["gold"].AsInt);
		Assert.Contains("Histoire du monde", t.Text("labelQuizDescription"));
		int score = PlayQuiz(t);
		int gold = t.Game.Get<UserManager>().UserMan.Gold;
		t.Click("panelResultScreenTop/ButtonResult");
		// The challenger fb-ami scored 0, and a tie goes to the side that did not challenge, so
		// this player wins. The gain of 40 is twice the bet of 20.
		Assert.Equal(new[] { "fb-moi", "40", "fb-ami", "0" }, new[] { "ContainerJoueurWinner/labelNom", "ContainerJoueurWinner/labelGain",
			"ContainerJoueurLoser/labelNom", "ContainerJoueurLoser/labelGain" }.Select(l => t.Text("panelResultDefi/" + l)));
		Assert.Equal("PlayOneShot: MusicWin", Game.Log.Last(l => l.StartsWith("PlayOneShot")));
		Assert.Equal(gold + 40, t.SavedUser()["gold"].AsInt);
		var c = ServerChallenge(t, 1, 1);
		// The server record is closed, with this player's quiz score stored as p2_score.
		Assert.Equal(new[] { "done", score.ToString() }, new[] { c["status"].Value, c["p2_score"].Value });
		t.Click("panelResultDefi/ButtonFermer");
		// the challenger's result: paid once, then viewed on the server
		t.Click("ButtonRetour");
		t.Loaded();
		gold = t.SavedUser()["gold"].AsInt;
		t.Click(Row("fb-trois"));
		// The sent challenge fb-trois lost 500 to 400 pays twice its bet, 40, when its row is
		// opened.
		Assert.Equal(gold + 40, t.SavedUser()["gold"].AsInt);
		Assert.Equal("viewed", ServerChallenge(t, 1, 2)["status"].Value);
		t.Click("panelResultDefi/ButtonFermer");
		t.Loaded();
		// challenge back from a done row
		t.Click(Row("fb-quatre"));
		Assert.Equal("fb-quatre", t.Text("PopupLancerDefi/nomJoueur"));
	}

	[Fact]
	public void AReceivedChallengeWhoseQuizIsNotInTheBankPlaysAQuizOfItsCategory()
	{
		// Points the received challenge at quiz 99 while keeping category 1.
		string seed = "{\"challenges\":[" + Defi(1, "fb-ami", "fb-moi", 0, 0, "pending").Replace("\"quiz_id\":2", "\"quiz_id\":99") + "]}";
		using var t = TestGame.Start(seed: seed, prepare: d => TestGame.Tied(d));
		OpenChallengeList(t);
		t.Click("ButtonDefi");
		t.Click("PopupAcceptDefi/ButtonAccepter");
		t.Loaded();
		Assert.StartsWith("QUIZ : Histoire", t.Text("labelQuizDescription"));
	}

	[Fact]
	public void WithTheServerDownTheListSaysConnectionError()
	{
		using var t = TestGame.Start(server: false);
		OpenChallengeList(t);
		Assert.Equal("Erreur de connexion", t.Text("labelError"));
	}

	[Fact]
	public void ChallengeSidesAndScores()
	{
		// Challenger b is Id2, so ChallengerId gives 2.
		var c = new Challenge { Id1 = "a", Id2 = "b", Challenger_id = "b", P1_score = 10, P2_score = 20 };
		Assert.Equal(2, c.ChallengerId());
		// A known id gets its own side's score and the other side's as the friend's. The unknown
		// id x falls to the p2 side, getting 20.
		Assert.Equal(new[] { 10, 20, 20, 10, 20 }, new[] { c.ScoreUser("a"), c.ScoreFriends("a"), c.ScoreUser("b"), c.ScoreFriends("b"), c.ScoreUser("x") });
		c.sendDefi(7);
		// With p2 as challenger, sendDefi stores 7 as P2_score and sets P1_score to 0.
		Assert.Equal(new[] { 0, 7 }, new[] { c.P1_score, c.P2_score });
		c.AnswerDefi(5);
		// AnswerDefi fills the other side, P1_score = 5, and marks the challenge done.
		Assert.Equal(new[] { 5, 7 }, new[] { c.P1_score, c.P2_score });
		Assert.Equal("done", c.Status);
		c.Challenger_id = "x";
		// An unknown challenger id also gives 2.
		Assert.Equal(2, c.ChallengerId());
	}

	[Fact]
	public void ResultPopupWinnerTieRulesAndTheBet()
	{
		using var t = TestGame.Start(prepare: d => TestGame.Tied(d));
		var users = t.Game.Get<UserManager>();
		users.PreleverBid(30);
		// PreleverBid takes the bet up front: 100 − 30 = 70.
		Assert.Equal(70, t.SavedUser()["gold"].AsInt);
		users.AppliqueBid(false, 30);
		users.AppliqueBid(true, 30);
		// A loss pays nothing and a win pays twice the bet: 70 + 0 + 60 = 130.
		Assert.Equal(130, t.SavedUser()["gold"].AsInt);
		var popup = t.Game.Get<RemplirPopupResultDefi>();
		// (p1 score, p2 score, challenger) → winner, sprite, my gain (I am p1)
		foreach (var (s1, s2, challenger, winner, sprite, gain) in new[] {
			(5, 3, "fb-moi", "fb-moi", "img_tableau", 20), (3, 3, "fb-ami", "fb-moi", "img_tableau", 20),
			(3, 3, "fb-moi", "fb-ami", "img_tableau_01", 0), (3, 5, "fb-ami", "fb-ami", "img_tableau_01", 0) }) {
			int gold = users.UserMan.Gold;
			var c = new Challenge { Id1 = "fb-moi", Id2 = "fb-ami", Name_id1 = "fb-moi", Name_id2 = "fb-ami", Plateform = "facebook",
				Challenger_id = challenger, P1_score = s1, P2_score = s2, Bid = 10 };
			popup.RemplirResult(c, false);
			Assert.Equal(winner, popup.ContainerJoueurWinner.GetComponent<RemplirContainerJoeurPopupResult>().labelNom.text);
			Assert.Equal(sprite, popup.SpriteTableResult.spriteName);
			// Filling the result popup is what pays the gain, so gold is compared before and after
			// that call alone.
			Assert.Equal(gold + gain, users.UserMan.Gold);
		}
	}
}
