/*
 * Returns to the mode choice screen when clicked, or, on Android only, when the Escape key is
 * pressed.
 */
using UnityEngine;

public class ButtonRetourChoixMode : MonoBehaviour {
	
	public GUIController ControllerInterface;
	
	void OnClick()
	{
		ControllerInterface.ActivateChoixMode();
	}
	
	void Update()
	{
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{
			ControllerInterface.ActivateChoixMode();
		}
	}
}
