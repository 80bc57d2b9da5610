/*
 * Button that logs a press under one of two screen/label pairs, chosen by isButtonPlusDeCat, and
 * then opens the category purchase panel. While the object is active, its collider follows the
 * HUD's global block and reactivate events.
 */
using UnityEngine;

public class ButtonAchatCat : MonoBehaviour {

	public bool isButtonPlusDeCat;

	/// <summary>
	/// The collider is forced on here, so a button re-enabled while the HUD had buttons blocked
	/// still starts out clickable.
	/// </summary>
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
		if(isButtonPlusDeCat){
			FlurryController.instance.Log_Button_Press("SCREEN_SHOP","TRY");
		}else{
			FlurryController.instance.Log_Button_Press("SCREEN_SOLO","MORE CATEGORIES");
		}
		HUDController.instance.ActivatepanelAchatCat(false,isButtonPlusDeCat);
	}
}
