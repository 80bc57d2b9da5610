// Plays the engine's part: scene 1's second screen set, driven by GUIController. Every GameObject
// field of GUIController is a hidden child of the "GUI" root (its methods show them), carrying the
// components its methods fetch, with lists, labels and buttons nested in the screen they belong to;
// its band templates sit under the "Templates" holder. A player reaches this set when the server
// fails to create a challenge (ChallengeController shows its challenge screen, whose
// ButtonBackToMenu opens its menu). The player's profile on the main menu
// (ActivateProfileMenuGeneral) sits, hidden, on the menu the game starts on (HUDController's
// PanelMenu). The generic pass gives the rest.
using System.Linq;
using System.Reflection;
using UnityEngine;

static partial class Scenes
{
	static void BuildGui(GUIController gui, CategoriesController categories, SoundController sound, GameObject menu)
	{
		gui.catController = categories;
		gui.soundControllerScript = sound;
		var root = Obj("GUI");
		foreach (var f in typeof(GUIController).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.FieldType == typeof(GameObject))
				f.SetValue(gui, f.Name.StartsWith("Prefab") || f.Name.StartsWith("prefab") ? Obj(f.Name, templates) : Obj(f.Name, root, false));

		gui.PlayerProfileMenuGeneral.transform.parent = menu.transform;
		gui.playerNameMenuGeneral = Label("playerNameMenuGeneral", gui.PlayerProfileMenuGeneral);
		gui.playerGoldMenuGeneral = Label("playerGoldMenuGeneral", gui.PlayerProfileMenuGeneral);
		gui.playerScoreMenuGeneral = Label("playerScoreMenuGeneral", gui.PlayerProfileMenuGeneral);
		gui.PicHolderMenuGeneral.transform.parent = gui.PlayerProfileMenuGeneral.transform;
		gui.PicHolderMenuGeneral.SetActive(true);

		foreach (var row in new[] { gui.PrefabCategorie, gui.PrefabChallenge, gui.PrefabFriendsBand, gui.prefabCatBuy }) {
			row.AddComponent<BoxCollider>();
			row.AddComponent<UIDragCamera>();
		}
		gui.PrefabCategorie.AddComponent<FillCat>();
		gui.PrefabChallenge.AddComponent<FillChallengeBand>().ButtonAccept = Button<ButtonChallenge>("ButtonChallenge", gui.PrefabChallenge).gameObject;
		gui.PrefabFriendsBand.AddComponent<FriendsBandFacebook>().ButtonDefier = Button<DefierButton>("ButtonDefier", gui.PrefabFriendsBand);
		gui.prefabCatBuy.AddComponent<FillCatBuy>();
		foreach (var list in new[] { gui.PannelCategorie, gui.PannelChallenge, gui.pannelListFriends, gui.panelCatBuy })
			list.AddComponent<UIGrid>();
		foreach (var camera in new[] { gui.ScondaryCameraChoixCategorie, gui.ScondaryCameraChoixCategorieBuy, gui.ScondaryCameraDefiMulti, gui.secondaryCameraFriends })
			camera.AddComponent<UIDraggableCamera>();

		var bet = gui.pannelBid.AddComponent<RemplirPannelPopupBet>();
		bet.sliderBet = Add<UISlider>("SliderBet", gui.pannelBid);
		bet.sliderBet.onChange.Add(() => bet.ChangeValueBet(bet.sliderBet.value));
		bet.SubmitButton = Button<ButtonBet>("ButtonBet", gui.pannelBid).gameObject;
		foreach (var panel in new[] { gui.rootResultDefi, gui.PanelResultPractice })
			panel.AddComponent<ResultController>().ArticleLink = Enumerable.Range(1, 5).Select(i => Button<ButtonArticles>("ButtonArticle" + i, panel).gameObject).ToArray();
		var profile = gui.pannelProfile.AddComponent<RemplirPanelProfile>();
		GameObject Page(bool next, bool solo)
		{
			var page = Button<ButtonProfileNextPrevious>((next ? "ButtonNext" : "ButtonPrevious") + (solo ? "Solo" : "Challenge"), gui.pannelProfile);
			page.isNextButton = next;
			page.isSoloButton = solo;
			page.profileScript = profile;
			return page.gameObject;
		}
		profile.buttonNextSolo = Page(true, true);
		profile.buttonPreviousSolo = Page(false, true);
		profile.buttonNextChallenge = Page(true, false);
		profile.buttonPreviousChallenge = Page(false, false);
		var duel = gui.PopupResultDefi.AddComponent<RemplirPannelPopupResult>();
		duel.ButtonCloseResult = Button<ButtonCloseSeeResult>("ButtonCloseSeeResult", gui.PopupResultDefi).gameObject;
		var buy = gui.popupBuy.AddComponent<RemplirPopupBuy>();
		buy.ButtonOkPopup = Button<ButtonConfirmerAchat>("ButtonConfirmerAchat", gui.popupBuy).gameObject;
		buy.ButtonOkPopup.GetComponent<ButtonConfirmerAchat>().hudScript = gui;
		buy.ButtonAnnulerPopup = Button<ButtonRetourAchat>("ButtonRetourAchat", gui.popupBuy).gameObject;

		// The screens as the editor scene nests them: lists and "none" sprites inside their screen,
		// the category shop's parts under its root, each screen's counters in its top bar.
		void Nest(GameObject parent, bool active, params GameObject[] children)
		{
			foreach (var child in children) {
				child.transform.parent = parent.transform;
				child.SetActive(active);
			}
		}
		Nest(gui.rootChoixCategorie, true, gui.PannelCategorie);
		Nest(gui.rootDefiMulti, true, gui.PannelChallenge);
		Nest(gui.rootDefiMulti, false, gui.SpriteAucunChallenge);
		Nest(gui.RootFriends, false, gui.pannelListFriends);
		gui.RootPanelCatBuy.SetActive(true);
		Nest(gui.RootPanelCatBuy, false, gui.panelCatBuy, gui.TopCatBuy, gui.FooterCatBuy, gui.ScondaryCameraChoixCategorieBuy);
		Nest(gui.panelCatBuy, false, gui.SpriteAucuneCat);
		Nest(gui.pannelCommentjouerCredits, false, gui.PanelCommentJouer, gui.PanelCredit);
		Label("Label", gui.SpriteAucunChallenge, "Aucun Challenge");
		Label("Label", gui.SpriteAucuneCat, "Aucune catégorie à acheter");
		Label("Label", gui.PanelCommentJouer, "Choisissez une catégorie et répondez aux cinq questions le plus vite possible.");
		Label("Label", gui.PanelCredit, "Mentions légales");
		Label("Label", gui.rootAccesClassement, "Classement");
		Label("Label", gui.PopupSound, "Sons");
		gui.LabelTitleCommentjouerCredits = Label("LabelTitleCommentjouerCredits", gui.pannelCommentjouerCredits);
		gui.LabelGoldTry = Label("LabelGoldTry", gui.topPannelTry);
		gui.LabelGoldBoutique = Label("LabelGoldBoutique", gui.topPannelBoutique);
		gui.LabelGoldBonus = Label("LabelGoldBonus", gui.topPannelBonus);
		gui.LabelGoldGold = Label("LabelGoldGold", gui.topPannelGold);
		gui.LabelGoldBuyCat = Label("LabelGoldBuyCat", gui.TopCatBuy);
		Counters(gui.rootChoixCategorie, out gui.LabelGoldCat, out gui.LabelBonusCat, out gui.LabelScoreCat, out gui.LabelTryCat);
		Counters(gui.rootDefiMulti, out gui.LabelGoldChallenge, out gui.LabelBonusChallenge, out gui.LabelScoreChallenge, out gui.LabelTryChallenge);

		// Buttons: the menu's, the shop's packs (gold packs are not offered: ButtonConfirmerAchat
		// gives their gold with no payment), each screen's way back.
		Button<ButtonRetourChoixMode>("ButtonRetourChoixMode", gui.rootMenuGeneral);
		Button<ButtonShop>("ButtonShop", gui.rootMenuGeneral);
		Button<ButtonProfile>("ButtonProfile", gui.rootMenuGeneral);
		Button<ButtonHowToPlay>("ButtonHowToPlay", gui.rootMenuGeneral);
		Button<ButtonCredits>("ButtonCredits", gui.rootMenuGeneral);
		Button<ButtonSon>("ButtonSon", gui.rootMenuGeneral);
		Button<ButtonClassement>("ButtonClassement", gui.rootMenuGeneral);
		Button<ButtonSoloMode>("ButtonSoloMode", gui.rootChoixMode);
		Button<ButtonRetourChoixMode>("ButtonRetourChoixMode", gui.footerChoixCategorie);
		Button<ButtonCategorieAchat>("ButtonCategorieAchat", gui.pannelBoutique);
		foreach (var (screen, type) in new[] { (gui.pannelBonus, typePack.Bonus), (gui.pannelTry, typePack.Try) })
			for (int pack = 0; pack < 3; pack++)
				foreach (var parent in new[] { screen, gui.pannelBoutique }) {
					var button = Button<ButtonBuyPack>("Pack" + type + new[] { 10, 25, 50 }[pack], parent);
					button.type = type;
					button.idPack = pack;
				}
		foreach (var footer in new[] { gui.footerChoixMode, gui.footerDefiMulti, gui.FooterFriends, gui.footerOption, gui.footerAccesClassement,
			gui.footerPannelTry, gui.footerPannelProfile, gui.footerPannelBoutique, gui.footerPannelBonus, gui.footerPannelGold, gui.FooterCatBuy,
			gui.PopupSound, gui.rootResultDefi, gui.PanelResultPractice })
			Button<ButtonBackToMenu>("ButtonBackToMenu", footer);
		foreach (var footer in new[] { gui.footerPannelTry, gui.footerPannelBonus, gui.footerPannelGold, gui.FooterCatBuy })
			Button<ButtonShop>("ButtonShop", footer);
	}
}
