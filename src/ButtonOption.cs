/*
 * When clicked, opens the options panel through the HUDController singleton instance.
 */
using UnityEngine;

public class ButtonOption : MonoBehaviour {

	void OnClick()
	{
		HUDController.instance.ActivatePanelOptions();
	}
}
