// Jobs 8 to 12: leaderboards, the shop with gold, gold for real money, options, article links;
// then the rules they rest on.
using System;
using System.IO;
using System.Linq;
using SimpleJSON;
using UnityEngine;
using Xunit;

public class ShopAndOptionsTests
{
	static string Text(TestGame t, string path) => t.Game.Find(path)?.GetComponent<UILabel>().text;

	static void Settle(TestGame t) => Assert.True(t.Game.RunUntil(() => !t.Shows("panelLoadingScene"), 15));

	static string Board(TestGame t)
	{
		var list = t.Game.Find("containerClassement/ScrollViewPannel").transform;
		return string.Join(", ", Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).gameObject).Where(g => g.activeSelf)
			.Select(g => g.GetComponent<RemplirBandClassement>()).Select(b => b.labelName.text + " " + b.labelScore.text));
	}

	static JSONNode SavedUser(TestGame t) => JSON.Parse(t.DataFile("bdu.txt"))["data"]["user"];

	[Fact]
	public void LeaderboardsShowTheServersPlayersBestFirstWithTheSelectedTab()
	{
		const string seed = "{\"players\":[{\"id\":8,\"fbid\":\"fb-ami\",\"score\":90,\"name\":\"Ami\"},{\"id\":9,\"fbid\":\"fb-autre\",\"score\":60,\"name\":\"Autre\"}],"
			+ "\"challenges\":[{\"p1id\":\"fb-ami\",\"p2id\":\"fb-moi\",\"status\":\"done\"}]}";
		string user = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "User.txt"))
			.Replace("\"id\": 0,", "\"id\": 7,").Replace("\"fbid\": \"\"", "\"fbid\": \"fb-moi\"");
		using var t = TestGame.Start(seed: seed, prepare: d => File.WriteAllText(Path.Combine(d, "bdu.txt"), user));
		t.Click("ButtonClassment");
		Settle(t);
		Assert.Equal("Ami 90, Autre 60, Joueur 0", Board(t));
		var general = t.Game.Find("ButtonGeneral");
		Assert.False(general.GetComponent<BoxCollider>().enabled);
		Assert.Equal("btn_general_pressed", general.GetComponentInChildren<UISprite>().spriteName);
		Assert.Equal(Color.white, general.GetComponentInChildren<UILabel>().color);
		t.Click("ButtonAmis");
		Settle(t);
		Assert.Equal("Ami 90, Joueur 0", Board(t));
		Assert.False(t.Game.Find("ButtonAmis").GetComponent<BoxCollider>().enabled);
		Assert.Equal("btn_amis_pressed", t.Game.Find("ButtonAmis").GetComponentInChildren<UISprite>().spriteName);
		Assert.True(general.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void LeaderboardsShowTheErrorPanelWithoutAccountOrServer()
	{
		using (var t = TestGame.Start()) {
			t.Click("ButtonClassment");
			Settle(t);
			Assert.True(t.Shows("containerClassement"));
			t.Click("ButtonAmis");
			Settle(t);
			Assert.True(t.Shows("containerClassementError/labelError"));
			Assert.False(t.Shows("containerClassement"));
		}
		using (var t = TestGame.Start(server: false)) {
			t.Click("ButtonClassment");
			Settle(t);
			Assert.True(t.Shows("containerClassementError/labelError"));
		}
	}

	[Fact]
	public void ShopBuysJokersAndCategoriesWithGoldAndWarnsWhenTooLittle()
	{
		using var t = TestGame.Start();
		var user = t.Game.Get<UserManager>().UserMan;
		t.Click("ButtonBoutique");
		t.Click("ButtonAchatJoker");
		Assert.Equal(new[] { "30", "10", "110", "50" }, new[] { Text(t, "Pack1/priceLabel"), Text(t, "Pack1/valueLabel"), Text(t, "Pack3/priceLabel"), Text(t, "Pack3/valueLabel") });
		t.Click("Pack1");
		Assert.Equal("Confirmation", Text(t, "PopupBuyController/titlePopup"));
		t.Click("ButtonAcceptBuy");
		Assert.False(t.Shows("PopupBuyController"));
		Assert.Equal((70, 13), (user.Gold, user._NbrBonus));
		Assert.Equal(13, SavedUser(t)["bonus_count"].AsInt);
		t.Click("ButtonRetour");
		t.Click("ButtonAchatCat");
		Assert.Equal("Cinéma", Text(t, "object00/labelName"));
		t.Click("object00");
		t.Click("ButtonAcceptBuy");
		Assert.Equal((20, 4), (user.Gold, SavedUser(t)["categories"]["owned"][0]["id"].AsInt));
		Assert.Equal("Sport", Text(t, "object00/labelName"));
		Assert.False(t.Shows("object01"));
		t.Click("object00");
		Assert.Equal("Attention", Text(t, "PopupBuyController/titlePopup"));
		Assert.False(t.Shows("ButtonAcceptBuy"));
		t.Click("ButtonFermer");
		t.Click("ButtonBackToHome");
		t.Click("ButtonJouer");
		t.Click("ButtonLancerSoloMode");
		Assert.Equal("Cinéma", Text(t, "Cat04/nameCatLabel"));
	}

	[Fact]
	public void GoldForMoneyAnswersUnpaidUnlessTheTestCompletesThePurchase()
	{
		using var t = TestGame.Start();
		var user = t.Game.Get<UserManager>().UserMan;
		t.Click("ButtonBoutique");
		t.Click("ButtonAchatMoney");
		Assert.Equal(new[] { "1,79 €", "250" }, new[] { Text(t, "Pack2/priceLabel"), Text(t, "Pack2/valueLabel") });
		t.Click("Pack2");
		t.Click("ButtonAcceptBuy");
		Assert.Equal("Erreur transaction", Text(t, "PopupBuyController/titlePopup"));
		Assert.Equal(100, user.Gold);
		t.Click("ButtonFermer");
		Unibiller.CompleteNextPurchase();
		t.Click("Pack2");
		t.Click("ButtonAcceptBuy");
		Assert.Equal("Succes transaction", Text(t, "PopupBuyController/titlePopup"));
		Assert.Equal(350, SavedUser(t)["gold"].AsInt);
		Assert.Contains("PlayOneShot: BuySound", Game.Log);
	}

	[Fact]
	public void OptionsShowTheProfileByPagesTheTextsAndKeepTheSoundChoice()
	{
		string stats = "{\"id_server\":-1,\"stats_solo\":[" + string.Join(",", new[] { 7, 3, 1, 6, 2, 5, 4 }.Select(i =>
			"{\"cat_id\":" + (100 + i) + ",\"cat_name\":\"S" + i + "\",\"nbr_Parties\":1,\"score\":" + i + ",\"gold\":0,\"is_Challenge\":false}"))
			+ "],\"stats_challenge\":[],\"rank_solo\":0,\"rank_challenge\":0,\"score_solo\":42,\"score_challenge\":0}";
		using var t = TestGame.Start(prepare: d => File.WriteAllText(Path.Combine(d, "Stats_-1.txt"), stats));
		string Names() => string.Join(" ", t.Game.FindAll("LanelName").Select(g => g.GetComponent<UILabel>().text));
		t.Click("ButtonOptions");
		t.Click("ButtonAfficheProfil");
		Assert.Equal("S1 S2 S3 S4 S5", Names());
		Assert.False(t.Shows("ButtonPreviousSolo"));
		t.Click("ButtonNextSolo");
		Assert.Equal("S6 S7", Names());
		Assert.False(t.Shows("ButtonNextSolo"));
		t.Click("ButtonPreviousSolo");
		Assert.Equal("S1 S2 S3 S4 S5", Names());
		t.Click("ButtonRetour");
		t.Click("ButtonCommentJouer");
		Assert.Equal("COMMENT JOUER?", Text(t, "titleCommentjouerCredit"));
		t.Click("ButtonRetour");
		t.Click("ButtonAfficheCredits");
		Assert.True(t.Shows("viewCredit"));
		t.Click("ButtonRetour");
		t.Click("ButtonSons");
		Assert.Equal("[toggle] PopupSound/ToggleSon = on", t.Game.Show().Split('\n').First(l => l.Contains("ToggleSon")).Trim());
		t.Game.Command("toggle ToggleSon");
		Assert.False(t.Game.Get<SoundController>().FXOn);
		t.Restart();
		Assert.False(t.Game.Get<SoundController>().FXOn);
		t.Click("ButtonOptions");
		t.Click("ButtonSons");
		Assert.Equal("PopupSound/ToggleSon = on", t.Game.Command("toggle ToggleSon"));
		Assert.True(t.Game.Get<SoundController>().FXOn);
	}

	[Fact]
	public void AResultRowOfAQuestionWithAnArticleOpensItsAddress()
	{
		using var t = TestGame.Start();
		t.Click("ButtonJouer");
		t.Click("ButtonLancerSoloMode");
		t.Click("Cat02");
		for (int q = 1; q <= 5; q++) {
			Assert.True(t.Game.RunUntil(() => Text(t, "labelQuest")?.StartsWith("Question " + q + " ") == true
				&& t.Game.Find("AnswerA").GetComponent<BoxCollider>().enabled && !t.Shows("panelLoadingScene"), 10));
			t.Click("AnswerA");
		}
		Assert.True(t.Game.RunUntil(() => t.Shows("Result1"), 5));
		Assert.False(t.Shows("Result1/ButtonArticle"));
		t.Click("Result2/ButtonArticle");
		string link = JSON.Parse(TestGame.BundledBank)["data"]["categories"][1]["quiz_list"][0]["questions"][1]["article_link"];
		Assert.Equal("OpenURL: " + link, Game.Log.Last(l => l.StartsWith("OpenURL")));
	}

	[Fact]
	public void GoldCheckCategoriesNotOwnedAndAddCat()
	{
		using var t = TestGame.Start();
		var man = t.Game.Get<UserManager>();
		var cats = t.Game.Get<CategoriesController>();
		string Ids() => string.Join(",", cats.ListCatNotOwned.Select(c => c.Id));
		// not owned: neither free nor owned, rebuilt (not appended) on each call
		cats.RemplirListCategoriesNotOwned(man.UserMan._ListCategorie_Owned, man.UserMan._ListCategorie);
		cats.RemplirListCategoriesNotOwned(man.UserMan._ListCategorie_Owned, man.UserMan._ListCategorie);
		Assert.Equal("4,5", Ids());
		string Ask(int item, int pack, int gold)
		{
			man.UserMan.Gold = gold;
			BuyController.instance.PermissionBuyItem(item, pack);
			string title = t.Game.Get<RemplirPopupBuyController>().titlePopup.text;
			HUDController.instance.DesactivatePopupBuy();
			return title;
		}
		// a price equal to the gold is enough; gold packs (3) are paid with money, never with gold
		Assert.Equal(new[] { "Confirmation", "Attention", "Attention", "Confirmation", "Confirmation", "Attention" },
			new[] { Ask(1, 1, 30), Ask(1, 1, 29), Ask(2, 3, 119), Ask(3, 3, 0), Ask(4, 4, 50), Ask(4, 5, 149) });
		man.UserMan.Gold = 60;
		man.AddCat(4);
		Assert.Equal((10, 10), (man.UserMan.Gold, man.UserMan.Try));
		Assert.Equal("5", Ids());
		Assert.Contains(man.UserCat, c => c.Id == 4);
		Assert.Equal(4, SavedUser(t)["categories"]["owned"][0]["id"].AsInt);
	}

	[Fact]
	public void RetrieveInfoSyncsTheUsersCategoriesWithTheBank()
	{
		const string data = "{\"id\":0,\"fbid\":\"\",\"gcid\":\"\",\"gpid\":\"\",\"bonus_count\":1,\"wins_count\":0,\"score\":0,\"email\":\"\",\"name\":\"\","
			+ "\"img_profile\":\"\",\"user_try\":0,\"gold\":0,\"categories\":{"
			+ "\"default\":[{\"id\":1,\"score\":7,\"name\":\"Vieux\",\"index\":9},{\"id\":1,\"score\":0,\"name\":\"\",\"index\":0},{\"id\":9,\"score\":3,\"name\":\"Partie\",\"index\":9}],"
			+ "\"owned\":[{\"id\":4,\"score\":12,\"name\":\"\",\"index\":0},{\"id\":2,\"score\":33,\"name\":\"\",\"index\":0}]}}";
		var user = new User();
		user.RetrieveInfo(JSON.Parse(data), TestGame.BundledBank);
		Assert.Equal(-1, user.Id);
		// owned: kept while in the shop; an owned category now free moves to the free list with its score;
		// free: one entry per id, a category no longer in the bank dropped, a missing free one added; names and index from the bank
		Assert.Equal("4 Cinéma 4 12", string.Join(";", user._ListCategorie_Owned.Select(c => c.Id + " " + c.Name + " " + c.Index + " " + c.Score)));
		Assert.Equal("2 Géographie 2 33;1 Histoire 1 7;3 Sciences 3 0",
			string.Join(";", user._ListCategorie.Select(c => c.Id + " " + c.Name + " " + c.Index + " " + c.Score)));
	}

	[Fact]
	public void ProfilePagesEndOnTheLastStatAndGoBack()
	{
		using var t = TestGame.Start();
		var man = t.Game.Get<UserManager>();
		var fill = t.Game.Get<RemplirProfil>();
		Statistique Stat(int i) => new Statistique(i, "C" + i, 1, i, 0, true);
		string Names() => string.Join(" ", fill.catProfilScriptChallenge.Where(b => b.gameObject.activeSelf).Select(b => b.LanelName.text));
		bool On(GameObject go) => go.activeSelf;
		// ten stats in five slots: the second page ends exactly on the last one
		man.profileUser.StatsChallenge = Enumerable.Range(1, 10).Reverse().Select(Stat).ToList();
		fill.RemplirPanel();
		Assert.Equal(("C1 C2 C3 C4 C5", true, false), (Names(), On(fill.buttonNextChallenge), On(fill.buttonPreviousChallenge)));
		fill.NextPage(false);
		Assert.Equal(("C6 C7 C8 C9 C10", false, true), (Names(), On(fill.buttonNextChallenge), On(fill.buttonPreviousChallenge)));
		fill.PreviousPage(false);
		Assert.Equal(("C1 C2 C3 C4 C5", true, false), (Names(), On(fill.buttonNextChallenge), On(fill.buttonPreviousChallenge)));
		// fewer stats than slots: one page, no arrows
		man.profileUser.StatsChallenge = Enumerable.Range(1, 2).Select(Stat).ToList();
		fill.RemplirPanel();
		Assert.Equal(("C1 C2", false, false), (Names(), On(fill.buttonNextChallenge), On(fill.buttonPreviousChallenge)));
	}
}
