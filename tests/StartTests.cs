// Jobs 1 and 2: start-up and the main menu's navigation.
using System.Linq;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstRunSeedsTheDataAndTakesTheServersNewerBank()
	{
		string bank = TestGame.BundledBank.Replace("\"version\":1", "\"version\":2");
		using var t = TestGame.Start(bank: bank);
		Assert.True(t.Shows("PanelMenu/ButtonJouer"));
		Assert.Equal(2, SimpleJSON.JSON.Parse(t.DataFile("bdq.txt"))["data"]["version"].AsInt);
		Assert.Equal("0", t.SavedUser()["wins_count"].Value);
	}

	[Fact]
	public void WithTheServerDownTheLocalUserLoadsAndTheMenuComes()
	{
		using var t = TestGame.Start(server: false);
		Assert.True(t.Shows("PanelMenu/ButtonJouer"));
		Assert.Equal(1, SimpleJSON.JSON.Parse(t.DataFile("bdq.txt"))["data"]["version"].AsInt);
		Assert.Equal(3, t.Game.Get<UserManager>().UserMan._NbrBonus);
	}

	[Fact]
	public void MenuNavigationFollowsTheBackRoutingAndAsksForAnAdAtTheMenu()
	{
		using var t = TestGame.Start();
		int Ads() => Game.Log.Count(l => l == "Chartboost showInterstitial: main_screen_placement");
		int ads = Ads();
		t.Click("ButtonJouer");
		Assert.True(t.Shows("PanelModeJeu/ButtonLancerSoloMode"));
		t.Click("ButtonRetour");
		Assert.True(t.Shows("PanelMenu/ButtonJouer"));
		Assert.Equal(ads + 1, Ads());
		// shop, a pack page, back to the shop (4), back to the menu (1)
		t.Click("ButtonBoutique");
		t.Click("ButtonAchatJoker");
		Assert.True(t.Shows("panelJokers/Pack1"));
		t.Click("ButtonRetour");
		Assert.True(t.Shows("panelBoutique/ButtonAchatJoker"));
		t.Click("ButtonBackToHome");
		Assert.True(t.Shows("PanelMenu/ButtonJouer"));
		Assert.Equal(ads + 2, Ads());
	}
}
