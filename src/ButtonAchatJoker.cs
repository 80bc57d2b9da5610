/*
 * Shop button that records a "BONUS" press and opens the jokers panel. It joins HUDController's
 * block and reactivate events on enable and leaves them on disable, so only active buttons have
 * their colliders toggled.
 */
using UnityEngine;

public class ButtonAchatJoker : MonoBehaviour {

	void OnEnable(){
		this.gameObject.GetComponent<BoxCollider>().enabled=true;
		HUDController.instance.desactiveButtons +=DesactiveColliderButton;
		HUDController.instance.ReactiveButtons +=ReactiveColliderButton;
	}
	
	/// <summary>
	/// Unsubscribing here stops the HUD events from calling into a disabled or destroyed button.
	/// </summary>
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

	void OnClick() {
		FlurryController.instance.Log_Button_Press("SCREEN_SHOP","BONUS");
		HUDController.instance.ActivatePanelJokers();
	}
}
