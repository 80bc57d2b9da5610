/*
 * Drives one popup that shows several challenge and login messages. Each method sets the title and
 * description and switches all five button containers, turning on just one. The result therefore
 * does not depend on which message was shown before.
 */
using UnityEngine;

public class RemplirPopupErreurDefi : MonoBehaviour {

	public UILabel labelTitrePopup;
	public UILabel labelDescriptionPopup;

	public GameObject containerButtonDefiEnCour;
	public GameObject containerButtonAcceptDefi;
	public GameObject containerFacebookConnect;
	public GameObject containerFacebookConnectCat;
	public GameObject containerPasAssezDeParties;

	public ButtonAcceptDefiPopupErreur buttonAccept;

	void Start () {
	
	}
	
	/// <summary>
	/// enCour chooses between the challenge-already-running message and the received-challenge
	/// message. Only the second passes challenge to the accept button, and with the default
	/// argument it passes null.
	/// </summary>
	public void RemplirPopup(bool enCour, Challenge challenge = null){

		if(enCour){
			labelTitrePopup.text = "DÉFI";
			labelDescriptionPopup.text = "Un défi est déjà en cours avec cet ami";
			
			containerButtonDefiEnCour.SetActive(true);
			containerButtonAcceptDefi.SetActive(false);
			containerFacebookConnect.SetActive(false);
			containerFacebookConnectCat.SetActive(false);
			containerPasAssezDeParties.SetActive(false);
		} else {
			labelTitrePopup.text = "DÉFI";
			labelDescriptionPopup.text = "Votre ami vous a envoyé un dèfi";
			
			containerButtonDefiEnCour.SetActive(false);
			containerButtonAcceptDefi.SetActive(true);
			containerFacebookConnect.SetActive(false);
			containerFacebookConnectCat.SetActive(false);
			containerPasAssezDeParties.SetActive(false);

			buttonAccept.SetButton(challenge);
		}

	}

	/// <summary>
	/// Asks for a Facebook login to see the friend list, with the containerFacebookConnect buttons.
	/// </summary>
	public void RemplirPopupErreurFBFriend(){
		
		labelTitrePopup.text = "Connectez-vous via Facebook";
		labelDescriptionPopup.text = "Veuillez vous connecter pour voir la liste de vos amis";
		containerButtonDefiEnCour.SetActive(false);
		containerFacebookConnectCat.SetActive(false);
		containerButtonAcceptDefi.SetActive(false);
		containerPasAssezDeParties.SetActive(false);
		
		containerFacebookConnect.SetActive(true);
		
	}

	/// <summary>
	/// Shows the not-enough-games message with its own container.
	/// </summary>
	public void RemplirPopupErreurTryMode(){
		
		labelTitrePopup.text = "Pas assez de partie";
		labelDescriptionPopup.text = "Vous n'avez pas assez de partie pour commencer ce quiz";

		containerButtonDefiEnCour.SetActive(false);
		containerButtonAcceptDefi.SetActive(false);
		containerFacebookConnect.SetActive(false);
		containerFacebookConnectCat.SetActive(false);

		containerPasAssezDeParties.SetActive(true);
		
	}

	/// <summary>
	/// This method and RemplirPopupErreurConnecBuytCat use the same containerFacebookConnectCat
	/// buttons. They differ only in the description: one is about playing, the other about buying
	/// categories.
	/// </summary>
	public void RemplirPopupErreurConnectCat(){
		
		labelTitrePopup.text = "Connectez-vous via Facebook";
		labelDescriptionPopup.text = "Veuillez vous connecter pour pouvoir jouer";
		containerButtonDefiEnCour.SetActive(false);
		containerButtonAcceptDefi.SetActive(false);
		containerFacebookConnect.SetActive(false);
		
		containerFacebookConnectCat.SetActive(true);
		containerPasAssezDeParties.SetActive(false);
		
	}

	public void RemplirPopupErreurConnecBuytCat(){
		
		labelTitrePopup.text = "Connectez-vous via Facebook";
		labelDescriptionPopup.text = "Veuillez vous connecter pour pouvoir acheter des catégories";
		containerButtonDefiEnCour.SetActive(false);
		containerButtonAcceptDefi.SetActive(false);
		containerFacebookConnect.SetActive(false);
		
		containerFacebookConnectCat.SetActive(true);
		containerPasAssezDeParties.SetActive(false);
		
	}

}
