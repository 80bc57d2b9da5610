/*
 * A replay button that restarts the quiz for the category last given to setButton; its collider
 * follows the HUD's deactivate and reactivate events while enabled.
 */
using UnityEngine;

public class ButtonRejouer : MonoBehaviour
{
	/// <summary>
	/// The category passed to StartQuiz; it stays 0 until setButton is called.
	/// </summary>
	private int idCurrentCat;
	private QuizController quizScript;
	// Use this for initialization
	void Start ()
	{
		quizScript = GameObject.FindGameObjectWithTag ("QuizController").GetComponent<QuizController> ();
	}

	/// <summary>
	/// Call this before the button can be clicked, since OnClick uses idCurrentCat without checking
	/// it.
	/// </summary>
	public void setButton (int idCat)
	{
		this.idCurrentCat = idCat;

	}

	#region Initialisation

	void OnEnable ()
	{	
		gameObject.GetComponent<BoxCollider> ().enabled = true;

		HUDController.instance.desactiveButtons += DesactiveColliderButton;
		HUDController.instance.ReactiveButtons += ReactiveColliderButton;

	}
	
	void OnDisable ()
	{
		HUDController.instance.desactiveButtons -= DesactiveColliderButton;
		HUDController.instance.ReactiveButtons -= ReactiveColliderButton;
		
	}
	
	#endregion
	
	void DesactiveColliderButton ()
	{
		gameObject.GetComponent<BoxCollider> ().enabled = false;
	}

	void ReactiveColliderButton ()
	{
		gameObject.GetComponent<BoxCollider> ().enabled = true;
	}


	void OnClick ()
	{
		// Restarts with the category that setButton stored.
		quizScript.StartQuiz (idCurrentCat);

	}
}
