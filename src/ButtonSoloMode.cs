/*
 * When clicked, calls ActivateChoixCategorie with false and a null second argument.
 */
using UnityEngine;

public class ButtonSoloMode : MonoBehaviour {

	public GUIController ControllerInterface;
	

	void OnClick()
	{
		ControllerInterface.ActivateChoixCategorie(false, null);
	}
}
