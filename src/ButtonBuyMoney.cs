/*
 * On click, passes its idPack to BuyController.BuyMoneyWithID. While the object is active,
 * HUDController events block and unblock the collider.
 */
using UnityEngine;

public class ButtonBuyMoney : MonoBehaviour {

	/// <summary>
	/// Pack number set in the Inspector and forwarded unchanged to the purchase call.
	/// </summary>
	public int idPack;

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

	void OnClick(){
		BuyController.instance.BuyMoneyWithID(idPack);
	}
}
