/*
 * Runs one quiz round: it reads a quiz from the local JSON database, preloads the question images,
 * shows the questions one at a time and records each answer with its time. When the last question
 * is answered, it computes score and gold and passes them to the user manager and the result
 * panels. StartQuiz, StartChallenge and RespondToChallenge each pick a quiz and call
 * RemplirListPicQuest, which loads images and then calls FireQuest. Each answer goes through
 * SavePlayerAnswer, which schedules the next FireQuest or EndQuiz after a short delay. Between
 * calls, idQuest counts the questions already shown and idSave lets only one answer per question
 * be saved.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SimpleJSON;

public class QuizController : MonoBehaviour {

    public FillQuestion fillQuestionScript;
	/// <summary>
	/// Handlers receive true when a question is shown and false when it has been answered.
	/// </summary>
	public delegate void EventQuiz(bool start);
	public delegate void EventEndQuiz();
    public delegate void EventStopLoading();
	public event EventQuiz NewQuestion;
	public event EventEndQuiz endQuiz;
    /// <summary>
    /// Raised only when the first question of a quiz is shown.
    /// </summary>
    public event EventStopLoading ForceStopLoadingQuest;
    int idChallengeActuel;
    /// <summary>
    /// Value of Time.timeSinceLevelLoad when the current question appeared; the timer label and the
    /// answer time are measured from it.
    /// </summary>
    float time;
    bool countDown = false;

    /// <summary>
    /// Answers of the current quiz in the order they were given; the scoring relies on this order
    /// for its streak multiplier. GetQuiz and GetSpecificQuiz clear it.
    /// </summary>
    List<AnswerPlayer> listAnswerQuiz = new List<AnswerPlayer>();
    UserManager userManScript;

    Quiz chosenQuiz;
    /// <summary>
    /// Index of the next question to show, which also equals the number of questions shown so far.
    /// </summary>
    int idQuest = 0;
    int idCategorie = 0;
    /// <summary>
    /// True until FireQuest has shown the first question of the current quiz.
    /// </summary>
    bool firstQuest = false;
    bool isChallenge = false;
    public GameObject[] Answer;
    public UILabel labelTimer;
    public UILabel labelBonusTOP;
    public UILabel labelScore;

    /// <summary>
    /// Downloaded textures keyed by question id; FireQuest looks up the picture for an image
    /// question here.
    /// </summary>
    List<PictureLinkList> listPicQuestion = new List<PictureLinkList>();

    string dataInFile;
    string dataUser;

    public UILabel labelQuizDescription;

    Challenge ActualChallenge;

    // Use this for initialization
    void Start()
    {
        // Start needs an object tagged UserManager in the scene.
        userManScript = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
        firstQuest = true;
        countDown = false;
        listPicQuestion = new List<PictureLinkList>();
    }
    /// <summary>
    /// Shows the loading panel and clears the old images. If any question of chosenQuiz has an
    /// image, it downloads them before the first question appears; otherwise it shows the first
    /// question at once.
    /// </summary>
    void RemplirListPicQuest()
    {
        HUDController.instance.ActivatePanelLoadingScene(1);
        listPicQuestion.Clear();

        // FindAll returns an empty list when no question has an image, which leads to the direct
        // FireQuest call.
        List<Question> listQuest = chosenQuiz.Questions.FindAll(o => o.ImageExist);
        firstQuest = true;
        if (listQuest.Count > 0)
        {
            StartCoroutine(yieldLoadQuest(listQuest,0));
        }
        else
        {
            FireQuest();
        }
    }

    /// <summary>
    /// Downloads one image per call and then starts itself again with i + 1, so the images load one
    /// after another. Only the call for the last index calls FireQuest. For three image questions,
    /// indices 0 and 1 take the first branch and index 2 takes the second and starts the quiz.
    /// </summary>
    IEnumerator yieldLoadQuest(List<Question> listQuest, int i)
    {
        if (listQuest.Count - 1 > i)
        {
            WWW www = new WWW(listQuest[i].Imagelink);
            yield return www;

            if (www.error == null)
            {
                PictureLinkList temp = new PictureLinkList(listQuest[i].Id, listQuest[i].Imagelink, www.texture);
                listPicQuestion.Add(temp);
            }
            else
            {
                // A failed download still adds an entry with a null texture, so FireQuest finds an
                // entry for every image question.
                PictureLinkList temp = new PictureLinkList(listQuest[i].Id, listQuest[i].Imagelink, null);
                listPicQuestion.Add(temp);
            }
            StartCoroutine(yieldLoadQuest(listQuest, i + 1));
        }
        else if (listQuest.Count - 1 == i)
        {

            WWW www = new WWW(listQuest[i].Imagelink);
            yield return www;
            if (www.error == null)
            {
                PictureLinkList temp = new PictureLinkList(listQuest[i].Id, listQuest[i].Imagelink, www.texture);
                listPicQuestion.Add(temp);
            }
            else
            {
                PictureLinkList temp = new PictureLinkList(listQuest[i].Id, listQuest[i].Imagelink, null);
                listPicQuestion.Add(temp);
            }
            FireQuest();
        }
    }

    /// <summary>
    /// Downloads a single image and stores it whatever the outcome; when last is true, it shows the
    /// first question afterwards.
    /// </summary>
    IEnumerator yieldLoadPic(int id,string url, bool last)
    {
        WWW www = new WWW(url);
        yield return www;
        PictureLinkList temp = new PictureLinkList(id, url, www.texture);
        listPicQuestion.Add(temp);

        if (last)
        {
            FireQuest();
        }
    }


    /// <summary>
    /// Solo start: uses up one try, resets the labels and takes a random quiz of the category.
    /// </summary>
    public void StartQuiz(int idCat)
    {
        userManScript.UseTry();
        labelBonusTOP.text = userManScript.UserMan._NbrBonus.ToString();
        labelScore.text = "0";
        isChallenge = false;
        // GetQuiz also resets idQuest, the answer list and idCategorie, so it must run before the
        // image loading and the first FireQuest.
        chosenQuiz = new Quiz(GetQuiz(idCat));
        RemplirListPicQuest();
    }


    /// <summary>
    /// Takes the bid from the player's gold, keeps a copy of the challenge and loads the same quiz
    /// the challenger played, chosen by category and quiz id.
    /// </summary>
    public void RespondToChallenge(Challenge challenge)
    {

        userManScript.PreleverBid(challenge.Bid);
        ActualChallenge = new Challenge(challenge);
        labelBonusTOP.text = userManScript.UserMan._NbrBonus.ToString();
        labelScore.text = "0";
        idChallengeActuel = challenge.IdChallenge;
        isChallenge = true;
        chosenQuiz = new Quiz(GetSpecificQuiz(challenge.Id_Cat,challenge.Id_Quiz));
        RemplirListPicQuest();
    }

    /// <summary>
    /// Starts a new challenge with a random quiz of the challenge's category, after taking the bid
    /// from the player's gold.
    /// </summary>
    public void StartChallenge(Challenge challenge)
    {

        userManScript.PreleverBid(challenge.Bid);
        int idCat = challenge.Id_Cat;

        labelBonusTOP.text = userManScript.UserMan._NbrBonus.ToString();
        labelScore.text = "0";

        idChallengeActuel = challenge.IdChallenge;
        isChallenge = true;
        chosenQuiz = new Quiz(GetQuiz(idCat));
        RemplirListPicQuest();
        // The chosen quiz id is written into the passed challenge before it is copied, so
        // ActualChallenge records which quiz was played.
        challenge.Id_Quiz = chosenQuiz.Id;
        ActualChallenge = new Challenge(challenge);
    }
    
    /// <summary>
    /// Shows the next question. It puts the score of the answers so far on the label, re-enables
    /// the answer buttons and starts the timer. It then fills the question UI and advances idQuest.
    /// </summary>
    public void FireQuest()
    {
        int score;
        HUDController.instance.ActivatePanelQuestions();

        score = 0;
        score = ProcessScore();
        labelScore.text = score.ToString();
        for (int i = 0; i < Answer.Length; i++)
        {
            Answer[i].SetActive(true);
        }
        time = Time.timeSinceLevelLoad;
        countDown = true;

        if (!firstQuest)
        {
            NewQuestion(true);
        }
        else
        {
            NewQuestion(true);
            // On the first question idQuest is 0, so idSave becomes 1; after the increment at the
            // end idQuest is also 1, so SavePlayerAnswer accepts the first answer.
            idSave = idQuest + 1;
            labelQuizDescription.text = "QUIZ : " + chosenQuiz.Title;
            ForceStopLoadingQuest();
            firstQuest = false;
        }

        if (chosenQuiz.Questions[idQuest].ImageExist)
        {
            // The Find succeeds because the image loader adds one entry per image question,
            // although its texture may be null.
            fillQuestionScript.FillQuestionButtonWithPic(chosenQuiz.Questions[idQuest], userManScript.UserMan, idQuest + 1, listPicQuestion.Find(o => o.idQuest == chosenQuiz.Questions[idQuest].Id).texture);
        }
        else
        {
            fillQuestionScript.FillQuestionButton(chosenQuiz.Questions[idQuest], userManScript.UserMan, idQuest + 1);
        }
        // Incremented after filling, so the number passed above is the 1-based position of the
        // question being shown.
        idQuest += 1;
    }


    int idSave = 0;

    /// <summary>
    /// Accepts an answer only when idSave equals idQuest, so a second answer to the same question
    /// is ignored. It starts the delayed move to the next question, stops the timer and records the
    /// answer with its elapsed time. The coroutine's first step is a 0.6 s wait, so the answer is
    /// already stored when FireQuest or EndQuiz runs.
    /// </summary>
    public void SavePlayerAnswer(Question _quest, int id_Answer)
    {
        if (idSave == idQuest)
        {
            FireEventAnswer();
            idSave+= 1;
            NewQuestion(false);
            countDown = false;

            // The chosen answer is found by id among the question's answers; its time is seconds
            // since the question was shown.
            listAnswerQuiz.Add(new AnswerPlayer(_quest.Id, _quest.Texte, id_Answer, _quest.Answers.Find(o => o.Id == id_Answer).Texte, _quest.Answers.Find(o => o.Id == id_Answer).IsRightAnswer, Time.timeSinceLevelLoad - time));
            listAnswerQuiz[listAnswerQuiz.Count - 1].ExistLink = _quest.LinkExist;
            listAnswerQuiz[listAnswerQuiz.Count - 1].LinkURL = _quest.LinkText;
        }
    }


    /// <summary>
    /// Formats a number of seconds as mm:ss, or h:mm:ss when there are hours. For example, 75
    /// seconds gives 01:15. The whole time is rounded first, so 59.6 seconds shows as 01:00.
    /// </summary>
    public string FormatTime(float _time)
    {
        int secondes;
        int minutes;
        int heures = 0;
        string str;

        secondes = Mathf.RoundToInt(_time) % 60;
        // Minutes come from the time minus the seconds already taken. For 3725 s: secondes is 5
        // and minutes is 62; the hour branch then gives 1 hour and 2 minutes, so the result is
        // 1:02:05.
        minutes = Mathf.RoundToInt((_time - secondes) / 60f);

        if (minutes >= 60)
        {
            heures = Mathf.RoundToInt(minutes / 60);
            minutes = Mathf.RoundToInt(minutes % 60);
        }
        if (secondes < 10)
        {
            str = "0" + secondes.ToString();
        }
        else
        {
            str = secondes.ToString();
        }
        if (minutes < 10)
        {
            str = "0" + minutes.ToString() + ":" + str;
        }
        else
        {
            str = minutes.ToString() + ":" + str;
        }

        if (heures > 0)
        {
            str = heures.ToString() + ":" + str;
        }

        return str;
    }

    /// <summary>
    /// Restarts the question timer so that time spent before this call is not counted in the answer
    /// time.
    /// </summary>
    public void InitQuestAfterLoading()
    {
        time = Time.timeSinceLevelLoad;
    }
    /// <summary>
    /// While a question is open, the label shows the elapsed seconds with two decimals.
    /// </summary>
    void FixedUpdate()
    {
        if (countDown)
        {
            labelTimer.text = "" + (Time.timeSinceLevelLoad - time).ToString("f2");
        }
        

    }

    public void FireEventAnswer()
    {
        StartCoroutine(waitToStartNewQuest());
    }

    /// <summary>
    /// idQuest was already advanced by FireQuest, so when it reaches the question count the quiz
    /// ends instead.
    /// </summary>
    IEnumerator waitToStartNewQuest()
    {
        yield return new WaitForSeconds(0.6f);

        if (idQuest < chosenQuiz.Questions.Count)
        {
            FireQuest();
        }
        else
        {
            EndQuiz();
        }
    }


    /// <summary>
    /// Raises endQuiz and shows an interstitial ad placement, then computes score and gold and adds
    /// the gold to the user. It updates the profile statistics, category score and general score
    /// and saves the user. It then counts the game in PlayerPrefs and opens the solo or challenge
    /// result panel.
    /// </summary>
    public void EndQuiz()
    {
        endQuiz();
        Chartboost.CBBinding.showInterstitial("end_game_placement");
        
        int score = 0;
        int scoreCat;
        string _NameCat ="";
        int _Gold = 0;
        score = ProcessScore();

        _Gold = ProcessGold();
        userManScript.UserMan.Gold = userManScript.UserMan.Gold + _Gold;

        int numberCorrectAnswer = listAnswerQuiz.FindAll(o => o.IsRightAnswer == true).Count;

        // The profile is updated before GetCatScore runs, so the category score already includes
        // this game.
        userManScript.saveScoreInfoInProfile(idCategorie, score, _Gold, isChallenge);

        scoreCat = userManScript.GetCatScore(idCategorie, isChallenge);
        // The category is looked up first among the user's free categories, then among the owned
        // ones.
        if (userManScript.UserMan._ListCategorie.Exists(o => o.Id == idCategorie))
        {
            _NameCat = userManScript.UserMan._ListCategorie.Find(o => o.Id == idCategorie).Name;
            userManScript.UserMan._ListCategorie.Find(o => o.Id == idCategorie).Score = scoreCat;
        }
        else
        {
            _NameCat = userManScript.UserMan._ListCategorie_Owned.Find(o => o.Id == idCategorie).Name;
            userManScript.UserMan._ListCategorie_Owned.Find(o => o.Id == idCategorie).Score = scoreCat;
        }
        userManScript.UserMan._Score = userManScript.GetGeneralScore();
        userManScript.SaveUserInfo();

        if (isChallenge)
        {
            int nbrChallenge = 0;
            nbrChallenge = PlayerPrefs.GetInt("nbr_game_challenge");
            nbrChallenge += 1;
            PlayerPrefs.SetInt("nbr_game_challenge", nbrChallenge);

            // The score goes to player 1 when the user's id on the challenge's platform matches
            // Id1, otherwise to player 2.
            if (ActualChallenge.Id1 == userManScript.UserMan.retrievePlatformID(ActualChallenge.Plateform))
            {
                ActualChallenge.P1_score = score;
            }
            else
            {
                ActualChallenge.P2_score = score;
            }

           
            // The challenger's result panel gets no challenge object; the responding player's
            // panel gets ActualChallenge.
            if (ActualChallenge.isUserChallenger(userManScript.UserMan.retrievePlatformID(ActualChallenge.Plateform)))
            {
                HUDController.instance.ActivatePanelResultChallenge(listAnswerQuiz, score, scoreCat, userManScript.UserMan._Score, _Gold, idCategorie, true,null);

            }
            else
            {
                HUDController.instance.ActivatePanelResultChallenge(listAnswerQuiz, score, scoreCat, userManScript.UserMan._Score, _Gold, idCategorie, false, ActualChallenge);
            }
            GameObject.FindGameObjectWithTag("ChallengeController").GetComponent<ChallengeController>().EndChallenge(ActualChallenge);
            

        }
        
        else
        {
            int nbrSolo = 0;
            nbrSolo = PlayerPrefs.GetInt("nbr_game_solo");
            nbrSolo += 1;
            PlayerPrefs.SetInt("nbr_game_solo", nbrSolo);
         
            HUDController.instance.ActivatePanelResultSolo(listAnswerQuiz, score, scoreCat, userManScript.UserMan._Score, _Gold, idCategorie);
        }
        
        ///Notifier fin du jeu (Flurry)
        FlurryController.instance.Log_quiz_Ended(_NameCat, score, !isChallenge);

    }
   
    /// <summary>
    /// Each right answer earns ceil((1000 - |ln(10t)| * 100) * 2^streak), where t is its time in
    /// seconds and streak counts the right answers just before it; a wrong answer resets the
    /// streak. An answer at t = 0.1 s gives 1000 points. Two right answers at 1 s each give 770 +
    /// 1540 = 2310, because 1000 - 230.26 = 769.74 rounds up to 770 and doubling gives 1539.48,
    /// which rounds up to 1540.
    /// </summary>
    int ProcessScore()
    {
        int score = 0;
        int multiplicateur = 0;
        foreach(AnswerPlayer ans in listAnswerQuiz)
        {
            if (ans.IsRightAnswer == true)
            {
                score += Mathf.CeilToInt((1000 - Mathf.Abs(Mathf.Log(ans.Time * 10) * 100)) * Mathf.Pow(2, multiplicateur));
                multiplicateur += 1;
            }
            else
            {
                multiplicateur = 0;
            }
        }

        return score;
    }

    /// <summary>
    /// Sums the same points as ProcessScore. Dividing by 500 uses ints, so the result is truncated
    /// before CeilToInt: 2310 points give 4 gold.
    /// </summary>
    int ProcessGold()
    {
        int score = 0;
        int multiplicateur = 0;
        foreach (AnswerPlayer ans in listAnswerQuiz)
        {
            if (ans.IsRightAnswer == true)
            {
                score += Mathf.CeilToInt((1000 - Mathf.Abs(Mathf.Log(ans.Time * 10) * 100)) * Mathf.Pow(2, multiplicateur));
                multiplicateur += 1;
            }
            else
            {
                multiplicateur = 0;
            }
        }

        return Mathf.CeilToInt(score / 500);
    }







    /// <summary>
    /// Finds a category by id and then a quiz by id inside it. If the quiz id is not found, a quiz
    /// of the category is picked as GetQuiz does. Like GetQuiz, it also resets the state for the
    /// current quiz.
    /// </summary>
    public Quiz GetSpecificQuiz(int cat_id,int id_Quiz)
    {
        idCategorie = cat_id;
        idQuest = 0;
        listAnswerQuiz.Clear();

        // The whole database file is read and parsed on every call.
        dataInFile = File.ReadAllText(Application.persistentDataPath + "/bdq.txt");
        Quiz quiz = new Quiz();

        //Ici on cherche le quiz qui doit être jouer,

        //si la database contient plusieurs catégories avec des id inconnu a l'avance
        int indexCategorie = -1; // permet de mettre le compteur si ya pas de catégorie correspondante
        JSONNode jsonData = JSON.Parse(dataInFile); //json data
        {
            int sizeParam = jsonData["data"]["categories"].Count;
            for (int i = 0; i < sizeParam; i += 1)
            {
                if (jsonData["data"]["categories"][i]["id"].AsInt == cat_id)
                {
                    indexCategorie = i;
                    break;
                }
            }
        }
        //ICI on recupère la liste des quiz de la catégorie
        int sizeQuiz = 0;
        // If no category matches, indexCategorie stays -1 and the lookup is done with that index.
        sizeQuiz = jsonData["data"]["categories"][indexCategorie]["quiz_list"].Count;

        // When no quiz id matches, quiz keeps the Id that the check below compares with -1, and
        // GetQuiz then picks a random quiz.
        for (int i = 0; i < sizeQuiz; i += 1)
        {
            if (jsonData["data"]["categories"][indexCategorie]["quiz_list"][i]["id"].AsInt == id_Quiz)
            {
                quiz.fromJsonToObject(jsonData["data"]["categories"][indexCategorie]["quiz_list"][i]);
                break;
            }
        }
        if (quiz.Id == -1)
        {
            quiz = GetQuiz(cat_id);
        }
        return quiz;
    }



    public Quiz GetQuiz(int cat_id)
    {
        idCategorie = cat_id;
        idQuest = 0;
        listAnswerQuiz.Clear();

        dataInFile = File.ReadAllText(Application.persistentDataPath + "/bdq.txt");
        Quiz quiz = new Quiz();

        //Ici on cherche le quiz qui doit être jouer,

        //si la database contient plusieurs catégories avec des id inconnu a l'avance
        int indexCategorie = -1; // permet de mettre le compteur si ya pas de catégorie correspondante
        JSONNode jsonData = JSON.Parse(dataInFile); //json data
        {
            int sizeParam = jsonData["data"]["categories"].Count;
            for (int i = 0; i < sizeParam; i += 1)
            {
                // The id is read as text and parsed with int.Parse, which throws on a non-numeric
                // id.
                if (int.Parse(jsonData["data"]["categories"][i]["id"].Value.ToString()) == cat_id)
                {
                    indexCategorie = i;
                    break;
                }
            }
        }
        //ICI on recupère la liste des quiz de la catégorie
        int indexRandomQuiz = 0;
        // Random.Range with ints excludes the upper bound, so the index is always less than the
        // quiz count.
        indexRandomQuiz = UnityEngine.Random.Range(0, jsonData["data"]["categories"][indexCategorie]["quiz_list"].Count);
        quiz.fromJsonToObject(jsonData["data"]["categories"][indexCategorie]["quiz_list"][indexRandomQuiz]);

        return quiz;
    }
}
