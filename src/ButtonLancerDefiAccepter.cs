/*
 * On click, tells the linked launch-challenge popup script to save its challenge.
 */
using UnityEngine;

public class ButtonLancerDefiAccepter : MonoBehaviour {

	public RemplirPopupLancerDefi popupLancerDefi;

	void OnClick(){
		popupLancerDefi.SaveChallenge();
	}
}
