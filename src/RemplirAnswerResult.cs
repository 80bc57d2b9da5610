using UnityEngine;



/// <summary>
/// Fills one answer row: the answer text, its right or wrong colour, the time taken and an optional
/// article button.
/// </summary>
public class RemplirAnswerResult : MonoBehaviour {

	public UILabel labelAnswer;
	public UILabel labelTimer;

	public GameObject buttonArticle;
	
	public UISprite SpriteBGAnswer;
	
	public void RemplirAnswer(string answerText, bool isRight ,  string timeString, bool hasArticle, string urlArticle = "" ) {

		// Remplir le label avec la reponse.
		labelAnswer.text = answerText;
		
		// Dependant de la reponse change la couleur du sprite

		if (isRight) {

			SpriteBGAnswer.spriteName = "img_right_answer";
			labelAnswer.color = new Color( 0f , 0.56f , 0f ) ;

		} else {

			SpriteBGAnswer.spriteName = "img_wrong_answer";
			labelAnswer.color = new Color( 0.7f , 0.06f , 0.01f ) ;

		}

		// Remplir le label avec le temps
		labelTimer.text =timeString ;

		// Si il a un lien activer le bouton si non descativier le bouton. 
		if ( hasArticle ) {

			// The button is activated before setButton so it is visible when given its link; with
			// no article it stays hidden and urlArticle is ignored.
			buttonArticle.SetActive(true) ;
			buttonArticle.GetComponent<ButtonArticle>().setButton(urlArticle);


		} else {


			buttonArticle.SetActive(false) ;

		}



	}

}
