/*
 * Pages the profile panel when clicked. isSoloButton chooses the solo or the challenge panels, and
 * isNextButton chooses forward or back, which gives four possible calls on RemplirPanelProfile.
 */
using UnityEngine;

public class ButtonProfileNextPrevious : MonoBehaviour {

	public bool isSoloButton;
	public bool isNextButton;

	public RemplirPanelProfile profileScript;

	void OnClick()
	{
		if (isSoloButton)
		{
			if (isNextButton)
			{
				profileScript.NextPanelSolo();
			}
			else
			{
				profileScript.PreviousPanelSolo();
			}
		}
		else
		{
			if (isNextButton)
			{
				profileScript.NextPanelChallenge();
			}
			else
			{
				profileScript.PreviousPanelChallenge();
			}
		}
	}
		}
