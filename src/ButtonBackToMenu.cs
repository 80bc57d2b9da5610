/*
 * Returns to the general menu through ControllerInterface when clicked, or, on Android only, when
 * the Escape key is pressed.
 */
using UnityEngine;

public class ButtonBackToMenu : MonoBehaviour {

	public GUIController ControllerInterface;
		
	void OnClick()
	{
		ControllerInterface.ActivateMenuGeneral();
	}

	void Update()
	{
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			ControllerInterface.ActivateMenuGeneral();
		}


	}
}
