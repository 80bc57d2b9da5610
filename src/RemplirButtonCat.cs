/*
 * Drives one category button on the solo screen. RemplirButton stores the category name and id and
 * renames the object. A click logs the press and starts a quiz on that id, using the
 * QuizController found in Start. While the button is enabled, HUDController events switch its
 * collider off and on.
 */
using UnityEngine;

public class RemplirButtonCat : MonoBehaviour {

	public UILabel nameCatLabel;
	

	public int idCat;
	public string nameCat;

	private QuizController quizScript;





	

	void OnEnable(){

		//enable collider
		gameObject.GetComponent<BoxCollider>().enabled = true;
		HUDController.instance.desactiveButtons += DesactiveColliderButton;
		HUDController.instance.ReactiveButtons += ReactiveColliderButton;
	}
	
	void OnDisable(){
		HUDController.instance.desactiveButtons -= DesactiveColliderButton;
		HUDController.instance.ReactiveButtons -= ReactiveColliderButton;

	}

	void DesactiveColliderButton(){
		//desativate collider
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	
	void ReactiveColliderButton(){
		//enable collider
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}



	void Start(){
		quizScript = GameObject.FindGameObjectWithTag("QuizController").GetComponent<QuizController>();
	}

	public void RemplirButton(string _nameCat , int id , int index){
		nameCat = _nameCat;
		nameCatLabel.text = _nameCat;



		idCat = id;

		// Indexes below 10 get a leading zero, so index 3 gives "Cat03" and 12 gives "Cat12", and
		// the names sort in index order up to 99.
		if( index < 10 )
			gameObject.name = "Cat0"+index;
		else
			gameObject.name = "Cat"+index;

	}

	void OnClick(){
		FlurryController.instance.Log_Button_Press("SCREEN_SOLO", "CATEGORY ("+nameCat+")");
		quizScript.StartQuiz(idCat);
	}
}
