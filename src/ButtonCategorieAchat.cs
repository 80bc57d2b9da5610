/*
 * When clicked, finds the GUIController by tag once, caches it, and opens the category purchase
 * screen.
 */
using UnityEngine;

public class ButtonCategorieAchat : MonoBehaviour {

	GUIController scriptHud;

	void OnClick()
	{
		if (scriptHud == null)
		{
			scriptHud = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIController>();
		}

		scriptHud.ActivateChoixCategorieBuy();	
	}
}
