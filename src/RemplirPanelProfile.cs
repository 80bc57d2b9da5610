/*
 * Fills the profile panel with the user's name, score and picture, and shows the solo and
 * challenge statistics in pages of five rows each. initPanel must run first: it stores the profile
 * and user that the other methods read, resets both page offsets to zero and sets the navigation
 * buttons. The next and previous methods move one tab's offset by five and refill that tab through
 * RemplirPanelSolo or RemplirPanelChallenge, which map row i to entry i plus the offset.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Remplir le panel de profile.
/// Les onglets solo et challenge.
/// STATISTIQUE | CATEGORIE | GAGNÉS avec le score et les golds.
/// </summary>
public class RemplirPanelProfile : MonoBehaviour {

	/// <summary>
	/// The eight row arrays are indexed 0 to 4 by the fill methods, so each needs at least five
	/// labels.
	/// </summary>
	public UILabel[] catNameSolo;
	public UILabel[] statSolo;
	public UILabel[] scoreSolo;
	public UILabel[] goldSolo;
	public UILabel[] catNameChallenge;
	public UILabel[] statChallenge;
	public UILabel[] scoreChallenge;
	public UILabel[] goldChallenge;
	
	
	

	public UILabel soloRankLabel;
	public UILabel LabelName;
	public UILabel ChallengeRankLabel;
	public UILabel soloScoreLabel;
	public UILabel ChallengeScoreLabel;

	public GameObject picHolder;
	
	public GameObject buttonNextSolo;
	public GameObject buttonNextChallenge;
	
	public GameObject buttonPreviousSolo;
	public GameObject buttonPreviousChallenge;
	
	/// <summary>
	/// Index of the first solo entry shown; it starts at 0 and only moves in steps of five.
	/// </summary>
	private int startPozSolo;
	
	private Profile userProfile;
	private User userMan;
	
	private int startPozChallenge;
	/// <summary>
	/// Applic la texture.
	/// </summary>
	/// <param name="tex">Texture.</param>
	/// <param name="TextureObject">Texture object.</param>
	private void AppliquerTexture(Texture2D tex, GameObject TextureObject)
	{
		// Adds a new UITexture widget under the holder on each call, showing the texture with an
		// unlit transparent shader.
		UITexture SpriteTexture = NGUITools.AddWidget<UITexture>(TextureObject);
		
         SpriteTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
		
		SpriteTexture.material.mainTexture = tex;
		SpriteTexture.MakePixelPerfect();
		SpriteTexture.transform.localScale = new Vector3(1,1,0);
	}
	
	
	
	IEnumerator YieldTextureAppliquer(string linkPicture, GameObject TextureObject)
	{
		// Waits for the download to finish before reading its texture and applying it.
		WWW www = new WWW(linkPicture);
        yield return www;

        Texture2D tex = www.texture;
		
		AppliquerTexture(tex,TextureObject);
	}
	
	
	/// <summary>
	/// Initiales le panel pour la premier fois.
	/// </summary>
	/// <param name="_userProfile">User profile.</param>
	/// <param name="_userMan">User man.</param>
	public void initPanel(Profile _userProfile,User _userMan){
		userProfile = _userProfile;
		userMan = _userMan;
		
		LabelName.text = userMan.Name;
		// Both ranks are set to 1, and both score labels show the same overall score.
		soloRankLabel.text = "1";
		ChallengeRankLabel.text = "1";
		soloScoreLabel.text = _userMan._Score.ToString();
		ChallengeScoreLabel.text = _userMan._Score.ToString();
		
		// The picture is loaded only when a link is present.
		if(userMan.LinkImgProfile != string.Empty){
			StartCoroutine(YieldTextureAppliquer(userMan.LinkImgProfile,picHolder));
		}
		

		
		startPozSolo = 0;
		startPozChallenge = 0;
		
		RemplirPanelSolo();
		RemplirPanelChallenge();
		
		
		// The next button appears only when entries remain past the five shown: with 5 entries it
		// stays hidden, and with 6 it shows.
		if(userProfile.StatsSolo.Count > startPozSolo + 5){
			buttonNextSolo.SetActive(true);
		}else{
			
			buttonNextSolo.SetActive(false);
		}
		
		
		
		if(userProfile.StatsChallenge.Count > startPozChallenge + 5){
			buttonNextChallenge.SetActive(true);
		}else{
			buttonNextChallenge.SetActive(false);
		}
		
		buttonPreviousSolo.SetActive(false);
		buttonPreviousChallenge.SetActive(false);
	}
	
	
	/// <summary>
	/// La page suivante pour le solo.
	/// </summary>
	public void NextPanelSolo(){

		// The offset moves forward by five, and the previous button is always shown because this
		// page is no longer the first.
		startPozSolo = startPozSolo+5;
		RemplirPanelSolo();
		
		buttonPreviousSolo.SetActive(true);
		
		if(userProfile.StatsSolo.Count > startPozSolo + 5){
			buttonNextSolo.SetActive(true);
		}else{
			
			buttonNextSolo.SetActive(false);
		}
	}
	
	/// <summary>
	/// La page suivante pour le défi.
	/// </summary>
	public void NextPanelChallenge(){

		startPozChallenge = startPozChallenge+5;
		RemplirPanelChallenge();
		
		buttonPreviousChallenge.SetActive(true);
		
		if(userProfile.StatsChallenge.Count > startPozChallenge + 5){
			buttonNextChallenge.SetActive(true);
		}else{
			buttonNextChallenge.SetActive(false);
		}
	}
	
	/// <summary>
	/// La page précédente pour le Challenge.
	/// </summary>
	public void PreviousPanelChallenge(){
		
		// Going back to the first page calls initPanel, which resets both tabs to their first page
		// and hides both previous buttons. Otherwise the offset moves back by five, and the next
		// button is shown because the page that was left still follows.
		if(startPozChallenge - 5 == 0 ){
			initPanel(userProfile,userMan);
			return;
		}else{
			startPozChallenge = startPozChallenge-5;
			
			RemplirPanelChallenge();
			
			buttonNextChallenge.SetActive(true);
		}
	}
	
	/// <summary>
	/// La page précédente pour le solo.
	/// </summary>
	public void PreviousPanelSolo(){
		
		if(startPozSolo - 5 == 0 ){
			initPanel(userProfile,userMan);
			return;
		}else{
			startPozSolo = startPozSolo-5;
			RemplirPanelSolo();
			
			buttonNextSolo.SetActive(true);
		}
		
	}

	/// <summary>
	/// Remplir le panel du solo.
	/// </summary>
	public void RemplirPanelSolo(){
		int nbrElt = 0;
		nbrElt = userProfile.StatsSolo.Count;

		// Rows past the end of the list are hidden. For example, with 12 entries and offset 10,
		// rows 0 and 1 show entries 10 and 11, and rows 2 to 4 are hidden.
		for(int i = 0; i < 5;i++){
			if(i+startPozSolo >= nbrElt ){
				catNameSolo[i].gameObject.SetActive(false);
				statSolo[i].gameObject.SetActive(false);
				scoreSolo[i].gameObject.SetActive(false);
				goldSolo[i].gameObject.SetActive(false);
			}else{
				catNameSolo[i].gameObject.SetActive(true);
				statSolo[i].gameObject.SetActive(true);
				scoreSolo[i].gameObject.SetActive(true);
				goldSolo[i].gameObject.SetActive(true);
				
				catNameSolo[i].text = userProfile.StatsSolo[i+startPozSolo].NameCat;
				scoreSolo[i].text = userProfile.StatsSolo[i+startPozSolo].Score.ToString();
				goldSolo[i].text = userProfile.StatsSolo[i+startPozSolo].Gold.ToString();
			}
		}
	}
	
	
	/// <summary>
	/// Rmplir le panel lors du défi.
	/// </summary>
	public void RemplirPanelChallenge(){
		int nbrElt = 0;
			nbrElt = userProfile.StatsChallenge.Count;
		
		// Same paging rule as the solo tab, applied to the challenge statistics.
		for(int i = 0; i < 5 ; i++){
			if(i+startPozChallenge >= nbrElt ){
				catNameChallenge[i].gameObject.SetActive(false);
				statChallenge[i].gameObject.SetActive(false);
				scoreChallenge[i].gameObject.SetActive(false);
				goldChallenge[i].gameObject.SetActive(false);
			}else{
				catNameChallenge[i].gameObject.SetActive(true);
				statChallenge[i].gameObject.SetActive(true);
				scoreChallenge[i].gameObject.SetActive(true);
				goldChallenge[i].gameObject.SetActive(true);
				
				catNameChallenge[i].text = userProfile.StatsChallenge[i+startPozChallenge].NameCat;
				scoreChallenge[i].text = userProfile.StatsChallenge[i+startPozChallenge].Score.ToString();
				goldChallenge[i].text = userProfile.StatsChallenge[i+startPozChallenge].Gold.ToString();
			}
		}
	}
	
	
}
