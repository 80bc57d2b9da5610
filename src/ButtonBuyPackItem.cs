/*
 * Shop entry for one item in one pack. SetButton fills the price and value labels from a price
 * list, and a click asks BuyController for permission to buy that item and pack pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonBuyPackItem : MonoBehaviour {

	public int idPack;
	public int idItem;

	public UILabel priceLabel;
	public UILabel valueLabel;
	
	void OnEnable(){
		HUDController.instance.desactiveButtons +=DesactiveColliderButton;
		HUDController.instance.ReactiveButtons +=ReactiveColliderButton;
	}

	void OnDisable(){
		HUDController.instance.desactiveButtons -=DesactiveColliderButton;
		HUDController.instance.ReactiveButtons -=ReactiveColliderButton;
	}
	
	void DesactiveColliderButton(){
		this.gameObject.GetComponent<BoxCollider>().enabled=false;
	}
	
	void ReactiveColliderButton(){
		this.gameObject.GetComponent<BoxCollider>().enabled=true;
	}

	public void SetButton(List<ItemBuyPrice> listItem){
		// Items below 3 show the list price rounded down, so a Price of 4.99 becomes "4". Other
		// items show the store's localized price for the product id built by appending idPack to a
		// fixed prefix.
		if(idItem<3){
			priceLabel.text=""+Mathf.FloorToInt(listItem.Find(o=>o.IdItem==idItem && o.IdPack==idPack).Price);
		}else{
			priceLabel.text=Unibiller.GetPurchasableItemById("com.melvifen.planet.00"+idPack).localizedPriceString;
		}
		// The list needs an entry matching both idItem and idPack.
		valueLabel.text=""+listItem.Find(o=>o.IdItem==idItem && o.IdPack==idPack).ValuePack;
	}

	void OnClick(){
		BuyController.instance.PermissionBuyItem(idItem,idPack);
	}

}
