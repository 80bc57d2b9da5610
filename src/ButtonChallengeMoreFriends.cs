/*
 * On click, fetches the Facebook friend list through the assigned FacebookController if the user
 * is logged in, and otherwise shows the HUD's Facebook friends error popup. The collider follows
 * the HUD block events.
 */
using UnityEngine;

public class ButtonChallengeMoreFriends : MonoBehaviour {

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
		
	void OnClick() {
		
		
		// Login is checked on each click, so a later login takes effect without re-enabling the
		// button.
		if (fbController.isLogged) {
			
			fbController.RetrieveFacebookFriendList();
			
		}else{
			
			HUDController.instance.ActivatePopupErreurFacebookFriends();
			
		}
	}
	
	
	public FacebookController fbController;
	
}
