/*
 * Sets up a challenge button from a Challenge's status and from whether the current user is its
 * challenger, then routes clicks by the state this produces. FillButtonChallenge copies the
 * challenge, picks a sprite, turns the collider on or off and records idState. OnClick then does
 * nothing, opens the question screen, creates a challenge or shows the result popup.
 */
using UnityEngine;

public class ButtonChallenge : MonoBehaviour {

	Challenge challenge;

	public UISprite backgroundButton;

	public int idCat;
	public int idQuizz;

	public ChallengeController challengeController;
	
	UserManager userScript;

	/// <summary>
	/// The states are 1 for pending with the user as challenger, 2 for pending with the user not
	/// challenger, 3 for done with the user not challenger and 4 for done with the user as
	/// challenger. State 0 means the button is unfilled, and OnClick does nothing.
	/// </summary>
	int idState = 0;

	void Start()
	{
		GUIController = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIController>();
	}

	private GUIController GUIController;

	void OnClick()
	{
		switch (idState)
		{
			case 1 :
				// Ne rien faire!!!
				break;
			case 2 :
			GUIController.ActivateEcranQuestion(challenge.Id_Cat, true, challenge);
				break;
			case 3 :
				challengeController.CreateChallenge(challenge);
			break;
			case 4 :
			GUIController.AffichePopupResultDefi(challenge);
				break;
		}

	}

	/// <summary>
	/// Returns true in three of the four status cases. It returns false for a done challenge where
	/// the user is not the challenger. It also returns false for any other status string, which
	/// leaves the sprite, collider and idState unchanged.
	/// </summary>
	public bool FillButtonChallenge(Challenge _challenge)
	{
		bool validChallenge = false;

		if (userScript == null)
		{
			userScript = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
		}

		challenge = new Challenge(_challenge);

		switch (challenge.Status)
		{
			case "pending":
				if (challenge.isUserChallenger(userScript.UserMan.retrievePlatformID(challenge.Plateform)))
				{
					backgroundButton.spriteName = "En-cours-button";
					collider.enabled = false;
					idState = 1;
					validChallenge = true;
				}
				else
				{
					backgroundButton.spriteName = "Accepter-button";
					collider.enabled = true;
					idState = 2;
					idCat = challenge.Id_Cat;
					idQuizz = challenge.Id_Quiz;
					validChallenge = true;
				}
		break;
			case "done":
				if (challenge.isUserChallenger(userScript.UserMan.retrievePlatformID(challenge.Plateform)))
				{
					backgroundButton.spriteName = "btn_resultat";
					idState = 4;
					collider.enabled = true;
					validChallenge = true;
				}
				else
				{
					backgroundButton.spriteName = "defier-button";
					idState = 3;
					collider.enabled = true;
				}
		break;
			
		}

		return validChallenge;
	}
}
