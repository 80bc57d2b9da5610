/*
 * Opens the challenge result popup, on click or on the Android back key, for the challenge copied
 * in by setButton. While enabled, it listens to HUD events that turn its collider off and back on.
 */
using UnityEngine;

public class ButtonPasserAuResultChallenge : MonoBehaviour {

	Challenge challenge;
	
	void OnEnable(){
		// Re-enabling the collider here means a button disabled while its collider was off comes
		// back clickable.
		gameObject.GetComponent<BoxCollider>().enabled = true;
		HUDController.instance.desactiveButtons+=DesactiveColliderButton;
		HUDController.instance.ReactiveButtons+=ReactiveColliderButton;
	}
	
	void OnDisable(){
		// Unsubscribing keeps HUD events from reaching a disabled button.
		HUDController.instance.desactiveButtons-=DesactiveColliderButton;
		HUDController.instance.ReactiveButtons-=ReactiveColliderButton;

	}
	
	void DesactiveColliderButton(){
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	
	void ReactiveColliderButton(){
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}

	void OnClick () {
		HUDController.instance.ActivatePopupResultDefi(challenge, false);
	}

	void Update () {
		// GetKeyDown is true only in the frame the back key goes down, so a held key fires once.
		if( Application.platform == RuntimePlatform.Android &&  Input.GetKeyDown( KeyCode.Escape ) ) {
			HUDController.instance.ActivatePopupResultDefi(challenge, false);
		}
	}

	public void setButton (Challenge _challenge) {
		challenge = new Challenge(_challenge);
	}
}
