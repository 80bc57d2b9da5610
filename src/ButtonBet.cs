/*
 * Holds a bid and a copy of a challenge. When clicked, it writes the bid into that copy and opens
 * the question screen for the challenge's category.
 */
using UnityEngine;

public class ButtonBet : MonoBehaviour {

	GUIController GUIScript = null;

	int bid;
	
	Challenge challenge;
	
	public ButtonBet () {
	}

	public void setBid(int val)
	{
		bid = val;
	}

	public void setButton(Challenge ActualChallenge)
	{
		challenge = new Challenge(ActualChallenge);
	}

	void OnClick()
	{
		// The GUIController is found by tag on the first click and then cached. setButton must
		// have run before any click, or challenge is null.
		if (GUIScript == null)
		{
			GUIScript = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIController>();
		}
		challenge.Bid = bid;
		GUIScript.ActivateEcranQuestion(challenge.Id_Cat, true, challenge);
	}
}
