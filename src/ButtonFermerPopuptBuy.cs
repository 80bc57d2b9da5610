/*
 * On click, closes the buy popup through the shared HUD controller.
 */
using UnityEngine;

public class ButtonFermerPopuptBuy : MonoBehaviour {

	void OnClick () {
		HUDController.instance.DesactivatePopupBuy();
	}
}
