/*
 * One buyable category entry. setButton fills the name and price labels, stores the pack id,
 * renames the object and picks a colour style. A click asks BuyController for permission to buy
 * with that pack id. The collider follows the HUD's desactiveButtons and ReactiveButtons events
 * while the object is active.
 */
using UnityEngine;

public class ButtonBuyCat : MonoBehaviour {
	public UILabel labelName;
	public UILabel labelPrice;
	public UISprite spriteBG;
	public int idPack;
	
	void OnEnable()
	{
		HUDController.instance.desactiveButtons += DesactiveColliderButton;
		HUDController.instance.ReactiveButtons += ReactiveColliderButton;
	}
	void OnDisable()
	{
		HUDController.instance.desactiveButtons -= DesactiveColliderButton;
		HUDController.instance.ReactiveButtons -= ReactiveColliderButton;
	}
	
	private void DesactiveColliderButton()
	{
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	private void ReactiveColliderButton()
	{
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	
	
	void OnClick()
	{
		BuyController.instance.PermissionBuyItem(4,idPack);
	}
	
	public void setButton(string nameCat, int id, int price, int positionColor,int index)
	{
		labelName.text = nameCat;
		labelPrice.text = price.ToString();
		idPack = id;
		// RemplirPanelBuyCat renames the object again right after calling this.
		name ="CatToBuy"+ index;
		
		ChangeColor(positionColor);
		
	
	}
	
	void ChangeColor(int positionColor)
	{
		// There are four styles, one for each value from 0 to 3; any other value leaves the effect
		// colour and sprite unchanged. RemplirPanelBuyCat passes i%4, so the sixth entry (i=5)
		// gets style 1.
		switch(positionColor)
		{
				case 0:
					labelName.effectColor =new Color(0.38f,0.38f,0.38f);
					spriteBG.spriteName = "Forme-18-copie-3";
					break;
				case 1:
					labelName.effectColor = new Color(0.94f,0.37f,0.023f);
					spriteBG.spriteName = "Forme-18-copie-31";
					break;
				case 2:
					labelName.effectColor = new Color(0.72f,0.039f,0.082f);
					spriteBG.spriteName = "Forme-18-copie-32";
					break;
				case 3:
					labelName.effectColor = new Color(0f,0.309f,0.478f);
					spriteBG.spriteName = "ButtonCatAchatBleu";
					break;
		}
	}
	
	
	
	
}
