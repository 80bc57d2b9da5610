using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Panel résult après la fin du jeu.
/// </summary>
public class RemplirPanelResult : MonoBehaviour {
	
	public UILabel LabelScoreTotal;
	public UILabel LabelScoreCat;
	public UILabel LabelScore;
	public UILabel LabelGold;
	
	public GameObject[] AnswerList;
	
	public ButtonRejouer scriptBoutonRejouer;
	
	public GameObject ButtonRetour;
	public GameObject ButtonResult;
	/// <summary>
	/// Remplir le panel avec le résultat.
	/// Mode solo et mode défi
	/// </summary>
	/// <param name="listAnswerQuiz">List answer quiz.</param>
	/// <param name="score">Score.</param>
	/// <param name="scoreCat">Score cat.</param>
	/// <param name="scoreTotal">Score total.</param>
	/// <param name="gold">Gold.</param>
	/// <param name="idCat">Identifiant de la category.</param>
	/// <param name="isChallenge">Si en mode défi ou non</param>
	/// <param name="isUserChallenger">Si l'utilisateur est le challenger.</param>
	/// <param name="challenge">Challenge.</param>
	public void RemplirPanelScore(List<AnswerPlayer> listAnswerQuiz,int score,int scoreCat,int scoreTotal,int gold,int idCat,bool isChallenge,bool isUserChallenger = true,Challenge challenge = null){
		// Retour is shown by default; only a challenged player in challenge mode has it replaced
		// by the Result button.
		ButtonRetour.SetActive(true);
		ButtonResult.SetActive(false);
		
		LabelScoreTotal.text = scoreTotal.ToString();
		LabelScoreCat.text = scoreCat.ToString();
		LabelScore.text = score.ToString();
		LabelGold.text = gold.ToString();
		
		// This loops over AnswerList, not over the answers, so listAnswerQuiz must hold at least
		// AnswerList.Length entries.
		for(int i = 0; i < AnswerList.Length;i++){
			char rep = 'A';
			string question = string.Empty;
			// Turns the zero-based AnswerId into a letter, so 1 gives 'B'. The question number is
			// one-based.
			for(int j = 0; j < listAnswerQuiz[i].AnswerId;j++){
				rep++;
			}
			question = "Question "+(i+1).ToString()+" : REPONSE "+rep;
			if(listAnswerQuiz[i].ExistLink){
				AnswerList[i].GetComponent<RemplirAnswerResult>().RemplirAnswer(question,listAnswerQuiz[i].IsRightAnswer,listAnswerQuiz[i].Time.ToString("f2")+"s",listAnswerQuiz[i].ExistLink,listAnswerQuiz[i].LinkURL);
			}else{
				AnswerList[i].GetComponent<RemplirAnswerResult>().RemplirAnswer(question,listAnswerQuiz[i].IsRightAnswer,listAnswerQuiz[i].Time.ToString("f2")+"s",listAnswerQuiz[i].ExistLink,string.Empty);
			}
		}
		
		// Replay is hidden for every challenge. It is only set up in solo mode, where it uses the
		// category ID.
		if(isChallenge){
			scriptBoutonRejouer.gameObject.SetActive(false);
			if(!isUserChallenger){
				
				ButtonRetour.SetActive(false);
				ButtonResult.SetActive(true);
				ButtonResult.GetComponent<ButtonPasserAuResultChallenge>().setButton(challenge);
  			}
		}else{
			scriptBoutonRejouer.gameObject.SetActive(true);
			
			scriptBoutonRejouer.setButton(idCat);
		}

	}

	public void ChangeButton(){
		ButtonRetour.SetActive(true);
		ButtonResult.SetActive(false);
	}
	
}
