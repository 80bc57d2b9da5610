// The second screen set (GUIController), reached as a player reaches it, and the purchase rules it rests on.
using System.Linq;
using Xunit;

public class GuiScreenTests
{
	/// A challenge the server cannot create opens GUIController's challenge screen; its back button opens its menu.
	static TestGame AtGuiMenu(string seed = null)
	{
		var t = TestGame.Start(seed: seed);
		t.Click("ButtonJouer");
		t.Click("ButtonLancerChallengeMode");
		t.Game.RunFor(2);
		t.Click("ButtonChallengeMoreFriends");
		t.Click("ButtonConnectThenRetrieveFriends");
		t.Game.RunFor(2);
		// The server is shut before the friend is picked, so the challenge cannot be created.
		t.Server.Dispose();
		t.Click("_friend 0");
		Assert.True(t.Shows("GUI/rootDefiMulti/SpriteAucunChallenge"));
		t.Click("ButtonBackToMenu");
		return t;
	}

	[Fact]
	public void ItsMenuOpensEachScreenAndABandStartsAQuiz()
	{
		using var t = AtGuiMenu();
		var all = t.Game.Get<CategoriesController>().ListAllCat;
		// The full category list holds each id once.
		Assert.Equal(all.Select(c => c.Id).Distinct().Count(), all.Count);
		foreach (var (button, shows) in new[] { ("ButtonProfile", "pannelProfile"), ("ButtonHowToPlay", "PanelCommentJouer"),
			("ButtonCredits", "PanelCredit"), ("ButtonSon", "PopupSound"), ("ButtonClassement", "rootAccesClassement") }) {
			t.Click(button);
			Assert.True(t.Shows(shows), button);
			// Each screen hides the general menu while it is shown, and its back button returns to
			// the menu before the next button is tried.
			Assert.False(t.Shows("rootMenuGeneral"));
			t.Click("ButtonBackToMenu");
		}
		t.Click("ButtonRetourChoixMode");
		t.Click("ButtonSoloMode");
		Assert.Equal("5", t.Text("rootChoixCategorie/LabelTry"));
		// One category band is built for each category the user holds.
		Assert.Equal(t.Game.Get<UserManager>().UserCat.Count, t.Game.FindAll("PannelCategorie/PrefabCategorie(Clone)").Count());
		t.Click("PrefabCategorie(Clone)#1");
		Assert.True(t.Shows("panelQuestions/AnswerA"));
	}

	[Fact]
	public void ItsShopBuysAPackAndACategoryOnce()
	{
		using var t = AtGuiMenu();
		var user = t.Game.Get<UserManager>().UserMan;
		t.Click("ButtonShop");
		t.Click("PackBonus10");
		t.Click("ButtonConfirmerAchat");
		// After buying the ten-bonus pack with gold, the user holds 95 gold and 13 bonuses.
		Assert.Equal((95, 13), (user.Gold, user._NbrBonus));
		Assert.True(t.Shows("pannelBonus/PackBonus50"));
		t.Click("ButtonShop");
		t.Click("ButtonCategorieAchat");
		// Two categories are for sale at first.
		Assert.Equal(2, t.Game.FindAll("panelCatBuy/prefabCatBuy(Clone)").Count());
		t.Click("prefabCatBuy(Clone)#1");
		t.Click("ButtonRetourAchat");
		// Backing out of the first purchase buys nothing; the second opening is confirmed.
		t.Click("prefabCatBuy(Clone)#1");
		t.Click("ButtonConfirmerAchat");
		Assert.Equal("Cinéma", Assert.Single(user._ListCategorie_Owned).Name);
		Assert.Equal("45", t.Text("LabelGoldBuyCat"));
		// After the purchase, only Sport is left for sale and 45 gold remains.
		Assert.Equal("Sport", Assert.Single(t.Game.FindAll("panelCatBuy/prefabCatBuy(Clone)/labelName")).GetComponent<UILabel>().text);
		t.Click("FooterCatBuy/ButtonBackToMenu");
		Assert.True(t.Shows("rootMenuGeneral"));
		// Back to the menu hides both the category panel and its footer.
		Assert.False(t.Shows("panelCatBuy") || t.Shows("FooterCatBuy"));
	}

	[Fact]
	public void TheChallengeResultPopupPaysTheBetAndMarksTheChallengeViewed()
	{
		// Challenge 7 is done and won by this player as p1 and challenger, 300 to 100, on a bet of
		// 10.
		string seed = "{\"challenges\":[{\"challenge_id\":7,\"p1id\":\"fb-moi\",\"p2id\":\"fb-ami\",\"category_id\":1,\"quiz_id\":1,"
			+ "\"challenger_id\":\"fb-moi\",\"p1_score\":300,\"p2_score\":100,\"status\":\"done\",\"bid\":10,\"platform\":\"facebook\","
			+ "\"p1_name\":\"Moi Test\",\"p2_name\":\"Ami Test\",\"p1_wins\":0,\"p2_wins\":2,\"img_profile_id1\":\"\",\"img_profile_id2\":\"\"}]}";
		using var t = TestGame.Start(seed: seed);
		t.Click("ButtonFacebook");
		t.Click("ButtonJouer");
		t.Click("ButtonLancerChallengeMode");
		t.Game.RunFor(2);
		var challenges = t.Game.Get<ChallengeController>();
		t.Game.Get<GUIController>().ActivateDefiMulti(true);
		t.Game.RunFor(0.1f);
		t.Click("PrefabChallenge(Clone)/ButtonChallenge");
		Assert.Equal("Ami Test", t.Text("PopupResultDefi/labelNameLooser"));
		t.Click("ButtonCloseSeeResult");
		t.Game.RunFor(2);
		// Closing the result pays the won bet, leaving 120 gold.
		Assert.Equal(120, t.Game.Get<UserManager>().UserMan.Gold);
		// The challenge is marked viewed in the controller's own list as well.
		Assert.Equal("viewed", challenges.challenges.Single(c => c.IdChallenge == 7).Status);
		t.Game.Get<GUIController>().ActivateDefiMulti(false); // a later list with none: the old bands go
		t.Game.RunFor(0.1f);
		Assert.False(t.Shows("PrefabChallenge(Clone)"));
	}

	[Fact]
	public void PackSlotsAndGoldChecksOfThePurchasePopup()
	{
		using var t = TestGame.Start(server: false);
		var gui = t.Game.Get<GUIController>();
		var user = t.Game.Get<UserManager>().UserMan;
		string Title() => gui.popupBuy.GetComponent<RemplirPopupBuy>().titlePopup.text;
		var cat = new ListCat { Id = 9, Name = "Sport", Price = 50 };
		// The title follows the pack type and slot. Slot 0 is the 10 pack, slot 1 the 25 pack and
		// slot 2 the 50 pack; the category title ignores the slot. The spacing is part of the
		// expected text.
		foreach (var (type, pack, title) in new[] { (typePack.Try, 0, " Pack 10 Try "), (typePack.Bonus, 1, " Pack 25 Bonus "),
			(typePack.Gold, 2, " Pack 50 Gold "), (typePack.categorie, 0, "Achat Catégorie  ") }) {
			gui.ActivatePopupBuy(type, pack, cat);
			Assert.Equal(title, Title());
		}
		// gold equal to the price is not enough: the gold screen opens and nothing is taken
		foreach (var (gold, type, left) in new[] { (8, typePack.Try, 8), (9, typePack.Try, 1), (50, typePack.categorie, 50), (51, typePack.categorie, 1) }) {
			user.Gold = gold;
			gui.ActivatePopupBuy(type, 1, cat);
			t.Click("ButtonConfirmerAchat");
			Assert.Equal(left, user.Gold);
			// The gold screen opens exactly when the purchase was refused.
			Assert.Equal(gold == left, t.Shows("topPannelGold/LabelGoldGold"));
		}
		Assert.Equal(30, user.Try);
		// Of the two category attempts, only the one with 51 gold bought category 9, and it is
		// owned once.
		Assert.Single(user._ListCategorie_Owned, c => c.Id == 9);
	}
}
