/*
 * Back button used by the buy popup. initButton records the pack type that was shown. A click
 * returns to that type's screen, and any other type falls back to the general menu. The
 * GUIController is found by tag on the first click.
 */
using UnityEngine;

public class ButtonRetourAchat : MonoBehaviour {

	GUIController ControllerInterface;
	typePack typeButton;

	public void initButton(typePack type)
	{
		typeButton = type;
	}

	void OnClick()
	{
		if (ControllerInterface == null)
		{
			ControllerInterface = GameObject.FindGameObjectWithTag ("GUIController").GetComponent<GUIController> ();
		}

		switch(typeButton)
		{
			case typePack.Bonus :
				ControllerInterface.ActivateBonusScreen();
				break;
			case typePack.categorie :
				ControllerInterface.ActivateChoixCategorieBuy();
				break;
			case typePack.Try :
				ControllerInterface.ActivateTryScreen();
				break;
			case typePack.Gold :
				ControllerInterface.AfficheGoldScreen();
				break;
			default :
				ControllerInterface.ActivateMenuGeneral();
				break;
		}
	}
}
