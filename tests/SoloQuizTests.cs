// The solo quiz, the joker, free tries, and the events and ad of these screens.
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using QuizServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives the solo flow through the UI by clicking named objects and stepping game time, then
/// checks labels, sprites, the saved user and stats files, and the log.
/// </summary>
public class SoloQuizTests
{
	/// <summary>
	/// Throws if nothing is found at the path, so call it only on objects that are on screen.
	/// </summary>
	static string Sprite(TestGame t, string path) => t.Game.Find(path).GetComponent<UISprite>().spriteName;
	/// <summary>
	/// The null-conditional makes a missing object count as not clickable instead of throwing.
	/// </summary>
	static bool Clickable(TestGame t, string name) => t.Game.Find(name)?.GetComponent<BoxCollider>().enabled == true;

	// Waits for the question, answers it after `seconds`.
	static void Answer(TestGame t, char letter, float seconds = 1f)
	{
		// A question's answer buttons only get enabled colliders once it is ready to be answered.
		Assert.True(t.Game.RunUntil(() => Clickable(t, "Answer" + letter), 10));
		// The wait is what the answer's time records, so the default 1 s gives the "1.00" timer.
		t.Game.RunFor(seconds);
		// Game.Command is used instead of t.Click so no 0.5 s passes after the click; the caller
		// decides how much time runs next.
		Assert.StartsWith("clicked", t.Game.Command("click Answer" + letter));
	}

	static TestGame StartSolo(string bank = null)
	{
		var t = TestGame.Start(bank: bank);
		t.Click("ButtonJouer");
		t.Click("ButtonLancerSoloMode");
		return t;
	}

	[Fact]
	public void SoloQuizScoresSavesTheResultAndReplays()
	{
		using var t = StartSolo();
		// The first run's user: 100 gold, 3 jokers, no score and 5 tries.
		Assert.Equal(new[] { "100", "3", "0", "5" }, new[] { "LabelGold", "LabelBonus", "LabelScore", "LabelTry" }.Select(l => t.Text("panelListtCatTop/" + l)));
		// Game.Log is static, so a baseline count is taken and the check after the quiz looks for
		// exactly one more ad.
		int ads = Game.Log.Count(l => l == "Chartboost showInterstitial: end_game_placement");
		t.Click("Cat02"); // "Capitales et pays": B C A D C
		Assert.True(t.Game.RunUntil(() => Clickable(t, "AnswerB"), 10));
		Assert.Equal("QUIZ : Capitales et pays", t.Text("labelQuizDescription"));
		Answer(t, 'B');
		Assert.Equal("1.00", t.Text("labelTimer"));
		Answer(t, 'C');
		// The third question's right answer is A, so B is wrong and breaks the streak.
		Answer(t, 'B');
		Assert.Equal(("wrong_answer", "right_answer"), (Sprite(t, "AnswerB/background"), Sprite(t, "AnswerA/background")));
		// 0.1 + 0.45 = 0.55 s after the click the third question still shows; by 0.6 s the fourth
		// has come.
		t.Game.RunFor(0.45f); // the click ran 0.1 s
		Assert.StartsWith("Question 3", t.Text("labelQuest"));
		t.Game.RunFor(0.05f);
		Assert.StartsWith("Question 4", t.Text("labelQuest"));
		Answer(t, 'D');
		Answer(t, 'C');
		Assert.True(t.Game.RunUntil(() => t.Shows("ButtonRejouer"), 2));
		// 770 + 1540, the wrong answer resets the streak, 770 + 1540; gold 4620 / 500 floored
		Assert.Equal(new[] { "4620", "4620", "4620", "9" }, new[] { "LabelScore", "LabelScoreCat", "LabelScoreTotal", "LabelGold" }.Select(l => t.Text("panelResultScreen/" + l)));
		// The result row keeps the chosen answer, its time and the wrong-answer image.
		Assert.Equal(("Question 3 : REPONSE B", "1.00s", "img_wrong_answer"), (t.Text("Result3/labelAnswer"), t.Text("Result3/labelTimer"), Sprite(t, "Result3/SpriteBGAnswer")));
		var user = t.SavedUser();
		// Gold 100 + 9 = 109, and the quiz used one of the 5 tries.
		Assert.Equal((109, 4620, 4), (user["gold"].AsInt, user["score"].AsInt, user["user_try"].AsInt));
		var stats = SimpleJSON.JSON.Parse(t.DataFile("Stats_" + user["id"].Value + ".txt"))["stats_solo"][0];
		// Cat02 is saved as category 2.
		Assert.Equal((2, 4620, 9), (stats["cat_id"].AsInt, stats["score"].AsInt, stats["gold"].AsInt));
		// the button presses, the quiz's end and the ad
		foreach (string e in new[] { "BUTTON_PRESS screen=SCREEN_MAINMENU,button=PLAY", "BUTTON_PRESS screen=SCREEN_PLAY,button=SOLO",
			"BUTTON_PRESS screen=SCREEN_SOLO,button=CATEGORY (Géographie)", "QUIZ_ENDED category=Géographie,score=4620,mode=SOLO" })
			Assert.Contains("Flurry " + e, Game.Log);
		Assert.Equal(ads + 1, Game.Log.Count(l => l == "Chartboost showInterstitial: end_game_placement"));
		// Waiting one frame lets the replay button become active before it is clicked.
		t.Game.RunFor(Game.Step); // the button starts in the next frame
		t.Click("ButtonRejouer");
		Assert.True(t.Game.RunUntil(() => Clickable(t, "AnswerA"), 10));
		Assert.StartsWith("Question 1", t.Text("labelQuest"));
		t.Restart(); // the gold and score won stay
		t.Click("ButtonJouer");
		t.Click("ButtonLancerSoloMode");
		// Tries are 3 because the replay used another one: 5 − 1 − 1.
		Assert.Equal(new[] { "109", "4620", "3" }, new[] { "LabelGold", "LabelScore", "LabelTry" }.Select(l => t.Text("panelListtCatTop/" + l)));
	}

	[Fact]
	public void WithNoTriesLeftSoloOpensTheOutOfTriesPopup()
	{
		using var t = TestGame.Start();
		// Tries are set to 0 directly, before the play button is pressed.
		t.Game.Get<UserManager>().UserMan.Try = 0;
		t.Click("ButtonJouer");
		t.Click("ButtonLancerSoloMode");
		Assert.Equal("Pas assez de partie", t.Text("PopupErreurDefi/labelTitrePopup"));
		Assert.False(t.Shows("Cat01"));
		// its way to the tries: the popup closes and the buttons of the next popup's screen are blocked again
		t.Click("ButtonAchatTry");
		t.Click("panelTry/Pack1");
		Assert.True(t.Shows("ContainerPermissionToBuy/ButtonAcceptBuy"));
		// While the purchase confirmation is open, the other packs cannot be clicked.
		Assert.False(Clickable(t, "panelTry/Pack2"));
	}

	[Fact]
	public void JokerHidesOneWrongAnswerAndIsOffWithNoneLeft()
	{
		using var t = StartSolo();
		t.Click("Cat02");
		// Covers the first three questions, each with its right answer, using one joker per
		// question.
		foreach (char right in "BCA") {
			Assert.True(t.Game.RunUntil(() => Clickable(t, "ButtonJoker"), 10));
			// Clicked through Command so no time passes before the answers are counted.
			t.Game.Command("click ButtonJoker");
			Assert.Equal(3, "ABCD".Count(c => t.Shows("Answer" + c)));
			Assert.True(t.Shows("Answer" + right));
			Answer(t, right, 0.1f);
		}
		// The 3 starting jokers are all used.
		Assert.Equal("0", t.Text("labelBonusTOP"));
		Assert.True(t.Game.RunUntil(() => Clickable(t, "AnswerA"), 10));
		// The fourth question is ready, but with no jokers left the button stays disabled.
		Assert.False(Clickable(t, "ButtonJoker"));
		Assert.Equal(0, t.SavedUser()["bonus_count"].AsInt);
	}

	[Fact]
	public void PictureQuestionsArePreloadedAndAMissingPictureFallsBackToText()
	{
		string files = Path.Combine(AppContext.BaseDirectory, "files");
		using var pics = new Server(0, Path.Combine(AppContext.BaseDirectory, "Resources", "Quiz.txt"), files, null);
		pics.Start();
		var bank = JsonNode.Parse(TestGame.BundledBank);
		// Version 2 is newer than the bundled bank, so the game takes this bank from the server.
		bank["data"]["version"] = 2;
		var q = bank["data"]["categories"][1]["quiz_list"][0]["questions"];
		// The first question points at a file the server serves; the second points at one it does
		// not have.
		q[0]["has_image"] = true; q[0]["image_link"] = pics.BaseUrl + "/placeholder.png"; q[0]["image_copy_right"] = "Photo Test";
		q[1]["has_image"] = true; q[1]["image_link"] = pics.BaseUrl + "/missing.png";
		using var t = StartSolo(bank.ToJsonString());
		t.Click("Cat02");
		Assert.True(t.Game.RunUntil(() => Clickable(t, "AnswerA"), 10));
		Assert.True(t.Shows("ContainerQuestionWithPic/texturePic"));
		Assert.Equal("©Photo Test", t.Text("copyrigthLabel"));
		Answer(t, 'B');
		Assert.True(t.Game.RunUntil(() => Clickable(t, "AnswerA"), 10));
		Assert.False(t.Shows("ContainerQuestionWithPic"));
		Assert.StartsWith("Question 2", t.Text("ContainerQuestionWithoutPic/labelQuest"));
		Assert.Equal("", t.Text("copyrigthLabel"));
	}

	[Fact]
	public void RunningAveragesOfCategoryModeAndGeneralScores()
	{
		using var t = TestGame.Start();
		var um = t.Game.Get<UserManager>();
		um.saveScoreInfoInProfile(1, 500, 4, false);
		um.saveScoreInfoInProfile(1, 800, 6, false);
		// The category score is the average of its games: (500 + 800) / 2 = 650.
		Assert.Equal(650, um.GetCatScore(1, false));
		Assert.Equal(650, um.GetGeneralScore()); // no challenge score yet: the solo score alone
		um.saveScoreInfoInProfile(1, 802, 0, false);
		Assert.Equal(701, um.GetCatScore(1, false)); // 2102 / 3 rounded up
		Assert.Equal(3, um.profileUser.StatsSolo[0].NbrPaties);
		um.saveScoreInfoInProfile(2, 1001, 0, false);
		// Category 1 is at 701 and category 2 at 1001: (701 + 1001) / 2 = 851.
		Assert.Equal(851, um.profileUser.ScoreSolo); // plain average of the categories, rounded up
		um.saveScoreInfoInProfile(1, 300, 0, true);
		// The general score averages solo and challenge scores: (851 + 300) / 2 = 575.5, rounded
		// up to 576.
		Assert.Equal((300, 576), (um.profileUser.ScoreChallenge, um.GetGeneralScore()));
		// The challenge score is also written to the stats file.
		Assert.Contains("\"score\":300", t.DataFile("Stats_" + um.UserMan.Id + ".txt"));
	}

	[Fact]
	public void FreeTriesWhenNoneWereGivenAndAgainAfter1000Seconds()
	{
		using var t = TestGame.Start();
		var um = t.Game.Get<UserManager>();
		Assert.Equal(5, um.UserMan.Try); // the first run's gift
		// 990 s after the last gift nothing is given; after 1010 s, 5 tries are added, making 10.
		foreach (var (ago, tries) in new[] { (990, 5), (1010, 10) }) {
			// The date is written and later parsed with the same culture, so the round trip holds.
			PlayerPrefs.SetString("lastGivenLifeDate", DateTime.Now.AddSeconds(-ago).ToString());
			um.GiftingProcess();
			Assert.Equal(tries, um.UserMan.Try);
		}
		// Giving the tries resets the stored date to now.
		Assert.True((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("lastGivenLifeDate"))).TotalSeconds < 5);
		PlayerPrefs.SetString("lastGivenLifeDate", "");
		um.GiftingProcess();
		// With the date cleared, tries are given again whatever the time: 10 + 5 = 15.
		Assert.Equal(15, um.UserMan.Try);
	}
}
