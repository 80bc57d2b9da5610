/*
 * Options-screen button that logs a "CREDITS" press and opens the how-to-play panel with false.
 * OnEnable leaves the collider's current state alone, so a block set before the object was
 * disabled lasts until ReactiveButtons fires.
 */
using UnityEngine;

public class ButtonAfficheCredits : MonoBehaviour {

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

	void OnClick() {
		FlurryController.instance.Log_Button_Press("SCREEN_OPTIONS","CREDITS");
		HUDController.instance.ActivatePanelCommentJouer(false);
	}
}
