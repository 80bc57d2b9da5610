/*
 * When clicked, shows the sound manager popup through the GUIController assigned in the inspector.
 */
using UnityEngine;

public class ButtonSon : MonoBehaviour {

	public GUIController ControllerInterface;


	void OnClick()
	{
		ControllerInterface.AffichePopupSoundManager();

	}
}
