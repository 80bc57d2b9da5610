/*
 * Challenge list button. setButton picks one of four states from the challenge status and whether
 * the local user is the challenger. OnClick then dispatches on that state to the accept popup, a
 * rematch or the result popup.
 */
using UnityEngine;

public class ButtonDefi : MonoBehaviour {

	public UISprite backgroundButton;
	
	public UILabel labelName;
	
	/// <summary>
	/// The states are: 1 for pending and sent (no action), 2 for pending and received (accept), 3
	/// for done and received (challenge back) and 4 for done and sent (result). The value is 0
	/// until setButton matches a status.
	/// </summary>
	private int idState;
	
	private int idQuizz;
	private int idCat;
	
	private ChallengeController challengeController;
	
	private Challenge ActualChallenge;
	
	private UserManager userScript;
	
	public QuizController quizScript;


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
	/// <summary>
	/// UserManager is found by tag on the first call only and reused afterwards.
	/// </summary>
	public void setButton(Challenge challenge){
		if(userScript==null){
			userScript=GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
		}
		ActualChallenge=new Challenge(challenge);
		// Only "pending" and "done" are handled. Any other status leaves the sprite, label,
		// collider and idState as they were, so a reused button keeps its previous state.
		switch(ActualChallenge.Status){
		case "pending":
			// Compares the user's id on the challenge's platform with the challenger. For example,
			// a pending challenge this user sent shows "En cours" with the collider off.
			if(challenge.isUserChallenger(userScript.UserMan.retrievePlatformID(challenge.Plateform))){
				backgroundButton.spriteName="btn_en_cours";
				labelName.text="En cours";
				labelName.effectColor=new Color(0.68f,0.49f,0.007f);
				gameObject.collider.enabled=false;
				idState=1;
			}else{
				backgroundButton.spriteName="btn_accepter";
				labelName.text="Accepter";
				labelName.effectColor=new Color(0.066f,0.47f,0.007f);
				gameObject.collider.enabled=true;
				idState=2;
				idCat=challenge.Id_Cat;
				idQuizz=challenge.Id_Quiz;
			}
			break;
		case "done":
			if(challenge.isUserChallenger(userScript.UserMan.retrievePlatformID(challenge.Plateform))){
				backgroundButton.spriteName="btn_retour";
				labelName.text="Résultat";
				labelName.effectColor=new Color(0.36f,0.47f,0.53f);
				idState=4;
				gameObject.collider.enabled=true;
			}else{
				backgroundButton.spriteName="btn_defier";
				labelName.text="Défier";
				labelName.effectColor=new Color(0.6f,0.101f,0.152f);
				idState=3;
				gameObject.collider.enabled=true;
			}
			break;
		}
	}
	
	void OnClick() {
		switch(idState){
		case 1:
			break;
		case 2:
			HUDController.instance.ActivatePopupAcceptDefi(ActualChallenge);
			break;
		case 3:
			// The ChallengeController is found by tag on the first rematch click and reused
			// afterwards.
			if (challengeController==null){
				challengeController=GameObject.FindGameObjectWithTag("ChallengeController").GetComponent<ChallengeController>();
			}
			challengeController.Defier(ActualChallenge);
			break;
		case 4:
			HUDController.instance.ActivatePopupResultDefi(ActualChallenge,true);
			break;
		}
	}
}
