/*
 * Closes a challenge result view. initButton caches three controllers found by tag and stores the
 * outcome and a copy of the challenge. OnClick then settles the bid, marks the challenge viewed
 * and has the GUI ask for challenges again. initButton must run before any click.
 */
using UnityEngine;

public class ButtonCloseSeeResult : MonoBehaviour {

	Challenge actualChallenge;

	bool success;

	UserManager userManagerScript;
	private GUIController guiController;

	private ChallengeController challengeScript;

	public void initButton(bool _success, Challenge _actualChallenge)
	{

		if (userManagerScript == null)
		{
			userManagerScript = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
		}
		
		if (guiController == null)
		{
			guiController = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIController>();
		}

		if (challengeScript == null)
		{
			challengeScript = GameObject.FindGameObjectWithTag("ChallengeController").GetComponent<ChallengeController>();
		}

		actualChallenge = new Challenge(_actualChallenge);
		success = _success;
	}

	void OnClick()
	{
		userManagerScript.AppliqueBid(success, actualChallenge.Bid);

		actualChallenge.Status = "viewed";

		challengeScript.ViewChallenge(actualChallenge);
					
		guiController.AskForChallenge();
	}
}
