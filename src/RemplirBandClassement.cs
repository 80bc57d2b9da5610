/*
 * Fills one leaderboard row with a player's score and name; when a picture link is given, it
 * downloads the picture in a coroutine and shows it.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class RemplirBandClassement : MonoBehaviour {
	
	public UILabel labelName;
	public UILabel labelScore;
	public UITexture texturePicUser;
	
	public void remplirBand( Player player)
	{
		labelScore.text = player._Score.ToString();
		labelName.text = player.Name;
		if (player.LinkImgProfile != string.Empty)
			StartCoroutine(FillPic(player.LinkImgProfile));
	}
	
	IEnumerator FillPic(string url) {
			
		// The literal text "null" is rejected, just like an empty link.
		if (url != string.Empty && url != "null") 
		{
			WWW www = new WWW(url);
			
            yield return www;
			// On a download error the row keeps whatever texture it already had.
			if (www.error != null) yield break;
			
			// Set the retrieved image as the player's picture in the band
			texturePicUser.mainTexture = www.texture;
			texturePicUser.gameObject.transform.localScale = new Vector3(1f, 1f, 0f);
			texturePicUser.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
		}
    }
	
	
}
