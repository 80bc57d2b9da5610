/*
 * Requests the leaderboard with true from the LeaderBoardController found by tag. The collider is
 * reset to enabled on activation and then follows the HUD block events.
 */
using UnityEngine;

public class ButtonClassment : MonoBehaviour {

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
		// The tagged object is looked up on each click rather than cached, so it only has to exist
		// when the button is pressed.
		GameObject.FindGameObjectWithTag("LeaderBoardController").GetComponent<LeaderBoardController>().RequestLeaderboard(true);
	}
}
