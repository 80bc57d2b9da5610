/*
 * Sets up a new challenge to send. RemplirPopup copies the challenge, shows the first of the
 * user's categories and the friend, and sets the bet to half the user's gold. nextCat and
 * previousCat step through the categories, and ChangeValueBet follows the slider. SaveChallenge
 * writes the chosen category and bet into the copy and starts it through the QuizController.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RemplirPopupLancerDefi : MonoBehaviour {

	public UILabel nomCat;
	public UILabel nomJoueur;
	public UILabel betValue;
	
	public UISlider scrollBarBet;
	
	public UITexture picUserFriend;
	
	public GameObject ButtonAccepter;

	private int maxBetValue;
	
	private int bet ;
	
	private int idCat;
	
	private int indexCat;

	private Challenge challengeActuel;

	
	private UserManager UserMan;
	private List<ListCat> listCat;

	// The picture the popup shows for a friend without one.
	private Texture defaultPic;

	void Awake(){
		defaultPic = picUserFriend.mainTexture;
	}

	public void RemplirPopup( Challenge challenge){

		challengeActuel = new Challenge( challenge );


		
		UserMan = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
		
		 listCat = new List<ListCat>( UserMan.UserCat );

		 // UserCat must hold at least one category, since index 0 is read at once.
		 indexCat = 0;
		nomCat.text = listCat[indexCat].Name;
		idCat = listCat[indexCat].Id;
		
		InfoFriendChallenge friendInfo = new InfoFriendChallenge( challenge.friendInfoFromChallenge(UserMan.UserMan) );
		nomJoueur.text = friendInfo.Name;

		if( friendInfo.LinkImage != string.Empty){
			StartCoroutine(FillPic(friendInfo.LinkImage));
		} else {
			picUserFriend.mainTexture = defaultPic;
		}
		
		
		
		// The gold is read once here, so the maximum bet stays fixed until RemplirPopup runs
		// again.
		maxBetValue = UserMan.UserMan.Gold;
		initValueBet();
		
	}
	
	public void nextCat(){

		// Both directions wrap: with 3 categories, next from index 2 goes to 0, and previous from
		// 0 goes to 2.
		if( indexCat == listCat.Count -1 )
			indexCat = 0;
		else
			indexCat ++ ;

		nomCat.text = listCat[indexCat].Name;
		idCat = listCat[indexCat].Id;
	}
	public void previousCat(){

		if( indexCat == 0)
			indexCat = listCat.Count-1;
		else
			indexCat --;

		nomCat.text = listCat[indexCat].Name;
		idCat = listCat[indexCat].Id;
	}
	public void initValueBet(){
		scrollBarBet.value = 0.5f;
		
		betValue.text = ""+ Mathf.FloorToInt( 0.5f * maxBetValue ) +" pièces" ;
		bet = Mathf.FloorToInt( 0.5f * maxBetValue );
		
	}
	public void ChangeValueBet(){
		
		
		float percentage = 0;
		percentage = scrollBarBet.value;
		
		// The bet is the slider fraction times the gold, floored, so 0.5 of 75 gold gives 37.
		betValue.text =  ""+ Mathf.FloorToInt( percentage * maxBetValue ) +" pièces" ;
		
		bet = Mathf.FloorToInt( percentage * maxBetValue );

	}

	public void SaveChallenge(){

		challengeActuel.Id_Cat = idCat;
		challengeActuel.Bid = bet;
		
		GameObject.FindGameObjectWithTag("QuizController").GetComponent<QuizController>().StartChallenge(challengeActuel);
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
