/*
 * When clicked, calls ActivateAccesClassement on the GUIController assigned in the inspector.
 */
using UnityEngine;

public class ButtonClassement : MonoBehaviour {

	public GUIController GUIScript;

	void OnClick()
	{
		GUIScript.ActivateAccesClassement();
	}
}
