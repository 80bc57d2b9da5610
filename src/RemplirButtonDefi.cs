/*
 * Fills one challenge row. The local user's id on the challenge's platform picks the friend's
 * name, score and picture out of the challenge, and the ButtonDefi gets the challenge itself. The
 * picture downloads in a coroutine.
 */
using UnityEngine;
using System.Collections;

public class RemplirButtonDefi : MonoBehaviour {

	public UILabel labelName;
	public UILabel LabelScore;
	public UITexture texturePicUser;

	public ButtonDefi buttonDefi;

	private User user;

	public void RemplirButton( Challenge challenge  ){

		user = new User( GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>().UserMan );

		labelName.text = challenge.FriendsName(user.retrievePlatformID(challenge.Plateform));
		LabelScore.text = challenge.ScoreFriends(user.retrievePlatformID(challenge.Plateform)).ToString() ;
		buttonDefi.setButton(challenge);

		string linkPhoto = string.Empty;

		linkPhoto = challenge.FriendsPic(user.retrievePlatformID(challenge.Plateform));

		// An empty link starts no download, so the texture stays as it was.
		if( linkPhoto != string.Empty){
			StartCoroutine(FillPic(linkPhoto));
		}

	}

	private IEnumerator FillPic(string url)
	{
		if( url != string.Empty){

		WWW www = new WWW(url);
		yield return www;
		// On a download error the coroutine stops, leaving the old texture and transform in place.
		if (www.error != null) yield break;
		texturePicUser.mainTexture = www.texture;


		
		
		texturePicUser.gameObject.transform.localScale = new Vector3( 1f , 1f , 0 );
		texturePicUser.gameObject.transform.localPosition = new Vector3( 0f, 0f , 0 );
		}
	}

}
