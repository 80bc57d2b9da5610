// Plays the engine's part: scene 1's second screen set, driven by GUIController. Every GameObject
// field of GUIController is a hidden child of the "GUI" root (its methods show them), carrying the
// components its methods fetch; its row templates sit under the "Templates" holder. The player's
// profile on the main menu (ActivateProfileMenuGeneral) sits, hidden, on the menu the game starts
// on (HUDController's PanelMenu). The generic pass gives the rest (labels and their children).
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
		gui.rootResultDefi.AddComponent<ResultController>();
		gui.PanelResultPractice.AddComponent<ResultController>();
		gui.pannelProfile.AddComponent<RemplirPanelProfile>();
		var duel = gui.PopupResultDefi.AddComponent<RemplirPannelPopupResult>();
		duel.ButtonCloseResult = Button<ButtonCloseSeeResult>("ButtonCloseSeeResult", gui.PopupResultDefi).gameObject;
		var buy = gui.popupBuy.AddComponent<RemplirPopupBuy>();
		buy.ButtonOkPopup = Button<ButtonConfirmerAchat>("ButtonConfirmerAchat", gui.popupBuy).gameObject;
		buy.ButtonOkPopup.GetComponent<ButtonConfirmerAchat>().hudScript = gui;
		buy.ButtonAnnulerPopup = Button<ButtonRetourAchat>("ButtonRetourAchat", gui.popupBuy).gameObject;
	}
}
