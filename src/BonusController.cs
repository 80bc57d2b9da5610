/*
 * Runs the bonus button of a quiz question. Its collider turns on only when the HUD says buttons
 * may come back and the user has at least one bonus, and a click spends one bonus and hides a
 * wrong answer. HUD and end-of-quiz events drive the collider through StillLoading, which keeps
 * initButton from acting until ReactiveButtons fires.
 */
using UnityEngine;

public class BonusController : MonoBehaviour
{
	public UILabel labelBonusTOP;
	private UserManager userMan;
	public QuizController quizController;
	public GameObject[] Answer;
	private int indexWrongAnswer;
	private int[] wrongAnswerId = new int[3];
	/// <summary>
	/// Set true in Start and on each deactivation, and false only in ReactiveColliderButton; while
	/// it is true, initButton leaves the collider as it is.
	/// </summary>
	private bool StillLoading;
	
	// Use this for initialization
	void Start ()
	{
		StillLoading = true;
		DesactiveColliderButton ();
		userMan = GameObject.FindGameObjectWithTag ("UserManager").GetComponent<UserManager> ();
		
	}
	
	#region Initialisation
	
	void OnEnable ()
	{
	
		// These are added in OnEnable and removed in OnDisable, so a disabled button gets no HUD
		// or end-of-quiz events.
		HUDController.instance.desactiveButtons += DesactiveColliderButton;
		quizController.endQuiz += DesactiveColliderButton;
		HUDController.instance.ReactiveButtons += ReactiveColliderButton;
		
		
	}
	
	void OnDisable ()
	{
		HUDController.instance.desactiveButtons -= DesactiveColliderButton;
		quizController.endQuiz -= DesactiveColliderButton;
		HUDController.instance.ReactiveButtons -= ReactiveColliderButton;
		
		
	}
	#endregion
	
	void DesactiveColliderButton ()
	{
		StillLoading = true;
		gameObject.GetComponent<BoxCollider> ().enabled = false;
	}

	void ReactiveColliderButton ()
	{
		StillLoading = false;
		initButton ();
	}
	
	public void initButton ()
	{
		if (!StillLoading) {
			if (userMan == null) {
				userMan = GameObject.FindGameObjectWithTag ("UserManager").GetComponent<UserManager> ();
			}
			// With _NbrBonus at 0 the collider stays off, so the button cannot be clicked to spend
			// a bonus the user lacks.
			if (userMan.UserMan._NbrBonus > 0) {
				gameObject.GetComponent<BoxCollider> ().enabled = true;
		
			} else {
				gameObject.GetComponent<BoxCollider> ().enabled = false;
			}
		}
	}

	void OnClick ()
	{
		// Switched off before anything else, so a second click cannot use another bonus on the
		// same question; initButton turns it back on.
		gameObject.GetComponent<BoxCollider> ().enabled = false;
		int i = 0;
		userMan.UseJoker ();
		// Collects, in Answer order, the indices of answers whose isRight is false into
		// wrongAnswerId.
		for (int j = 0; j < Answer.Length; j++) {
			if (Answer [j].GetComponent<AnswerScript> ().isRight == false) {
				wrongAnswerId [i] = j;
				i++;
			}
			
		}
		labelBonusTOP.text = userMan.UserMan._NbrBonus.ToString ();
		
		// Integer Random.Range leaves out its upper bound, so this gives 0 or 1, and one of the
		// first two wrong answers found is hidden.
		indexWrongAnswer = Random.Range (0, 2);
		
		Answer [wrongAnswerId [indexWrongAnswer]].SetActive (false);
		
	}
}
