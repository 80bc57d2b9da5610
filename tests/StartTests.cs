// Start-up and the main menu's navigation.
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// Checks that start-up reaches the main menu whether the server is there, missing or refusing, and
/// how the menu routes back and shows ads.
/// </summary>
public class StartTests
{
	[Fact]
	public void FirstRunSeedsTheDataAndTakesTheServersNewerBank()
	{
		// The bundled bank has version 1; the server gets version 2 so that it counts as newer.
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
		// With no server, the bundled version 1 bank is the one saved.
		Assert.Equal(1, SimpleJSON.JSON.Parse(t.DataFile("bdq.txt"))["data"]["version"].AsInt);
		Assert.Equal(3, t.Game.Get<UserManager>().UserMan._NbrBonus);
	}

	[Fact]
	public void AServerThatRefusesTheVersionOrThePushStillLeadsToTheMenuWithTheLocalUser()
	{
		// In the first round every request is refused; in the second only categories/update
		// succeeds, with version 1.
		foreach (bool versionAnswered in new[] { false, true }) {
			// Binding to port 0 gets a free port, which is released for the HttpListener to take.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			using var refuser = new HttpListener();
			refuser.Prefixes.Add(url + "/");
			refuser.Start();
			Task.Run(() => {
				while (true) {
					HttpListenerContext c;
					// Stopping or disposing the listener at the end of the round ends this loop.
					try { c = refuser.GetContext(); } catch (HttpListenerException) { return; } catch (System.ObjectDisposedException) { return; }
					string answer = versionAnswered && c.Request.Url.AbsolutePath.EndsWith("categories/update")
						? "{\"success\":true,\"data\":{\"version\":1}}" : "{\"success\":false}";
					c.Response.OutputStream.Write(Encoding.UTF8.GetBytes(answer));
					c.Response.Close();
				}
			});
			// Gold 321 in the local file shows that the menu loads the local user.
			using var t = TestGame.Start(server: false, serverUrl: url, prepare: d => TestGame.Tied(d, gold: 321));
			Assert.True(t.Shows("PanelMenu/ButtonJouer"));
			Assert.Equal(321, t.Game.Get<UserManager>().UserMan.Gold);
		}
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
		// Going back to the menu from the mode screen asks for one ad.
		Assert.Equal(ads + 1, Ads());
		// shop, a pack page, back to the shop (4), back to the menu (1)
		t.Click("ButtonBoutique");
		t.Click("ButtonAchatJoker");
		Assert.True(t.Shows("panelJokers/Pack1"));
		t.Click("ButtonRetour");
		Assert.True(t.Shows("panelBoutique/ButtonAchatJoker"));
		t.Click("ButtonBackToHome");
		Assert.True(t.Shows("PanelMenu/ButtonJouer"));
		// Coming back to the menu from the shop asks for another ad.
		Assert.Equal(ads + 2, Ads());
	}
}
