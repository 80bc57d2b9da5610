/*
 * A button that opens the how-to-play panel and logs the press; its collider follows the HUD's
 * global deactivate and reactivate events while the button is enabled.
 */
using UnityEngine;

public class ButtonCommentJouer : MonoBehaviour
{
	#region Initialisation

	void OnEnable ()
	{
		// Turned on at every enable, so the button is clickable again even if a HUD event switched
		// it off before it was hidden.
		gameObject.GetComponent<BoxCollider> ().enabled = true;
		HUDController.instance.desactiveButtons += DesactiveColliderButton;
		HUDController.instance.ReactiveButtons += ReactiveColliderButton;

	}

	void OnDisable ()
	{
		HUDController.instance.desactiveButtons -= DesactiveColliderButton;
		HUDController.instance.ReactiveButtons -= ReactiveColliderButton;

	}

	#endregion

	void DesactiveColliderButton ()
	{

		gameObject.GetComponent<BoxCollider> ().enabled = false;
	}
	
	void ReactiveColliderButton ()
	{
	
		gameObject.GetComponent<BoxCollider> ().enabled = true;
	}

	void OnClick ()
	{
		// Logs the press with the options screen and button labels before the panel opens.
		FlurryController.instance.Log_Button_Press ("SCREEN_OPTIONS", "HOW TO PLAY");
		HUDController.instance.ActivatePanelCommentJouer (true);

	}
}
