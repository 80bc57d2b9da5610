/*
 * Logs a "PROFILE" press on the options screen and opens the profile panel. The HUD's block events
 * turn its collider off and on, and OnEnable does not reset it, so the collider stays in whichever
 * state was last set.
 */
using UnityEngine;

public class ButtonAfficheProfil : MonoBehaviour {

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
		FlurryController.instance.Log_Button_Press("SCREEN_OPTIONS","PROFILE");
		HUDController.instance.ActivatePanelProfil();
	}
}
