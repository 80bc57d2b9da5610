/*
 * When clicked, asks the HUDController assigned in the inspector to activate the menu scene.
 */
using UnityEngine;

public class ButtonStart : MonoBehaviour {

	public HUDController HudScript;

	void OnClick()
	{
		HudScript.ActivateMenuScene();
	}
}
