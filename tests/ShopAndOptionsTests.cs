// Leaderboards, the shop with gold, gold for money, options, article links; then their rules.
using System.IO;
using System.Linq;
using SimpleJSON;
using UnityEngine;
using Xunit;

public class ShopAndOptionsTests
{
	static void Open(TestGame t, params string[] names)
	{
		// Clicks in the given order, then waits for loading once after the last click.
		foreach (var n in names) t.Click(n);
		t.Loaded();
	}

	/// <summary>
	/// Joins the label texts of every match, in the order FindAll gives them, separated by spaces.
	/// </summary>
	static string Texts(TestGame t, string name) => string.Join(" ", t.Game.FindAll(name).Select(g => g.GetComponent<UILabel>().text));

	static string Title(TestGame t) => t.Text("titlePopup");

	[Fact]
	public void LeaderboardsListTheServersPlayersBestFirstUnderTheSelectedTab()
	{
		// Adds ten players, ids 20–29, named P0–P9, with scores 50 down to 41.
		string more = string.Concat(Enumerable.Range(0, 10).Select(i => $",{{\"id\":{20 + i},\"fbid\":\"fb-{i}\",\"score\":{50 - i},\"name\":\"P{i}\"}}"));
		// The one challenge links fb-ami with this player, which makes Ami the only friend on the
		// friends tab.
		using var t = TestGame.Start(seed: "{\"players\":[{\"id\":8,\"fbid\":\"fb-ami\",\"score\":90,\"name\":\"Ami\"},{\"id\":9,\"fbid\":\"fb-x\",\"score\":60,"
			+ "\"name\":\"Autre\"}" + more + "],\"challenges\":[{\"p1id\":\"fb-ami\",\"p2id\":\"fb-moi\"}]}", prepare: d => TestGame.Tied(d));
		Open(t, "ButtonClassment");
		// Players are listed best score first, with the local player, Joueur, last at 0.
		Assert.Equal("Ami Autre P0 P1 P2 P3 P4 P5 P6 P7 P8 P9 Joueur 90 60 50 49 48 47 46 45 44 43 42 41 0", Texts(t, "labelName") + " " + Texts(t, "labelScore"));
		(bool, string, Color) Tab(string n) => (t.Game.Find(n).GetComponent<BoxCollider>().enabled,
			t.Game.Find(n + "/Sprite").GetComponent<UISprite>().spriteName, t.Game.Find(n + "/Label").GetComponent<UILabel>().color);
		Assert.Equal((false, "btn_general_pressed", Color.white), Tab("ButtonGeneral"));
		Open(t, "ButtonAmis");
		Assert.Equal("Ami Joueur", Texts(t, "labelName"));
		Assert.Equal((false, "btn_amis_pressed", Color.white), Tab("ButtonAmis"));
		// Selecting the friends tab makes the general tab clickable again.
		Assert.True(Tab("ButtonGeneral").Item1);
	}

	[Fact]
	public void LeaderboardsShowTheErrorPanelWithoutAccountOrServer()
	{
		foreach (bool server in new[] { true, false }) {
			using var t = TestGame.Start(server: server);
			Open(t, "ButtonClassment");
			// With the server up, the general board shows but the friends tab errors, because no
			// account is tied. With it down, the error shows at once.
			Assert.Equal(server, t.Shows("containerClassement"));
			if (server) Open(t, "ButtonAmis");
			Assert.True(t.Shows("containerClassementError/labelError"));
		}
	}

	[Fact]
	public void ShopBuysJokersAndCategoriesWithGoldAndWarnsWhenTooLittle()
	{
		using var t = TestGame.Start();
		var user = t.Game.Get<UserManager>().UserMan;
		Open(t, "ButtonBoutique", "ButtonAchatJoker");
		// Joker packs cost 30, 60 and 110 gold for 10, 25 and 50 bonuses.
		Assert.Equal("30 60 110 10 25 50", Texts(t, "priceLabel") + " " + Texts(t, "valueLabel"));
		Open(t, "Pack1");
		Assert.Equal("Confirmation", Title(t));
		Open(t, "ButtonAcceptBuy");
		// The first pack takes 30 of the 100 gold and adds 10 to 3 bonuses. The saved file holds
		// the same 13.
		Assert.Equal((70, 13, 13), (user.Gold, user._NbrBonus, t.SavedUser()["bonus_count"].AsInt));
		Assert.Contains("Flurry BUY_BONUS value=10", Game.Log); // the purchase's event
		Open(t, "ButtonRetour", "ButtonAchatCat", "object00", "ButtonAcceptBuy");
		// The first category for sale costs 50 of the 70 left and is saved as owned id 4. Sport is
		// the only one still listed.
		Assert.Equal((20, 4, "Sport"), (user.Gold, t.SavedUser()["categories"]["owned"][0]["id"].AsInt, Texts(t, "labelName")));
		Open(t, "object00");
		Assert.Equal("Attention", Title(t));
		// With 20 gold the next category is refused: the title warns and there is no accept
		// button.
		Assert.False(t.Shows("ButtonAcceptBuy"));
		Open(t, "ButtonFermer", "ButtonBackToHome", "ButtonJouer", "ButtonLancerSoloMode");
		// The bought category shows in solo mode as Cat04, after its id.
		Assert.Equal("Cinéma", t.Text("Cat04/nameCatLabel"));
	}

	[Fact]
	public void GoldForMoneyAnswersUnpaidUnlessTheTestCompletesThePurchase()
	{
		using var t = TestGame.Start();
		Open(t, "ButtonBoutique", "ButtonAchatMoney");
		Assert.Equal("0,89 € 1,79 € 4,49 € 100 250 500", Texts(t, "priceLabel") + " " + Texts(t, "valueLabel"));
		Open(t, "Pack2", "ButtonAcceptBuy");
		// By default a money purchase is answered unpaid: the error title shows and gold stays at
		// 100.
		Assert.Equal(("Erreur transaction", 100), (Title(t), t.Game.Get<UserManager>().UserMan.Gold));
		Open(t, "ButtonFermer");
		Unibiller.CompleteNextPurchase();
		Open(t, "Pack2", "ButtonAcceptBuy");
		// Once the purchase is completed, Pack2 adds 250: 100 + 250 = 350, saved as well.
		Assert.Equal(("Succes transaction", 350), (Title(t), t.SavedUser()["gold"].AsInt));
		Assert.Contains("PlayOneShot: BuySound", Game.Log);
	}

	[Fact]
	public void OptionsShowTheProfileByPagesTheTextsAndKeepTheSoundChoice()
	{
		// Builds n stats with ids 100+i, named name+i, with score i, written from the highest i
		// down to 1.
		string Stats(string name, int n) => string.Join(",", Enumerable.Range(1, n).Reverse().Select(i => "{\"cat_id\":" + (100 + i)
			+ ",\"cat_name\":\"" + name + i + "\",\"nbr_Parties\":1,\"score\":" + i + ",\"gold\":0,\"is_Challenge\":false}"));
		string stats = "{\"id_server\":-1,\"stats_solo\":[" + Stats("S", 10) + "],\"stats_challenge\":[" + Stats("C", 2)
			+ "],\"rank_solo\":0,\"rank_challenge\":0,\"score_solo\":42,\"score_challenge\":0}";
		// The stats file is written into the data folder before the game starts, under id_server
		// -1.
		using var t = TestGame.Start(prepare: d => File.WriteAllText(Path.Combine(d, "Stats_-1.txt"), stats));
		// Lists the shown labels, then < if the previous solo page button shows, > if the next one
		// shows, and ? if any challenge page button shows.
		string Page() => Texts(t, "LanelName") + (t.Shows("ButtonPreviousSolo") ? " <" : "") + (t.Shows("ButtonNextSolo") ? " >" : "")
			+ (t.Shows("ButtonNextChallenge") || t.Shows("ButtonPreviousChallenge") ? " ?" : "");
		// ten solo stats in five slots, by score: the second page ends on the last one; two challenge stats: one page
		Open(t, "ButtonOptions", "ButtonAfficheProfil");
		Assert.Equal("S1 S2 S3 S4 S5 C1 C2 >", Page());
		Open(t, "ButtonNextSolo");
		Assert.Equal("S6 S7 S8 S9 S10 C1 C2 <", Page());
		Open(t, "ButtonPreviousSolo");
		Assert.Equal("S1 S2 S3 S4 S5 C1 C2 >", Page());
		Open(t, "ButtonRetour", "ButtonCommentJouer");
		Assert.Equal("COMMENT JOUER?", t.Text("titleCommentjouerCredit"));
		Open(t, "ButtonRetour", "ButtonAfficheCredits");
		Assert.Equal("MENTIONS LÉGALES", t.Text("titleCommentjouerCredit"));
		Open(t, "ButtonRetour", "ButtonSons");
		t.Game.Command("toggle ToggleSon");
		Assert.False(t.Game.Get<SoundController>().FXOn);
		t.Restart();
		// The sound choice is kept across a restart.
		Assert.False(t.Game.Get<SoundController>().FXOn);
		Open(t, "ButtonOptions", "ButtonSons");
		t.Game.Command("toggle ToggleSon");
		Assert.True(t.Game.Get<SoundController>().FXOn);
	}

	[Fact]
	public void AResultRowOfAQuestionWithAnArticleOpensItsAddress()
	{
		using var t = TestGame.Start();
		Open(t, "ButtonJouer", "ButtonLancerSoloMode", "Cat02");
		for (int q = 1; q <= 5; q++) {
			// Waits until the label announces question q and AnswerA accepts clicks. It gives up
			// after the limit of 10, failing the test.
			Assert.True(t.Game.RunUntil(() => t.Text("labelQuest")?.StartsWith("Question " + q + " ") == true
				&& t.Game.Find("AnswerA").GetComponent<BoxCollider>().enabled, 10));
			t.Click("AnswerA");
		}
		Assert.True(t.Game.RunUntil(() => t.Shows("Result1"), 5));
		// The first question has no article, so its row shows no article button.
		Assert.False(t.Shows("Result1/ButtonArticle"));
		t.Click("Result2/ButtonArticle");
		// Question 2 opens the article_link of question index 1 in the first quiz of category
		// index 1 of the bundled bank.
		Assert.Equal("OpenURL: " + JSON.Parse(TestGame.BundledBank)["data"]["categories"][1]["quiz_list"][0]["questions"][1]["article_link"],
			Game.Log.Last(l => l.StartsWith("OpenURL")));
	}

	[Fact]
	public void GoldCheckAndTheCategoriesNotOwned()
	{
		using var t = TestGame.Start();
		var man = t.Game.Get<UserManager>();
		var cats = t.Game.Get<CategoriesController>();
		string NotOwned() => string.Join(",", cats.RemplirListCategoriesNotOwned(man.UserMan._ListCategorie_Owned, man.UserMan._ListCategorie).Select(c => c.Id));
		Assert.Equal("4,5", NotOwned());
		Assert.Equal("4,5", NotOwned()); // rebuilt, not appended
		// Sets gold, asks to buy that item and pack, closes the popup, and returns the first
		// letter of its title.
		string Ask(int item, int pack, int gold)
		{
			man.UserMan.Gold = gold;
			BuyController.instance.PermissionBuyItem(item, pack);
			HUDController.instance.DesactivatePopupBuy();
			return t.Game.Get<RemplirPopupBuyController>().titlePopup.text[0..1];
		}
		// a price equal to the gold is enough; gold packs (item 3) are paid with money, not gold
		Assert.Equal("CACCA", Ask(1, 1, 30) + Ask(1, 1, 29) + Ask(3, 3, 0) + Ask(4, 4, 50) + Ask(4, 5, 149));
	}

	[Fact]
	public void RetrieveInfoSyncsTheUsersCategoriesWithTheBank()
	{
		var user = new User();
		user.RetrieveInfo(JSON.Parse("{\"id\":0,\"bonus_count\":1,\"wins_count\":0,\"score\":0,\"user_try\":0,\"gold\":0,\"categories\":{\"default\":["
			+ "{\"id\":1,\"score\":7,\"name\":\"Vieux\",\"index\":9},{\"id\":1,\"score\":0},{\"id\":9,\"score\":3}],\"owned\":[{\"id\":4,\"score\":12},{\"id\":2,\"score\":33}]}}"),
			TestGame.BundledBank);
		string List(System.Collections.Generic.List<ListCat> l) => string.Join(";", l.Select(c => c.Id + " " + c.Name + " " + c.Index + " " + c.Score));
		// A server id of 0 is read as -1.
		Assert.Equal(-1, user.Id);
		// owned kept while in the shop; an owned category now free moves to the free list with its score; free: one
		// entry per id, one no longer in the bank dropped, a missing one added; names and index from the bank
		Assert.Equal("4 Cinéma 4 12", List(user._ListCategorie_Owned));
		// Category 2 leaves the owned list first with its 33. The two id 1 entries become one with
		// the first score, 7, and the bank's name and index. Id 9 is dropped. Id 3 is added at 0.
		Assert.Equal("2 Géographie 2 33;1 Histoire 1 7;3 Sciences 3 0", List(user._ListCategorie));
	}
}
