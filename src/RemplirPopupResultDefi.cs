/*
 * Shows the result of a finished challenge. RemplirResult picks the winner from the two scores,
 * fills the winner and loser rows and sets the table sprite. If the local user won, it credits the
 * bet and plays the win sound; otherwise it plays the lose sound. It then marks the challenge
 * viewed when the user was the challenger and hands the challenge to the replay button.
 */
using UnityEngine;

public class RemplirPopupResultDefi : MonoBehaviour {

	public UISprite SpriteTableResult;

	public GameObject ContainerJoueurWinner;
	public GameObject ContainerJoueurLoser;

	public GameObject ButtonRejouer;
	
	public SoundController soundController;
	private UserManager userScript;
	
	void Start () {
		if( userScript == null){
			userScript = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
		}
	}

	public void RemplirResult(Challenge challenge , bool isUserChallenger ) {

		// Covers a call that comes before Start.
		if( userScript == null){
			userScript = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
		}
		
		// Player 1 always sits in the upper row at y -122 and player 2 in the lower row at -197;
		// only which container is the winner swaps. The sprite is img_tableau when the upper row
		// won and img_tableau_01 when the lower row did.
		if( challenge.P1_score > challenge.P2_score){
			
			ContainerJoueurWinner.transform.localPosition = new Vector3( 0f, -122f , 0);
			ContainerJoueurLoser.transform.localPosition = new Vector3( 0f, -197f , 0);
			
			 ContainerJoueurWinner.GetComponent<RemplirContainerJoeurPopupResult>().RemplirContainer( challenge.Name_id1 , challenge.Bid , challenge.Img_id1) ;
			 ContainerJoueurLoser.GetComponent<RemplirContainerJoeurPopupResult>().RemplirContainer( challenge.Name_id2 , challenge.Bid , challenge.Img_id2) ;

			SpriteTableResult.spriteName = "img_tableau";

			// Only the winner's platform id is compared with the local user's. A local loser gets
			// the lose sound and no AppliqueBid call.
			if( challenge.Id1 == userScript.UserMan.retrievePlatformID( challenge.Plateform ) ){

				userScript.AppliqueBid(true, challenge.Bid );
				soundController.PlayFX(true);
			}
			else{
				soundController.PlayFX(false);
				
			}
			
		} 
		else if( challenge.P1_score == challenge.P2_score){
			
			// On equal scores, player 1 wins when the challenger is player 2, and player 2 wins
			// otherwise. With scores of 5 to 5 and a challenger other than Id2, player 2 takes the
			// bet.
			if( challenge.Challenger_id == challenge.Id2){

				ContainerJoueurWinner.transform.localPosition = new Vector3( 0f, -122f , 0);
				ContainerJoueurLoser.transform.localPosition = new Vector3( 0f, -197f , 0);
				
				ContainerJoueurWinner.GetComponent<RemplirContainerJoeurPopupResult>().RemplirContainer( challenge.Name_id1 , challenge.Bid , challenge.Img_id1) ;
				ContainerJoueurLoser.GetComponent<RemplirContainerJoeurPopupResult>().RemplirContainer( challenge.Name_id2 , challenge.Bid , challenge.Img_id2) ;

				SpriteTableResult.spriteName = "img_tableau";
				
				if( challenge.Id1 == userScript.UserMan.retrievePlatformID( challenge.Plateform) ){

					userScript.AppliqueBid(true, challenge.Bid );
					soundController.PlayFX(true);
				}
				else{
					soundController.PlayFX(false);
				}
				
			} else {
				
				ContainerJoueurWinner.transform.localPosition = new Vector3( 0f, -197f , 0);
				ContainerJoueurLoser.transform.localPosition = new Vector3( 0f, -122f , 0);

				ContainerJoueurWinner.GetComponent<RemplirContainerJoeurPopupResult>().RemplirContainer( challenge.Name_id2 , challenge.Bid , challenge.Img_id2) ;
				ContainerJoueurLoser.GetComponent<RemplirContainerJoeurPopupResult>().RemplirContainer( challenge.Name_id1 , challenge.Bid , challenge.Img_id1) ;
				
				SpriteTableResult.spriteName = "img_tableau_01";
				
				if( challenge.Id2 == userScript.UserMan.retrievePlatformID( challenge.Plateform)  ){

					userScript.AppliqueBid(true, challenge.Bid );
					soundController.PlayFX(true);
				}
				else{
					soundController.PlayFX(false);
					
				}
				
			}
			
		}
		else {

			ContainerJoueurWinner.transform.localPosition = new Vector3( 0f, -197f , 0);
			ContainerJoueurLoser.transform.localPosition = new Vector3( 0f, -122f , 0);

		ContainerJoueurWinner.GetComponent<RemplirContainerJoeurPopupResult>().RemplirContainer( challenge.Name_id2 , challenge.Bid , challenge.Img_id2) ;
		ContainerJoueurLoser.GetComponent<RemplirContainerJoeurPopupResult>().RemplirContainer( challenge.Name_id1 , challenge.Bid , challenge.Img_id1) ;
			
			SpriteTableResult.spriteName = "img_tableau_01";
			
			if( challenge.Id2 == userScript.UserMan.retrievePlatformID( challenge.Plateform) ){
				
				userScript.AppliqueBid(true, challenge.Bid );
				soundController.PlayFX(true);
			}
			else{
				soundController.PlayFX(false);
				
			}
			
		}

		// The viewed mark and the ChallengeController call happen only for the challenger, while
		// the replay button gets the challenge in every case.
		if( isUserChallenger ){
			challenge.viewChallenge();
			GameObject.FindGameObjectWithTag("ChallengeController").GetComponent<ChallengeController>().ViewChallenge(challenge);
		}

		ButtonRejouer.GetComponent<ButtonRejouerResultPopup>().SetButton( challenge );
	}
}
