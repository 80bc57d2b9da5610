/*
 * Profile paging button. isNextButton picks NextPage or PreviousPage on the linked RemplirProfil,
 * and isSoloProfile is forwarded unchanged to whichever one is called. The collider starts enabled
 * on each activation and then follows the HUD events.
 */
using UnityEngine;

public class ButtonNextPreviousProfil : MonoBehaviour {

	public bool isNextButton;

	public bool isSoloProfile;

	public RemplirProfil remplirProfilScript;

	void OnEnable(){
		this.gameObject.GetComponent<BoxCollider>().enabled=true;
		HUDController.instance.desactiveButtons +=DesactiveColliderButton;
		HUDController.instance.ReactiveButtons +=ReactiveColliderButton;
	}
	
	void OnDisable(){
		HUDController.instance.desactiveButtons -=DesactiveColliderButton;
		HUDController.instance.ReactiveButtons -=ReactiveColliderButton;
	}
	
	void DesactiveColliderButton(){
		this.gameObject.GetComponent<BoxCollider>().enabled=false;
	}
	
	void ReactiveColliderButton(){
		this.gameObject.GetComponent<BoxCollider>().enabled=true;
	}

	void OnClick() {
		if(isNextButton){
			remplirProfilScript.NextPage(isSoloProfile);
		}else{
			remplirProfilScript.PreviousPage(isSoloProfile);
		}

	}
}
