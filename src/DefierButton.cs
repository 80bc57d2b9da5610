/*
 * Holds one friend's challenge info, set by fillDefierButton. When clicked, it finds and caches
 * the controllers by tag and then creates a challenge against that friend. fillDefierButton must
 * run before any click.
 */
using UnityEngine;

public class DefierButton : MonoBehaviour {

	InfoFriendChallenge friend;

	ChallengeController challengeController;

	UserManager userManager;

	public void fillDefierButton(InfoFriendChallenge _friend)
	{
		friend = _friend;
	}

	void OnClick()
	{
		
		if (challengeController == null)
		{
			challengeController = GameObject.FindGameObjectWithTag("ChallengeController").GetComponent<ChallengeController>();
		}

		if (userManager == null)
		{
			userManager = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
		}

		challengeController.CreateChallenge(friend);
	}
}
