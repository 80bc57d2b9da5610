/*
 * Fills the popup for a challenge received from a friend. It shows the category name looked up by
 * the challenge's category id, the friend's name and picture, and the bet in coins, and it gives
 * the challenge to the Accept button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RemplirPopupDefiRecu : MonoBehaviour {

	public UILabel LabelNomCat;
	public UILabel LabelNomJoueur;
	public UILabel LabelMise;

	public UITexture picUserFriend;

	public GameObject ButtonAccepter;

	private UserManager UserMan;

	// The picture the popup shows for a friend without one.
	private Texture defaultPic;

	void Awake(){
		defaultPic = picUserFriend.mainTexture;
	}

	public void RemplirPopup( Challenge challenge){

		UserMan = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();

		// The challenge's category id must be present in UserCat, since the found entry's Name is
		// read directly.
		LabelNomCat.text = ( UserMan.UserCat.Find(delegate(ListCat o) { return o.Id == challenge.Id_Cat; })).Name;

		InfoFriendChallenge friendInfo = new InfoFriendChallenge( challenge.friendInfoFromChallenge(UserMan.UserMan ));
		LabelNomJoueur.text = friendInfo.Name ;

		if( friendInfo.LinkImage != string.Empty){
			StartCoroutine(FillPic(friendInfo.LinkImage));
		} else {
			// Resetting to the default keeps the last friend's picture from showing.
			picUserFriend.mainTexture = defaultPic;
		}

		LabelMise.text = challenge.Bid + " pièces";

		

		ButtonAccepter.GetComponent<ButtonAcceptDefiRecu>().setButton( challenge );
	}

	private IEnumerator FillPic(string url)
	{
		
		WWW www = new WWW(url);
		yield return www;
		picUserFriend.mainTexture = www.texture;
		
		
		
		picUserFriend.gameObject.transform.localScale = new Vector3( 1f , 1f , 0 );
		picUserFriend.gameObject.transform.localPosition = new Vector3( 0f, 0f , 0 );
	}
}
