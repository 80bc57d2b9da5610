/*
 * On click, hides the challenge result popup through HUDController.
 */
using UnityEngine;

public class ButtonFermerResultPopup : MonoBehaviour {

	void OnClick() {
		HUDController.instance.DesactivePopupResultDefi();
	}
}
