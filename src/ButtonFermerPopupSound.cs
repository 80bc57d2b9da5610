/*
 * On click, closes the sound panel through HUDController's deactivation call.
 */
using UnityEngine;

public class ButtonFermerPopupSound : MonoBehaviour {

	void OnClick() {
		HUDController.instance.DesactivatePanelSound();
	}
}
