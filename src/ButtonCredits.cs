/*
 * When clicked, calls AffichePanelCommentJouerCredit with false, while ButtonHowToPlay passes
 * true.
 */
using UnityEngine;

public class ButtonCredits : MonoBehaviour {

	public GUIController ControllerInterface;

	void OnClick()
	{
		ControllerInterface.AffichePanelCommentJouerCredit(false);
	}
}
