/*
 * When clicked, calls ActivateBoutique on the GUIController assigned in the inspector.
 */
using UnityEngine;

public class ButtonShop : MonoBehaviour {

	public GUIController hudScript;

	void OnClick()
	{
		hudScript.ActivateBoutique();
	}
}
