/*
 * Gives every button in buttons the same new list copied from BuyController.instance.listItem,
 * through ButtonBuyPackItem.SetButton.
 */
using UnityEngine;
using System.Collections.Generic;

public class RemplirPanelBuy : MonoBehaviour {
	
	public GameObject[] buttons;

	public void RemplirPanel()
	{
		List<ItemBuyPrice> tempList = new List<ItemBuyPrice>();
	
		tempList = new List<ItemBuyPrice>(BuyController.instance.listItem);
		
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].GetComponent<ButtonBuyPackItem>().SetButton(tempList);
		}
		
	
	}
}
