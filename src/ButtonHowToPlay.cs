/*
 * When clicked, calls AffichePanelCommentJouerCredit with true, while ButtonCredits passes false.
 */
using UnityEngine;

public class ButtonHowToPlay : MonoBehaviour {

	public GUIController ControllerInterface;

	void OnClick()
	{
		ControllerInterface.AffichePanelCommentJouerCredit(true);
	}
}
