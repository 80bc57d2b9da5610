/*
 * Drives one answer button of a quiz question: FillAnswer loads an Answer and its Question and
 * picks the right or wrong sound, and OnClick colours the button and reports the choice through
 * QuizController.SavePlayerAnswer. Whether the button can be clicked follows events. endQuiz and
 * the HUD's desactiveButtons turn the collider off and set isloading. ReactiveButtons clears
 * isloading and resets the look. NewQuestion calls ChangeColor, which does nothing while isloading
 * is set.
 */
using UnityEngine;

public class AnswerScript : MonoBehaviour {

    private UIPlaySound playSound;

    public AudioClip rightAnswer;
    public AudioClip WrongAnswer;

    public QuizController QuizControllerScript;

    // Attribut de la réponse
    public int idAnswer;
    public bool isRight;
    public UILabel textAnswer;
    public UILabel nombreAnswer;
    public UISprite background;
    Question quest;
    /// <summary>
    /// While this is true, ChangeColor ignores NewQuestion, so the button stays inert from Start
    /// until the HUD raises ReactiveButtons.
    /// </summary>
    bool isloading;
    bool isSbscribed;
	

    public void FillAnswer(Answer _answer, Question _quest)
    {
        // Fetched here as well, so FillAnswer works even if it is called before Start.
        if (playSound == null)
        {
            playSound = gameObject.GetComponent<UIPlaySound>();
        }
        idAnswer = _answer.Id;
        isRight = _answer.IsRightAnswer;

        textAnswer.text = _answer.Texte;
        // The stored Question is the one sent to SavePlayerAnswer when this button is clicked.
        quest = new Question(_quest); 

        if (isRight)
        {
			playSound.audioClip = rightAnswer;
        }
        else
        {
			playSound.audioClip = WrongAnswer;
        }
    }
	
	void OnEnable()
	{
		// Each += here is undone in OnDisable, so a disabled button gets none of these callbacks;
		// HUDController.instance must already exist at this point.
		QuizControllerScript.endQuiz += DesactiveColliderButton;
		HUDController.instance.desactiveButtons += DesactiveColliderButton;
		HUDController.instance.ReactiveButtons += ReactiveColliderButton;
	}
	void OnDisable()
	{
		QuizControllerScript.endQuiz -= DesactiveColliderButton;
		HUDController.instance.desactiveButtons -= DesactiveColliderButton;
		HUDController.instance.ReactiveButtons -= ReactiveColliderButton;
	}
	
	public void DesactiveColliderButton()
	{
		isloading = true;
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	private void ReactiveColliderButton()
	{
		isloading = false;
		ChangeColor(true);
	}

    void Awake()
    {
        isSbscribed = false;
        // NewQuestion is subscribed once here and, unlike the other events, is not removed in
        // OnDisable.
        subscribe();
    }

    void Start()
    {
        DesactiveColliderButton();
        playSound = gameObject.GetComponent<UIPlaySound>();
    }

    void subscribe()
    {
        QuizControllerScript.NewQuestion += ChangeColor;
        isSbscribed = true;
    }

	void ChangeColor(bool start)
	{		
		if(!isloading)
		{
			// true restores the neutral look and makes the button clickable; false locks it and
			// highlights it only if it is the right answer, so a wrong pick keeps the red look
			// that OnClick gave it.
			if(start)
			{
	            background.color = Color.white;
	            background.spriteName = "answer";
	            textAnswer.color = new Color(0.54f, 0.55f, 0.56f);
	            nombreAnswer.color = new Color(0.54f, 0.55f, 0.56f);
	            gameObject.GetComponent<BoxCollider>().enabled = true;
			}else
			{
				gameObject.GetComponent<BoxCollider>().enabled = false;
				if(isRight)
		        {
		            background.color = Color.white;
		            background.spriteName = "right_answer";
		            textAnswer.color = new Color(0f, 0.56f, 0.0f);
		            nombreAnswer.color = new Color(0f, 0.56f, 0.0f);
		        }
			}
		}
	}

    void OnClick()
    {
        if (isRight)
        {
            background.spriteName = "right_answer";
            background.color = Color.white;
            textAnswer.color = new Color(0f, 0.56f, 0.0f);
            nombreAnswer.color = new Color(0f, 0.56f, 0.0f);
        }
        else
        {
            background.spriteName = "wrong_answer";
            background.color = Color.white;

            textAnswer.color = new Color(0.7f, 0.06f, 0.01f);
            nombreAnswer.color = new Color(0.7f, 0.06f, 0.01f);
        }

        QuizControllerScript.SavePlayerAnswer(quest, idAnswer);
    }
	
}
