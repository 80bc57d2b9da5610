/*
 * Solo-mode button that logs a "SOLO" press. It then opens the category list if the user has tries
 * left, or the no-tries error popup if not. Collider handling follows the HUD events.
 */
using UnityEngine;

public class ButtonLancerSoloMode : MonoBehaviour {

	void OnEnable(){
		this.gameObject.GetComponent<BoxCollider>().enabled=true;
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
		FlurryController.instance.Log_Button_Press("SCREEN_PLAY","SOLO");
		// The Try count is read on each click through the tagged UserManager. A count of 0 or
		// below shows the error popup.
		if(GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>().UserMan.Try>0){
			HUDController.instance.ActivatePanelListCat();
		}else{
			HUDController.instance.ActivatePopupErreurNbrTry();
		}
	}
}
