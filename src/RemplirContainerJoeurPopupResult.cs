/*
 * Fills one player row of the challenge result popup with a name, bet, gain and picture. The
 * winner flag, set in the inspector, decides the gain.
 */
using UnityEngine;
using System.Collections;


public class RemplirContainerJoeurPopupResult : MonoBehaviour {

	public bool winner;
	public UILabel labelNom;
	public UILabel labelMise;
	public UILabel labelGain;

	public UITexture texturePic;

	public void RemplirContainer( string nomJoeur , int miseJoeur, string linkPicture ) {
	
		// A winner's gain is twice the bet, so a bet of 30 shows a gain of 60; a loser's gain is
		// 0.
		if(winner) {
			// afficher mise X2.

			labelNom.text = nomJoeur ;

			labelMise.text = "" + miseJoeur;
			labelGain.text = "" + (miseJoeur* 2);


		} else {
			// afficher mise 

			labelNom.text = nomJoeur;
			labelMise.text = "" + miseJoeur;



			labelGain.text = "" + 0;

		}

		if( linkPicture != string.Empty){
			StartCoroutine(FillPic(linkPicture));
		}
	}

	private IEnumerator FillPic(string url)
	{
		WWW www = new WWW(url);
		yield return www;

		if(url != string.Empty)
		texturePic.mainTexture = www.texture;

		
		
		texturePic.gameObject.transform.localScale = new Vector3( 1f , 1f , 0 );
		texturePic.gameObject.transform.localPosition = new Vector3( 0f, 0f , 0 );
	}

}
