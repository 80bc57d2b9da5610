/*
 * Clicking sends the Inspector-set idPack to BuyController.BuyTryWithID. While the object is
 * enabled, HUDController's block and reactivate events switch the collider off and on.
 */
using UnityEngine;

public class ButtonBuyTry : MonoBehaviour {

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
		BuyController.instance.BuyTryWithID(idPack);
	}

}
