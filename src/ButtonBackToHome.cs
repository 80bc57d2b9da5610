/*
 * On click, asks HUDController to switch back to the menu scene.
 */
using UnityEngine;

public class ButtonBackToHome : MonoBehaviour {

	void OnClick() {		
		HUDController.instance.ActivateMenuScene();
	}
}
