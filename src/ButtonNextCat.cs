/*
 * Moves the linked popup to the next or previous category, as chosen by isNextButton.
 */
using UnityEngine;

public class ButtonNextCat : MonoBehaviour {

	public bool isNextButton;

	public RemplirPopupLancerDefi popupScript;

	void OnClick() {
		if(isNextButton){
			popupScript.nextCat();
		}else{
			popupScript.previousCat();
		}

	}
}
