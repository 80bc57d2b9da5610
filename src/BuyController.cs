/*
 * Handles shop purchases. Pack prices are loaded from the config JSON in persistent data, the
 * user's gold is checked before a confirmation popup shows, and on confirmation the purchase goes
 * to UserManager by item type. Types are 1 jokers, 2 tries, 3 money packs and 4 categories, and
 * for categories the pack id is a category id. PermissionBuyItem is the first step and BuyItem the
 * second; category purchases also need CategoriesController to have filled ListCatNotOwned.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using SimpleJSON;

public class BuyController : MonoBehaviour
{
	public Configuration configPrice;
	private UserManager userMan;
	private CategoriesController catController;
	
	public List<ItemBuyPrice> listItem;
	
	/// <summary>
	/// Set in Awake, so other scripts can reach it in their Start.
	/// </summary>
	public static BuyController instance;
	
	void Awake ()
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start ()
	{
		retrieveInfoConfig ();	
		userMan = GameObject.FindGameObjectWithTag ("UserManager").GetComponent<UserManager> ();
		catController = GameObject.FindGameObjectWithTag ("CategoriesController").GetComponent<CategoriesController> ();
		
	}
	
	/// <summary>
	/// Reads the same file as CategoriesController; listItem is a new list built from the
	/// configuration's items, so adding to or removing from one does not change the other.
	/// </summary>
	public void retrieveInfoConfig ()
	{

		string playerJsonString = string.Empty;
		playerJsonString = File.ReadAllText (Application.persistentDataPath + "/bdq.txt");

		JSONNode dataJson = JSON.Parse (playerJsonString);
		configPrice = new Configuration (dataJson ["data"]);
		listItem = new List<ItemBuyPrice> (configPrice.retrieveListItem ());

	}
	
	public void PermissionBuyItem (int idItem, int idPack)
	{

		// Types below 3 cost gold: the pack's Price is compared with the user's Gold, and an equal
		// amount is enough.
		if (idItem < 3) {
			
			string name = string.Empty;
			// Builds the French label for the popup; for example, ValuePack 10 and NameItem
			// "joker" give " le pack  de 10 jokers". When no pack matches the pair, Find returns
			// null and the member access throws.
			name += " le pack  de " + listItem.Find (o => (o.IdItem == idItem && o.IdPack == idPack)).ValuePack.ToString () + " " + configPrice.ListConfig.Find (o => (o.IdItem == idItem)).NameItem + "s";

			if (listItem.Find (o => (o.IdItem == idItem && o.IdPack == idPack)).Price <= userMan.UserMan.Gold) {
				HUDController.instance.ActivatePopupPermissionBuy (idItem, idPack, name);
				
				// Only the analytics call differs here: type 2 logs a tries purchase and the other
				// gold-priced types log a bonus purchase, both with the pack size.
				if(idItem == 2)
				{
					FlurryController.instance.Log_Buy_Tries(listItem.Find (o => (o.IdItem == idItem && o.IdPack == idPack)).ValuePack);
				}
				else
				{
					FlurryController.instance.Log_buy_Bonus(listItem.Find (o => (o.IdItem == idItem && o.IdPack == idPack)).ValuePack);
				}
			
			} else {
			
				HUDController.instance.ActivatePopupErreurBuy (name, false, false);
			}
		} else if (idItem == 3) {
			
			// Money packs skip the gold check and go straight to the confirmation popup.
			string name = string.Empty;
			name += " le pack  de " + listItem.Find (o => (o.IdItem == idItem && o.IdPack == idPack)).ValuePack.ToString () + " " + configPrice.ListConfig.Find (o => (o.IdItem == idItem)).NameItem + "s";

			HUDController.instance.ActivatePopupPermissionBuy (idItem, idPack, name);
		} else {
			// Any other type counts as a category, looked up by id in ListCatNotOwned, so owned or
			// free categories are not found here.
			string name = string.Empty;
			name += " la catégorie :\" " + catController.ListCatNotOwned.Find (o => o.Id == idPack).Name + " \"";
			
			if (catController.ListCatNotOwned.Find (o => o.Id == idPack).Price <= userMan.UserMan.Gold) {
				HUDController.instance.ActivatePopupPermissionBuy (idItem, idPack, name);
			} else {
				HUDController.instance.ActivatePopupErreurBuy (name, false, false);
			}
			
		}
	}

	public void BuyItem (int idItem, int idPack)
	{

		switch (idItem) {
				
			case 1:
				BuyJokerWithID (idPack);
				
				break;
			case 2:
				BuyTryWithID (idPack);
				break;
			case 3:
				BuyMoneyWithID (idPack);
				break;
			case 4:
				BuyCatWithID (idPack);
				
				break;
			default:
				break;
		}

		// The popup closes for every type, including unknown ones that buy nothing.
		HUDController.instance.DesactivatePopupBuy ();
	}

	public void BuyJokerWithID (int id)
	{

		// Passes the pack size and its price floored to an int.
		userMan.AddJoker (listItem.Find (o => (o.IdItem == 1 && o.IdPack == id)).ValuePack, Mathf.FloorToInt (listItem.Find (o => (o.IdItem == 1 && o.IdPack == id)).Price));
		
	}
	
	public void BuyMoneyWithID (int id)
	{
		
		// Only the pack value is passed here; no price goes with it.
		userMan.AddGold (listItem.Find (o => (o.IdItem == 3 && o.IdPack == id)).ValuePack);
		
	}
	
	public void BuyMoneyWithValue (int value)
	{
		
		userMan.AddGold (value);
		// Shows the result popup with an empty name and both flags true.
		HUDController.instance.ActivatePopupErreurBuy (string.Empty, true, true);
	}
	
	public void BuyCatWithID (int id)
	{
		
		userMan.AddCat (id);
		HUDController.instance.ActivatepanelAchatCat (true, false);
	}
	
	public void BuyTryWithID (int id)
	{
	
		userMan.AddTry (listItem.Find (o => (o.IdItem == 2 && o.IdPack == id)).ValuePack, Mathf.FloorToInt (listItem.Find (o => (o.IdItem == 2 && o.IdPack == id)).Price));
	}
}
