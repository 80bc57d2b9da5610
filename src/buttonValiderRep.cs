/*
 * Confirms a quiz answer in steps. passageDeRep allows answering. ValidAnswer then raises
 * DidAnswer with false, stores the answer id and a copy of the question, and turns on the
 * collider. A click turns answering off and passes the answer to QuizController.
 */
using UnityEngine;

public class buttonValiderRep : MonoBehaviour {
	public QuizController QuizControllerScript;
	public delegate void EventQuiz(bool start);
	public event EventQuiz DidAnswer;
	public int idAnswer;
	bool canAnswer;
	int nbrClicks;
	Question quest;


	public void resetAnswer()
	{
		canAnswer = false;
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}

	public void passageDeRep()
	{
		canAnswer = true;
	}

	public void ValidAnswer(int _id_answer, Question _quest)
	{
		// canAnswer stays true until a click, so a later ValidAnswer call replaces the stored
		// answer.
		if (canAnswer)
		{	
			DidAnswer(false);
			idAnswer = _id_answer;
			quest = new Question(_quest);
			gameObject.GetComponent<BoxCollider>().enabled = true;
		}
	}

	void Start () {
		nbrClicks = 0;
	}
	
	void OnClick()
	{
		nbrClicks++;
		resetAnswer();
		QuizControllerScript.SavePlayerAnswer(quest,idAnswer);
		QuizControllerScript.FireEventAnswer();
	}
	
}
