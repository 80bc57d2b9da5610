/*
 * Pages the Facebook friends panel forward or back by passing the next flag to
 * RemplirFBPanelNextPrevious. While the object is enabled, HUD block events switch the collider,
 * and OnEnable does not reset it.
 */
using UnityEngine;

public class ButtonNextPreviousListFriends : MonoBehaviour {

	public RemplirPanelFacebookFriend panelFriendsScript;

	public bool next;
	void OnEnable(){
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
	

	void OnClick(){
		panelFriendsScript.RemplirFBPanelNextPrevious(next);
	}


}
