/*
 * Rematch button in the result popup. SetButton stores the challenge to replay, and a click hands
 * it to Defier on the object tagged ChallengeController. While the object is active, the collider
 * follows the HUD events.
 */
using UnityEngine;

public class ButtonRejouerResultPopup : MonoBehaviour {

	private UserManager userScript;
	
	private Challenge ActualChallenge;

	void Start(){
		if(userScript==null){
			userScript=GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
		}
	}

	/// <summary>
	/// Must run before the first click, because until then ActualChallenge is null and that is what
	/// Defier receives.
	/// </summary>
	public void SetButton(Challenge challenge){
		ActualChallenge=new Challenge(challenge);
	}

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
		// The controller is looked up by tag on every click rather than cached.
		GameObject.FindGameObjectWithTag("ChallengeController").GetComponent<ChallengeController>().Defier(ActualChallenge);
	}

}
