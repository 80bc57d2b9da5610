/*
 * On click, closes the accept-challenge popup through HUDController.
 */
using UnityEngine;

public class ButtonFermerPopupDefiAccetpe : MonoBehaviour {

	void OnClick() {
		HUDController.instance.DesactivePopupAcceptDefi();
	}

}
