/*
 * Sets up the popup where the user bets gold on a challenge. initDefiPopup fills the opponent and
 * category names, starts the opponent's picture download and puts the slider at half.
 * ChangeValueBet then turns each slider value into a bet that it passes to the submit button's
 * ButtonBet.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Creation du popup de paris sur le défi.
/// </summary>
public class RemplirPannelPopupBet : MonoBehaviour {
	public UILabel labelNameJoueur;
	public UILabel labelNameCat;
	public UILabel labelbetValue;
	public UISlider sliderBet;
	public GameObject SubmitButton;
	public GameObject PicChallenged;
	
	private int maxGold;
	
	private int valBet;
	/// <summary>
	/// Changes the value bet.
	/// </summary>
	/// <param name="value">Value.</param>
	public void ChangeValueBet(float value){

		// Slider values up to 0.01 disable the submit collider and leave the last bet and label
		// unchanged. Above that, the bet is the floor of value times the user's gold, so 0.5 with
		// 75 gold gives 37.
		if(value > 0.01f ){
			SubmitButton.GetComponent<BoxCollider>().enabled = true;
			valBet = Mathf.FloorToInt(value*maxGold);
			labelbetValue.text =valBet.ToString();
			
			SubmitButton.GetComponent<ButtonBet>().setBid(valBet);
		}else{

			SubmitButton.GetComponent<BoxCollider>().enabled = false;
		}
	}
	
	private void ChangeValueBet(){
		
	}

	/// <summary>
	/// Initiales popup.
	/// </summary>
	/// <param name="ActualChallenge">Actual challenge.</param>
	/// <param name="user">User.</param>
	public void initDefiPopup(Challenge ActualChallenge,User user){
		// maxGold must be set before ChangeValueBet runs at the end, since the bet scales with it.
		maxGold = user.Gold;
		
		labelNameJoueur.text = ActualChallenge.FriendsName(user.retrievePlatformID(ActualChallenge.Plateform));

		string nameCat = string.Empty;

		// The category is looked up in _ListCategorie first, and in _ListCategorie_Owned only when
		// it is absent there.
		if(user._ListCategorie.FindAll(o => o.Id == ActualChallenge.Id_Cat).Count > 0){
			nameCat = user._ListCategorie.Find(o => o.Id == ActualChallenge.Id_Cat).Name;
		}else{
			nameCat = user._ListCategorie_Owned.Find(o => o.Id == ActualChallenge.Id_Cat).Name;
		}
		
		labelNameCat.text = nameCat;
		
		sliderBet.sliderValue =0.5f;
		
		SubmitButton.GetComponent<ButtonBet>().setButton(ActualChallenge);

		StartCoroutine(YieldTextureAppliquer(ActualChallenge.FriendsPic(user.retrievePlatformID(ActualChallenge.Plateform)),PicChallenged));
		
		// Called directly so the label, collider and bid match the slider's starting value of 0.5.
		ChangeValueBet(0.5f);
	}
	
	
	private void AppliquerTexture(Texture2D tex, GameObject TextureObject)
	{
		UITexture SpriteTexture = NGUITools.AddWidget<UITexture>(TextureObject);
		
         SpriteTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
		
		SpriteTexture.material.mainTexture = tex;
		SpriteTexture.MakePixelPerfect();

		SpriteTexture.transform.localScale = new Vector3(1,1,0);
	}
	
	IEnumerator YieldTextureAppliquer(string linkPicture, GameObject TextureObject)
	{
		WWW www = new WWW(linkPicture);
        yield return www;

        Texture2D tex = www.texture;
		
		AppliquerTexture(tex,TextureObject);
	}
}
