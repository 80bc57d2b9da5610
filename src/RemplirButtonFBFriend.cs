/*
 * Drives one Facebook friend in the challenge list. RemplirButton copies the friend info, finds
 * the ChallengeController and starts the picture download. A click logs the challenge and asks the
 * controller to create one with that friend. While enabled, the button follows the HUDController
 * events that disable and re-enable its collider.
 */
using UnityEngine;
using System.Collections;

public class RemplirButtonFBFriend : MonoBehaviour {
	
	private ChallengeController challengeScript;
	public UILabel labelName;
	
	
	private InfoFriendChallenge infoFriend;
	public UITexture texturePicUser;
	
	private UserManager userMan;
	
	
	
	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps inactive buttons out of the HUD
	/// events.
	/// </summary>
	void OnEnable(){
		HUDController.instance.desactiveButtons += DesactiveColliderButton;
		HUDController.instance.ReactiveButtons += ReactiveColliderButton;
	}
	
	void OnDisable(){
		HUDController.instance.desactiveButtons -= DesactiveColliderButton;
		HUDController.instance.ReactiveButtons -= ReactiveColliderButton;

	}
	
	public void RemplirButton( InfoFriendChallenge _infoFriend ){

		challengeScript = GameObject.FindGameObjectWithTag("ChallengeController").GetComponent<ChallengeController>();

		infoFriend = new InfoFriendChallenge(_infoFriend);
		labelName.text = infoFriend.Name;
		
		if( infoFriend.LinkImage != string.Empty){
			StartCoroutine(FillPic(infoFriend.LinkImage));
		}
	}

	void DesactiveColliderButton(){
		//desativate collider
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	
	void ReactiveColliderButton(){
		//enable collider
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}
	
	
	
	private IEnumerator FillPic(string url)
	{

		WWW www = new WWW(url);
		
		yield return www;
		
		texturePicUser.mainTexture = www.texture;
		
		texturePicUser.gameObject.transform.localScale = new Vector3( 1f , 1f , 0 );
		texturePicUser.gameObject.transform.localPosition = new Vector3( 0f, 0f , 0 );

	}
	
	/// <summary>
	/// RemplirButton must have run first, since it is where challengeScript and infoFriend are set.
	/// </summary>
	void OnClick(){
		//logFlurry challenge friend

		FlurryController.instance.Log_Challenged_Friend();
		challengeScript.CreateChallenge(infoFriend);
	}
}
