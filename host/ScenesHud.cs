// Plays the engine's part: scene 1, the controllers and the HUDController screen set, built as the
// editor scene would hold it. Screens start hidden (HUDController.Start shows the menu). Each HUD
// screen array is [0] its top bar (back and home buttons, counters) and [1] its body carrying the
// filling Remplir component; buttons sit under the screen they belong to, so they can be clicked
// only while it shows. Row templates sit active under the inactive "Templates" holder, so they are
// hidden while their copies, moved into the lists, show.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static partial class Scenes
{
	/// <summary>
	/// Holder for row templates, set by BuildGame before any Row call or BuildGui runs, since both
	/// create children under it; being an inactive root, everything under it stays hidden.
	/// </summary>
	static GameObject templates;

	/// <summary>
	/// Scene 1 builder: creates the tagged controllers, then each HUD screen with its buttons and
	/// fillers wired by hand, then the GUIController set, and last the generic pass for the fields
	/// still null.
	/// </summary>
	internal static void BuildGame()
	{
		// Snapshot of the objects already alive (scene 0's kept controllers), so Fill only visits
		// the scripts created by this scene.
		var before = EngineHost.AllObjects.ToList();
		var hud = Controller<HUDController>();
		var gui = Controller<GUIController>();
		var quiz = Controller<QuizController>();
		var challenges = Controller<ChallengeController>();
		// The challenge controller gets the same ping address and server URL that BuildLoading
		// gives ConnectionController, so both follow the host's server or no-server choice.
		challenges.pingAddress = PingAddress;
		challenges.serverUrl = ServerUrl;
		var categories = Controller<CategoriesController>();
		var board = Controller<LeaderBoardController>();
		Controller<FriendsController>();
		Controller<BuyController>();
		var sound = Controller<SoundController>();
		// The sound controller's effects source sits on its own root object rather than on a child
		// from the generic pass.
		sound.AudioSourceFX = sound.gameObject.AddComponent<AudioSource>();
		Controller<FlurryController>();
		var fb = Controller<FacebookController>();
		// Must be created before the Row calls below and before BuildGui, which parents the Prefab
		// templates under it.
		templates = Obj("Templates", null, false);

		// Background panels are bare hidden roots with no children; the HUD scripts only toggle
		// them.
		hud.panelBG = Obj("panelBG", null, false);
		hud.panePopuplBG = Obj("panePopuplBG", null, false);

		// Loader shown over a screen before questions, rankings, friends and the challenge list.
		var loader = Screen("panelLoadingScene");
		hud.panelLoadingScene = loader;
		// One loader component is shared: the challenge list and the friends list below get this
		// same instance as scriptLoading.
		var inGame = loader[1].AddComponent<ScriptLoadingInGame>();
		inGame.quizScript = quiz;
		inGame.leaderboardScript = board;

		// Main menu.
		var menu = Screen("PanelMenu");
		hud.PanelMenu = menu;
		// Menu buttons sit in the body, so FindAll and clicks reach them only once HUDController
		// activates PanelMenu[1], which Game.Start waits for.
		Button<ButtonJouer>("ButtonJouer", menu[1]);
		Button<ButtonBoutique>("ButtonBoutique", menu[1]);
		Button<ButtonOptions>("ButtonOptions", menu[1]);
		Button<ButtonClassment>("ButtonClassment", menu[1]);
		Button<ButtonFacebook>("ButtonFacebook", menu[1]).fbController = fb;

		// Game modes.
		var modes = Screen("PanelModeJeu");
		hud.PanelModeJeu = modes;
		Button<ButtonLancerSoloMode>("ButtonLancerSoloMode", modes[1]);
		Button<ButtonLancerChallengeMode>("ButtonLancerChallengeMode", modes[1]).challengeControllerScript = challenges;
		// Back with a screen name turns postFlurry on; with null it stays off and Screen is empty.
		Back(modes[0], "SCREEN_PLAY");

		// Category list (solo).
		var cats = Screen("panelListtCat");
		hud.panelListtCat = cats;
		var fillCats = cats[1].AddComponent<RemplirPanelCat>();
		// The out arguments write the filler's four counter fields directly, as labels named
		// LabelGold, LabelBonus, LabelScore and LabelTry on the top bar.
		Counters(cats[0], out fillCats.LabelGoldCat, out fillCats.LabelBonusCat, out fillCats.LabelScoreCat, out fillCats.LabelTryCat);
		// Sorted, so the grid lays category rows out by name rather than by child order.
		fillCats.scrollViewPanel = List("scrollViewPanel", cats[1], true).gameObject;
		// Category rows are clickable themselves (a BoxCollider on the row), unlike the challenge
		// and ranking rows, which are built without one.
		fillCats.prefabCat = Row<RemplirButtonCat>("prefabCat", true).gameObject;
		Button<ButtonAchatCat>("ButtonPlusDeCat", cats[1]).isButtonPlusDeCat = true;
		Back(cats[0], "SCREEN_SOLO");

		// Questions.
		var questions = Screen("panelQuestions");
		hud.panelQuestions = questions;
		quiz.labelQuizDescription = Label("labelQuizDescription", questions[0]);
		quiz.labelScore = Label("labelScore", questions[0]);
		quiz.labelTimer = Label("labelTimer", questions[0]);
		quiz.labelBonusTOP = Label("labelBonusTOP", questions[0]);
		var fill = questions[1].AddComponent<FillQuestion>();
		quiz.fillQuestionScript = fill;
		fill.ContainerQuestionWithoutPic = Obj("ContainerQuestionWithoutPic", questions[1]);
		fill.labelQuest = Label("labelQuest", fill.ContainerQuestionWithoutPic);
		fill.ContainerQuestionWithPic = Obj("ContainerQuestionWithPic", questions[1]);
		fill.labelQuestWithPic = Label("labelQuestWithPic", fill.ContainerQuestionWithPic);
		fill.texturePic = Add<UITexture>("texturePic", fill.ContainerQuestionWithPic);
		fill.LabelImageNonDisponible = Label("LabelImageNonDisponible", fill.ContainerQuestionWithPic, "Image non disponible").gameObject;
		fill.copyrigthLabel = Label("copyrigthLabel", questions[1]);
		// Four answer buttons named by letter: for i = 2, 'A' + 2 gives 'C', so the object is
		// AnswerC and its nombreAnswer label reads C.
		var answers = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			string letter = ((char)('A' + i)).ToString();
			var answer = Button<AnswerScript>("Answer" + letter, questions[1]);
			answer.gameObject.AddComponent<UIPlaySound>();
			answer.QuizControllerScript = quiz;
			answer.nombreAnswer = Label("nombreAnswer", answer.gameObject, letter);
			answers[i] = answer.gameObject;
		}
		// The quiz, the question filler and the joker below all hold this one array, so a change
		// to an answer object is seen by all three.
		quiz.Answer = fill.answerButton = answers;
		var joker = Button<BonusController>("ButtonJoker", questions[1]);
		// The joker shares the quiz's labelBonusTOP label instead of getting its own.
		joker.labelBonusTOP = quiz.labelBonusTOP;
		joker.quizController = quiz;
		joker.Answer = answers;
		fill.BonusButton = joker.gameObject;

		// Result of a quiz: one row per question of a quiz (five).
		var result = Screen("panelResultScreen");
		hud.panelResultScreen = result;
		var fillResult = result[1].AddComponent<RemplirPanelResult>();
		fillResult.LabelScore = Label("LabelScore", result[1]);
		fillResult.LabelScoreCat = Label("LabelScoreCat", result[1]);
		fillResult.LabelScoreTotal = Label("LabelScoreTotal", result[1]);
		fillResult.LabelGold = Label("LabelGold", result[1]);
		fillResult.AnswerList = new GameObject[5];
		// Rows Result1 to Result5 each get a child named ButtonArticle; their paths differ by the
		// row name, so none needs a #N index to be clicked.
		for (int i = 0; i < 5; i++) {
			var row = Add<RemplirAnswerResult>("Result" + (i + 1), result[1]);
			row.buttonArticle = Button<ButtonArticle>("ButtonArticle", row.gameObject).gameObject;
			fillResult.AnswerList[i] = row.gameObject;
		}
		fillResult.scriptBoutonRejouer = Button<ButtonRejouer>("ButtonRejouer", result[1]);
		// A back button without a screen name, also kept by the filler as its ButtonRetour.
		fillResult.ButtonRetour = Back(result[0], null).gameObject;
		fillResult.ButtonResult = Button<ButtonPasserAuResultChallenge>("ButtonResult", result[0]).gameObject;

		// Challenge list.
		var defis = Screen("PanelListDefi");
		hud.PanelListDefi = defis;
		var fillDefis = defis[1].AddComponent<RemplirPanelListDefi>();
		Counters(defis[0], out fillDefis.LabelGoldCat, out fillDefis.LabelBonusCat, out fillDefis.LabelScoreCat, out fillDefis.LabelTryCat);
		fillDefis.containerChallenge = Obj("containerChallenge", defis[1]);
		fillDefis.ScrollViewPannel = List("ScrollViewPannel", fillDefis.containerChallenge).gameObject;
		fillDefis.containerChallengeError = Obj("containerChallengeError", defis[1]);
		fillDefis.labelError = Label("labelError", fillDefis.containerChallengeError);
		// Not clickable: only its ButtonDefi child carries a collider, so clicking the challenge
		// goes through that button.
		var defiRow = Row<RemplirButtonDefi>("PrefabListDefi", false);
		defiRow.buttonDefi = Button<ButtonDefi>("ButtonDefi", defiRow.gameObject);
		defiRow.buttonDefi.quizScript = quiz;
		fillDefis.PrefabListDefi = defiRow.gameObject;
		fillDefis.scriptLoading = inGame;
		Button<ButtonChallengeMoreFriends>("ButtonChallengeMoreFriends", defis[1]).fbController = fb;
		Back(defis[0], null);

		// Facebook friends, in pages of 50.
		var friends = Screen("panelFacebookFriends");
		hud.panelFacebookFriends = friends;
		var fillFriends = friends[1].AddComponent<RemplirPanelFacebookFriend>();
		fillFriends.ScrollViewPannel = List("ScrollViewPannel", friends[1]).gameObject;
		fillFriends.PrefabButtonFacebook = Row<RemplirButtonFBFriend>("PrefabButtonFacebook", true).gameObject;
		fillFriends.scroll = Add<UIScrollBar>("scroll", friends[1]);
		fillFriends.scriptLoading = inGame;
		// Builds ButtonPrevious first, then ButtonNext; each knows its direction and the filler,
		// and the filler keeps both to show or hide them.
		foreach (bool next in new[] { false, true }) {
			var page = Button<ButtonNextPreviousListFriends>(next ? "ButtonNext" : "ButtonPrevious", friends[1]);
			page.next = next;
			page.panelFriendsScript = fillFriends;
			if (next) fillFriends.ButtonNext = page.gameObject; else fillFriends.ButtonPrevious = page.gameObject;
		}
		Back(friends[0], null);

		// Rankings: general and friends tabs.
		var ranking = Screen("PanelClassementGénérale");
		hud.PanelClassementGénérale = ranking;
		var fillRanking = ranking[1].AddComponent<RemplirPanelClassementGeneral>();
		board.scriptPanelClassement = fillRanking;
		fillRanking.containerClassement = Obj("containerClassement", ranking[1]);
		fillRanking.ScrollViewPannel = List("ScrollViewPannel", fillRanking.containerClassement).gameObject;
		fillRanking.containerClassementError = Obj("containerClassementError", ranking[1]);
		Label("labelError", fillRanking.containerClassementError, "Classement indisponible");
		fillRanking.prefabBandClassement = Row<RemplirBandClassement>("prefabBandClassement", false).gameObject;
		// Two tabs sharing one script, told apart by isButtonGeneral; each carries a sprite and a
		// label with its text.
		fillRanking.ButtonGeneral = Tab(ranking[0], "ButtonGeneral", "Général", true);
		fillRanking.ButtonAmis = Tab(ranking[0], "ButtonAmis", "Amis", false);
		Back(ranking[0], null);

		// Shop and its pages.
		var shop = Screen("panelBoutique");
		hud.panelBoutique = shop;
		Button<ButtonAchatJoker>("ButtonAchatJoker", shop[1]);
		Button<ButtonAchatTry>("ButtonAchatTry", shop[1]);
		Button<ButtonAchatMoney>("ButtonAchatMoney", shop[1]);
		Button<ButtonAchatCat>("ButtonAchatCat", shop[1]);
		Back(shop[0], "SCREEN_SHOP");
		// Item numbers 1, 2 and 3 pick jokers, tries and gold for the pack buttons of each page.
		hud.panelJokers = Packs("panelJokers", 1);
		hud.panelTry = Packs("panelTry", 2);
		hud.panelBuyMoney = Packs("panelBuyMoney", 3);
		var buyCats = Screen("panelAchatCat");
		hud.panelAchatCat = buyCats;
		var fillBuyCats = buyCats[1].AddComponent<RemplirPanelBuyCat>();
		fillBuyCats.containerCat = Obj("containerCat", buyCats[1]);
		// Sorted like the solo category list; here the filler keeps the scroll view itself, not
		// its GameObject.
		fillBuyCats.ScrollViewPannel = List("ScrollViewPannel", fillBuyCats.containerCat, true);
		fillBuyCats.containerErreurCat = Obj("containerErreurCat", buyCats[1]);
		Label("labelError", fillBuyCats.containerErreurCat, "Aucune catégorie à acheter");
		fillBuyCats.prefabsBandCat = Row<ButtonBuyCat>("prefabsBandCat", true).gameObject;
		Back(buyCats[0], "SCREEN_SHOP");

		// Options, profile, how to play and legal mentions.
		var options = Screen("panelOptions");
		hud.panelOptions = options;
		Button<ButtonAfficheProfil>("ButtonAfficheProfil", options[1]);
		Button<ButtonCommentJouer>("ButtonCommentJouer", options[1]);
		Button<ButtonAfficheCredits>("ButtonAfficheCredits", options[1]);
		Button<ButtonSons>("ButtonSons", options[1]);
		Back(options[0], "SCREEN_OPTIONS");
		var profile = Screen("panelProfil");
		hud.panelProfil = profile;
		var fillProfile = profile[1].AddComponent<RemplirProfil>();
		fillProfile.SoloScore = Label("SoloScore", profile[1]);
		fillProfile.ChallengeScore = Label("ChallengeScore", profile[1]);
		fillProfile.catProfilScriptSolo = Enumerable.Range(1, 5).Select(i => Add<RemplirProfilCatBand>("Solo" + i, profile[1])).ToArray();
		fillProfile.catProfilScriptChallenge = Enumerable.Range(1, 5).Select(i => Add<RemplirProfilCatBand>("Challenge" + i, profile[1])).ToArray();
		fillProfile.buttonNextSolo = ProfilePage(profile[1], "ButtonNextSolo", fillProfile, true, true);
		fillProfile.buttonPreviousSolo = ProfilePage(profile[1], "ButtonPreviousSolo", fillProfile, false, true);
		fillProfile.buttonNextChallenge = ProfilePage(profile[1], "ButtonNextChallenge", fillProfile, true, false);
		fillProfile.buttonPreviousChallenge = ProfilePage(profile[1], "ButtonPreviousChallenge", fillProfile, false, false);
		Back(profile[0], "SCREEN_OPTIONS");
		var howTo = Screen("PanelCommentJouer");
		hud.PanelCommentJouer = howTo;
		hud.titleCommentjouerCredit = Label("titleCommentjouerCredit", howTo[0]);
		// The label is a child of the back button that Back returns, so the HUD can change that
		// button's text.
		hud.LabelButonRetourCommentJouer = Label("Label", Back(howTo[0], null).gameObject);
		// Both the how-to-play and legal-mention views start active in the hidden body; which one
		// shows is left to the HUD scripts.
		hud.viewCommentjouer = Label("viewCommentjouer", howTo[1], "Choisissez une catégorie et répondez aux cinq questions le plus vite possible.").gameObject;
		hud.viewCredit = Label("viewCredit", howTo[1], "Mentions légales").gameObject;
		hud.scrollBarCommentJouer = Add<UIScrollBar>("scrollBarCommentJouer", howTo[1]);

		// Popups.
		hud.PopupSound = Obj("PopupSound", null, false);
		sound.checkboxFX = Add<UIToggle>("ToggleSon", hud.PopupSound);
		// Registered on the toggle's onChange list, the handler Game.Toggle's value flip is meant
		// to reach.
		sound.checkboxFX.onChange.Add(sound.MuteStartFx);
		Button<ButtonFermerPopupSound>("ButtonFermer", hud.PopupSound);

		hud.PopupAcceptDefi = Obj("PopupAcceptDefi", null, false);
		var accept = hud.PopupAcceptDefi.AddComponent<RemplirPopupDefiRecu>();
		accept.ButtonAccepter = Button<ButtonAcceptDefiRecu>("ButtonAccepter", hud.PopupAcceptDefi).gameObject;
		Button<ButtonFermerPopupDefiAccetpe>("ButtonFermer", hud.PopupAcceptDefi);

		hud.PopupLancerDefi = Obj("PopupLancerDefi", null, false);
		var launch = hud.PopupLancerDefi.AddComponent<RemplirPopupLancerDefi>();
		launch.scrollBarBet = Add<UISlider>("SliderBet", hud.PopupLancerDefi);
		// The slider's change handler goes to the popup's ChangeValueBet, as Game.Slide sets the
		// value.
		launch.scrollBarBet.onChange.Add(launch.ChangeValueBet);
		launch.ButtonAccepter = Button<ButtonLancerDefiAccepter>("ButtonAccepter", hud.PopupLancerDefi).gameObject;
		launch.ButtonAccepter.GetComponent<ButtonLancerDefiAccepter>().popupLancerDefi = launch;
		foreach (bool next in new[] { false, true }) {
			var arrow = Button<ButtonNextCat>(next ? "ButtonNextCat" : "ButtonPreviousCat", hud.PopupLancerDefi);
			arrow.isNextButton = next;
			arrow.popupScript = launch;
		}
		Button<ButtonFermerPopupLancerDefi>("ButtonFermer", hud.PopupLancerDefi);

		hud.PopupErreurDefi = Obj("PopupErreurDefi", null, false);
		var error = hud.PopupErreurDefi.AddComponent<RemplirPopupErreurDefi>();
		error.containerButtonDefiEnCour = Obj("containerButtonDefiEnCour", hud.PopupErreurDefi);
		// Every container has its own ButtonFermer; the containers' names keep the paths distinct,
		// so clicks can name ButtonFermer under the container they want.
		Button<ButtonFermerPopupErreur>("ButtonFermer", error.containerButtonDefiEnCour);
		error.containerButtonAcceptDefi = Obj("containerButtonAcceptDefi", hud.PopupErreurDefi);
		error.buttonAccept = Button<ButtonAcceptDefiPopupErreur>("ButtonAccepter", error.containerButtonAcceptDefi);
		Button<ButtonFermerPopupErreur>("ButtonFermer", error.containerButtonAcceptDefi);
		error.containerFacebookConnect = Obj("containerFacebookConnect", hud.PopupErreurDefi);
		Button<ButtonConnectThenRetrieveFriends>("ButtonConnectThenRetrieveFriends", error.containerFacebookConnect).fbController = fb;
		Button<ButtonFermerPopupErreur>("ButtonFermer", error.containerFacebookConnect);
		error.containerFacebookConnectCat = Obj("containerFacebookConnectCat", hud.PopupErreurDefi);
		Button<ButtonConnectCat>("ButtonConnectCat", error.containerFacebookConnectCat).fbController = fb;
		Button<ClosePopupErreurCat>("ButtonFermer", error.containerFacebookConnectCat);
		error.containerPasAssezDeParties = Obj("containerPasAssezDeParties", hud.PopupErreurDefi);
		Button<ButtonAchatTry>("ButtonAchatTry", error.containerPasAssezDeParties);
		Button<ClosePopupErreurCat>("ButtonFermer", error.containerPasAssezDeParties);

		hud.panelResultDefi = Obj("panelResultDefi", null, false);
		var duel = hud.panelResultDefi.AddComponent<RemplirPopupResultDefi>();
		duel.soundController = sound;
		duel.ContainerJoueurWinner = Add<RemplirContainerJoeurPopupResult>("ContainerJoueurWinner", hud.panelResultDefi).gameObject;
		// Only the winner container has winner set; the loser keeps the field's default.
		duel.ContainerJoueurWinner.GetComponent<RemplirContainerJoeurPopupResult>().winner = true;
		duel.ContainerJoueurLoser = Add<RemplirContainerJoeurPopupResult>("ContainerJoueurLoser", hud.panelResultDefi).gameObject;
		duel.ButtonRejouer = Button<ButtonRejouerResultPopup>("ButtonRejouerDefi", hud.panelResultDefi).gameObject;
		Button<ButtonFermerResultPopup>("ButtonFermer", hud.panelResultDefi);

		hud.PopupBuyController = Obj("PopupBuyController", null, false);
		var buy = hud.PopupBuyController.AddComponent<RemplirPopupBuyController>();
		buy.ContainerPermissionToBuy = Obj("ContainerPermissionToBuy", hud.PopupBuyController);
		buy.buttonConfirmBuy = Button<ButtonAcceptBuy>("ButtonAcceptBuy", buy.ContainerPermissionToBuy).gameObject;
		buy.buttonConfirmBuy.AddComponent<UIPlaySound>();
		Button<ButtonFermerPopuptBuy>("ButtonFermer", buy.ContainerPermissionToBuy);
		buy.containerErreurBuy = Obj("containerErreurBuy", hud.PopupBuyController);
		Button<ButtonFermerPopuptBuy>("ButtonFermer", buy.containerErreurBuy);

		// Runs after the HUD screens so it can put the profile into the main menu's body (menu[1])
		// and after templates exists; Fill comes last so it only touches fields that no explicit
		// wiring set.
		BuildGui(gui, categories, sound, menu[1]);
		Fill(before);
	}

	/// A HUD screen: [0] its top bar, [1] its body; both hidden until HUDController shows them.
	static GameObject[] Screen(string name)
	{
		// Both parts are hidden roots: the top bar is named with a Top suffix, the body with the
		// plain name, so PanelMenu gives PanelMenuTop and PanelMenu.
		return new[] { Obj(name + "Top", null, false), Obj(name, null, false) };
	}

	/// The back button (HUDController.RetourButton's routing), and the home button, on a top bar.
	static ButtonRetourAndroidScript Back(GameObject top, string flurryScreen)
	{
		// Every top bar built through Back holds a ButtonRetour and a ButtonBackToHome; only the
		// first is returned.
		var back = Button<ButtonRetourAndroidScript>("ButtonRetour", top);
		back.postFlurry = flurryScreen != null;
		back.Screen = flurryScreen ?? "";
		Button<ButtonBackToHome>("ButtonBackToHome", top);
		return back;
	}

	static void Counters(GameObject top, out UILabel gold, out UILabel jokers, out UILabel score, out UILabel tries)
	{
		gold = Label("LabelGold", top);
		jokers = Label("LabelBonus", top);
		score = Label("LabelScore", top);
		tries = Label("LabelTry", top);
	}

	/// A scrolled list: the rows' parent, laid out in child order by its grid, or by name when sorted.
	static UIScrollView List(string name, GameObject parent, bool sorted = false)
	{
		var view = Add<UIScrollView>(name, parent);
		// The grid sits on the scroll view's own object, so rows moved under the view are laid out
		// by it.
		view.gameObject.AddComponent<UIGrid>().sorted = sorted;
		return view;
	}

	/// A row template carrying its row component (its labels come from the generic pass).
	static T Row<T>(string name, bool clickable) where T : Component
	{
		var row = Obj(name, templates);
		// Non-clickable rows get no collider, so Show lists them without [click].
		if (clickable)
			row.AddComponent<BoxCollider>();
		// Every row gets UIDragScrollView, whether or not it is clickable.
		row.AddComponent<UIDragScrollView>();
		return row.AddComponent<T>();
	}

	static GameObject Tab(GameObject parent, string name, string text, bool general)
	{
		// The returned GameObject is the button itself; the sprite and label are its children.
		var tab = Button<ButtonClassementGeneral>(name, parent);
		tab.isButtonGeneral = general;
		Add<UISprite>("Sprite", tab.gameObject);
		Label("Label", tab.gameObject, text);
		return tab.gameObject;
	}

	/// A pack page of the shop (1 jokers, 2 tries, 3 gold): three pack buttons, Pack1 to Pack3.
	static GameObject[] Packs(string name, int item)
	{
		var screen = Screen(name);
		var fill = screen[1].AddComponent<RemplirPanelBuy>();
		fill.buttons = new GameObject[3];
		// Packs are numbered from 1 but stored from 0: pack 3 is named Pack3, has idPack 3 and
		// sits in buttons[2].
		for (int pack = 1; pack <= 3; pack++) {
			var button = Button<ButtonBuyPackItem>("Pack" + pack, screen[1]);
			button.idItem = item;
			button.idPack = pack;
			fill.buttons[pack - 1] = button.gameObject;
		}
		// Pack pages all report SCREEN_SHOP, as do the shop and category shop screens.
		Back(screen[0], "SCREEN_SHOP");
		return screen;
	}

	/// <summary>
	/// Same shape as the GUI profile's page buttons, but on RemplirProfil with its own button
	/// script and field names.
	/// </summary>
	static GameObject ProfilePage(GameObject parent, string name, RemplirProfil fill, bool next, bool solo)
	{
		var button = Button<ButtonNextPreviousProfil>(name, parent);
		button.isNextButton = next;
		button.isSoloProfile = solo;
		button.remplirProfilScript = fill;
		return button.gameObject;
	}
}
