/*
 * Closes the challenge error popup on click, then triggers the HUD return.
 */
using UnityEngine;

public class ClosePopupErreurCat : MonoBehaviour {

	void OnClick () {
		HUDController.instance.DesactivePopupErreurDefi();
		HUDController.instance.RetourButton();
	}
}
