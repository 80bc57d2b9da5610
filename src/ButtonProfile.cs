/*
 * When clicked, opens the profile screen through the GUIController assigned in the inspector.
 */
using UnityEngine;

public class ButtonProfile : MonoBehaviour {

	public GUIController hudScript;

	void OnClick()
	{
		hudScript.ActivateProfileScreen();
	}
}
