/*
 * Holds a Challenge set by setButton and, on click, finds the object tagged QuizController and
 * calls RespondToChallenge with it.
 */
using UnityEngine;

public class ButtonAcceptDefiRecu : MonoBehaviour {
	
	Challenge ActualChallenge; 

	void OnClick()
    {
        GameObject.FindGameObjectWithTag("QuizController").GetComponent<QuizController>().RespondToChallenge(ActualChallenge);
    }

    public void setButton(Challenge challenge)
    {
        ActualChallenge = new Challenge(challenge);
    }
	

}
