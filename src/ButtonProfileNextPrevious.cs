using UnityEngine;

public class ButtonProfileNextPrevious : MonoBehaviour {

	public bool isSoloButton;
	public bool isNextButton;

	public RemplirPanelProfile profileScript;

	void onClick()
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
