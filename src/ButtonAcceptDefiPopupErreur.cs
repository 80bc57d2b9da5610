/*
 * Holds a copy of a Challenge and, on click, opens the HUD's accept-challenge popup for it.
 */
using UnityEngine;

public class ButtonAcceptDefiPopupErreur : MonoBehaviour {

	Challenge ActualChallenge; 


	public void SetButton(Challenge challenge)
	{
		ActualChallenge = new Challenge(challenge);
	}
	public void OnClick()
	{
		HUDController.instance.ActivatePopupAcceptDefi(ActualChallenge);
	}
}
