/*
 * On click, hides the launch-challenge popup through HUDController.
 */
using UnityEngine;

public class ButtonFermerPopupLancerDefi : MonoBehaviour {

	void OnClick() {
		HUDController.instance.DesactivePopupLancerDefi();
	}
}
