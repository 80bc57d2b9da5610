using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Affichage de la fin du quiz.
/// REPONSE I / REPONSE II / REPONSE III
/// Temps de réponse 
/// Bonne ou mauvaise réponse.C'est les sprites qui changent de couleur.(QUESTION/LABEL_QUESTEXPLICATION/SPRITE_BAHAMA_QST_FOND/SPRITE_BAHAMA_QST_TEXT).
/// Article liens.
/// 
/// Mode clasmique :
/// Score / score total
/// gold
/// 
/// Mode Challenge :
/// Les noms,les score,score total,niveau,les gold,la bande de fin.
/// 
/// </summary>
public class ResultController : MonoBehaviour
{
	/// <summary>
	/// The per-question arrays below are indexed by answer position, so each must hold at least as
	/// many entries as the answer list passed to FillPanel or FillPanelDefi.
	/// </summary>
	public UILabel[] questAnswerLabel;
	public UILabel[] questLabel;
	public UILabel[] timeLabel;
	public UISprite[] spriteBG;
	public UISprite[] spriteBGArticle;
	public UISprite[] spriteBGAnswer;
	public UISprite[] spriteBGTimer;
	public GameObject[] ArticleLink;
	
	public UILabel labelChallengerName;
	public UILabel labelChallengerWins;
	public UILabel labelChallengedName;
	public UILabel labelChallengedWins;
	public UILabel labelChallengerScore;
	public UILabel labelChallengedScore;
	public UILabel labelWinOrLoseChallenger;
	public UILabel labelWinOrLoseChallenged;
	public ChallengeController challengeController;
	
	public GameObject pickHandlerChallenger;
	public GameObject pickHandlerChallenged;
	
	public UILabel NameUser;
	public UILabel GoldUser;
	public UILabel UserScore;
	public UILabel ScoreGeneral;
	public UILabel ScoreCat;
	
	public GameObject UserPic;
	/// <summary>
	/// Des que le jeu est fini on remplit le panel.En mode classique voir le fonction FillPanel.
	/// En mode défi.C'est a FillPanelDefi
	/// </summary>
	/// <param name="listAnswerQuiz">List answer quiz.</param>
	/// <param name="userInfo">User info.</param>
	/// <param name="scoreUser">Score user.</param>
	/// <param name="scoreCat">Score cat.</param>
	public void FillPanel(List<AnswerPlayer> listAnswerQuiz, User userInfo, int scoreUser, int scoreCat)
	{
		NameUser.text = userInfo.Name;
		GoldUser.text = userInfo.Gold.ToString();
		UserScore.text = scoreUser.ToString();
		ScoreGeneral.text = userInfo._Score.ToString();
		ScoreCat.text = scoreCat.ToString();
		// Only the answers given are filled; rows beyond listAnswerQuiz.Count keep whatever the
		// previous game left in them.
		for(int i = 0; i < listAnswerQuiz.Count;i++){
			char rep = 'A';
			// Turns the zero-based AnswerId into a letter: 0 gives 'A', 2 gives 'C'.
			for(int j = 0; j < listAnswerQuiz[i].AnswerId;j++){
				rep++;
			}
			questAnswerLabel[i].text = "REPONSE " + rep;
			// "f2" keeps two decimals, so 3.456 seconds shows as "3.46s".
			timeLabel[i].text = listAnswerQuiz[i].Time.ToString("f2")+"s";
			ChangeBGAnswer(false,listAnswerQuiz[i].IsRightAnswer,i);
			if(listAnswerQuiz[i].ExistLink){
				ArticleLink[i].SetActive(true);
				ArticleLink[i].GetComponent<ButtonArticles>().initButtonArticle(listAnswerQuiz[i].LinkURL);
			}else{
				ArticleLink[i].SetActive(false);
			}
		}
		
		// The picture is only fetched when a profile link is set; otherwise UserPic keeps its
		// current content.
		if(userInfo.LinkImgProfile != string.Empty){
			StartCoroutine(YieldTextureAppliquer(userInfo.LinkImgProfile,UserPic));
		}
		
	}
	/// <summary>
	/// Changes the BGA nswer.
	/// </summary>
	/// <param name="isChallenge">Si on et dans le mode Challenge ou pas.</param>
	/// <param name="isWright">Si la reponse est juste ou fausse.</param>
	/// <param name="position">La position dans la liste.</param>
	private void ChangeBGAnswer(bool isChallenge,bool isWright,int position){
		
		// Challenge and solo use different sprite sets and tints, so the sprite names in each
		// branch must exist in the atlas used by that screen.
		if(isChallenge){
			if(isWright){
				questLabel[position].color = Color.white;
				questLabel[position].effectColor = ConvertColor(65,97,29);
				
				questAnswerLabel[position].color = ConvertColor(209,254,123);
				questAnswerLabel[position].effectColor = ConvertColor(65,97,29);
				
				spriteBGArticle[position].spriteName = "Article-green";
				spriteBGAnswer[position].spriteName = "Bg-wright-answer";
				spriteBGTimer[position].spriteName = "Time-green";

			}else{
				questLabel[position].color = Color.white;
				questLabel[position].effectColor = ConvertColor(53,51,51);
				
				questAnswerLabel[position].color = ConvertColor(245,35,11);
				questAnswerLabel[position].effectColor = ConvertColor(53,51,51);
				
				spriteBGArticle[position].spriteName = "Article-red";
				spriteBGAnswer[position].spriteName = "Bg-wrong-answer";
				spriteBGTimer[position].spriteName = "Time-red";
			}
		}else{
			if(isWright){
				
				questLabel[position].color = Color.white;
				questLabel[position].effectColor = ConvertColor(27,98,59);
				
				questAnswerLabel[position].color = ConvertColor(208,254,114);
				questAnswerLabel[position].effectColor = ConvertColor(27,98,59);
				
				spriteBGArticle[position].spriteName = "btn_article_green";
				spriteBGAnswer[position].spriteName = "btn_green";
				spriteBGTimer[position].spriteName = "time-field_green";
			}else{
				
				questLabel[position].color = Color.white;
				questLabel[position].effectColor = ConvertColor(66,54,48);
				
				questAnswerLabel[position].color = ConvertColor(248,97,0);
				questAnswerLabel[position].effectColor = ConvertColor(66,54,48);
				
				spriteBGArticle[position].spriteName = "btn_article_orange";
				spriteBGAnswer[position].spriteName = "Bg-wrong-answer";
				spriteBGTimer[position].spriteName = "time_field_orange";
			}
		}
	}

	/// <summary>
	/// Convert the  color from int to float.
	/// </summary>
	/// <returns>The color.</returns>
	/// <param name="r">The red component.</param>
	/// <param name="g">The green component.</param>
	/// <param name="b">The blue component.</param>
	private Color ConvertColor(int r,int g,int b){
		// Takes 0–255 channel values and scales them to Unity's 0–1 range, for example 255 becomes
		// 1.0 and 65 becomes about 0.255. Alpha is left at 1.
		return new Color(r/255f,g/255f,b/255f);
	}
	/// <summary>
	/// Fills the panel defi.
	/// </summary>
	/// <param name="listAnswerQuiz">List answer quiz.</param>
	/// <param name="ActualChallenge">Actual challenge.</param>
	/// <param name="userInfo">User info.</param>
	/// <param name="scoreUser">Score user.</param>
	public void FillPanelDefi(List<AnswerPlayer> listAnswerQuiz,Challenge ActualChallenge,User userInfo,int scoreUser){
		
		string idUser = string.Empty;
		// The same user has a different ID on each platform, so the challenge's platform decides
		// which ID is used for the side lookups below.
		idUser = userInfo.retrievePlatformID(ActualChallenge.Plateform);
		
		// The challenger sends their score with sendDefi and gets no Win or Lose text yet; the
		// challenged player answers with AnswerDefi, and only then are both results known.
		if(ActualChallenge.isUserChallenger(idUser)){
			
			ActualChallenge.sendDefi(scoreUser);
			labelChallengerName.text = "Moi";
			labelChallengerWins.text = userInfo.Gold.ToString();
			
			labelChallengedName.text = ActualChallenge.FriendsName(idUser);
			labelChallengedWins.text = "0";
			
			labelChallengerScore.text = ActualChallenge.ScoreUser(idUser).ToString();
			labelChallengedScore.text = ActualChallenge.ScoreFriends(idUser).ToString();
			
			labelWinOrLoseChallenger.text = string.Empty;
			labelWinOrLoseChallenged.text = string.Empty;
			
			StartCoroutine(YieldTextureAppliquer(ActualChallenge.UserPic(idUser),pickHandlerChallenger));
			StartCoroutine(YieldTextureAppliquer(ActualChallenge.FriendsPic(idUser),pickHandlerChallenged));
			
			challengeController.UpdateChallenge(ActualChallenge);
		}else{
			
			ActualChallenge.AnswerDefi(scoreUser);
			labelChallengedName.text = "Moi";
			labelChallengedWins.text = userInfo.Gold.ToString();
			
			labelChallengerName.text = ActualChallenge.FriendsName(idUser);
			labelChallengerWins.text = "0";
			
			labelChallengedScore.text = ActualChallenge.ScoreUser(idUser).ToString();
			labelChallengerScore.text = ActualChallenge.ScoreFriends(idUser).ToString();
			
			StartCoroutine(YieldTextureAppliquer(ActualChallenge.UserPic(idUser),pickHandlerChallenged));
			StartCoroutine(YieldTextureAppliquer(ActualChallenge.FriendsPic(idUser),pickHandlerChallenger));
			
			// The challenged side wins a tie, as in the challenge result popup. A side shows Win
			// only with a score above zero, so at 0 to 0 both sides show "Loose".
			if(ActualChallenge.ScoreFriends(idUser) > scoreUser){
				
				if(ActualChallenge.ScoreFriends(idUser) > 0){
					labelWinOrLoseChallenger.text = "Win";
					labelWinOrLoseChallenger.color = ConvertColor(190,250,0);
					labelWinOrLoseChallenger.effectColor = ConvertColor(95,61,0);
					labelChallengerScore.color = ConvertColor(190,250,0);
					labelChallengerScore.effectColor = ConvertColor(95,61,0);
				}else{
					labelWinOrLoseChallenger.text = "Loose";
					labelWinOrLoseChallenger.effectColor = ConvertColor(71,21,15);
					labelWinOrLoseChallenger.color = ConvertColor(254,50,26);
					labelChallengerScore.effectColor = ConvertColor(71,21,15);
					labelChallengerScore.color = ConvertColor(254,50,26);
				}
				
				labelWinOrLoseChallenged.text = "Loose";
				labelWinOrLoseChallenged.effectColor = ConvertColor(71,21,15);
				labelWinOrLoseChallenged.color = ConvertColor(254,50,26);
				labelChallengedScore.effectColor = ConvertColor(71,21,15);
				labelChallengedScore.color = ConvertColor(254,50,26);
					
			}else{
				labelWinOrLoseChallenger.text = "Loose";
				labelWinOrLoseChallenger.effectColor = ConvertColor(71,21,15);
				labelWinOrLoseChallenger.color = ConvertColor(254,50,26);
				labelChallengedScore.color = ConvertColor(190,250,0);
				labelChallengedScore.effectColor = ConvertColor(95,61,0);
				
				if(scoreUser > 0){
					labelWinOrLoseChallenged.text = "Win";
					labelWinOrLoseChallenged.color = ConvertColor(190,250,0);
					labelWinOrLoseChallenged.effectColor = ConvertColor(95,61,0);
					labelChallengerScore.effectColor = ConvertColor(71,21,15);
					labelChallengerScore.color = ConvertColor(254,50,26);
				}else{
					labelWinOrLoseChallenged.text = "Loose";
					labelWinOrLoseChallenged.effectColor = ConvertColor(71,21,15);
					labelWinOrLoseChallenged.color = ConvertColor(254,50,26);
					labelChallengedScore.effectColor = ConvertColor(71,21,15);
					labelChallengedScore.color = ConvertColor(254,50,26);
				}
			}

			challengeController.AcceptChallenge(ActualChallenge);
		}

		// This does the same per-answer filling as FillPanel, but passes isChallenge as true so
		// the challenge sprite set is used.
		for(int i = 0; i < listAnswerQuiz.Count;i++){
			char rep = 'A';
			for(int j = 0; j < listAnswerQuiz[i].AnswerId;j++){
				rep++;
			}
			questAnswerLabel[i].text = "REPONSE " + rep;
			timeLabel[i].text = listAnswerQuiz[i].Time.ToString("f2")+"s";
			ChangeBGAnswer(true,listAnswerQuiz[i].IsRightAnswer,i);
			
			if(listAnswerQuiz[i].ExistLink){
				ArticleLink[i].SetActive(true);
				ArticleLink[i].GetComponent<ButtonArticles>().initButtonArticle(listAnswerQuiz[i].LinkURL);
			}else{
				ArticleLink[i].SetActive(false);
			}
		}
	}
	
	//Format hh:mm:ss
	public string FormatTime(float _time){
		int hours = 0;
		int minutes;
		int seconds = 0;
		

		 // The whole time is rounded up first, so 59.2 rolls over to "01:00". For example, 125.5
		 // gives 6 seconds and 2 minutes, shown as "02:06".
		 seconds = Mathf.CeilToInt(_time) % 60;
		minutes = Mathf.RoundToInt((_time - seconds) / 60);
		// Hours only appear once minutes reach 60; below that the format is mm:ss.
		if(minutes >= 60)
		{
			// Integer division is already done before RoundToInt, so 130 minutes becomes 2 hours
			// and 10 minutes.
			hours = Mathf.RoundToInt(minutes / 60);
			minutes = Mathf.RoundToInt(minutes % 60);
		}

		string result;
		if(seconds < 10) {
			result = "0" + seconds.ToString();
		} else {
			result = seconds.ToString();
		}
		if(minutes < 10) {
			result = "0" + minutes.ToString() + ":" + result;
		} else {
			result = minutes.ToString() + ":" + result;
		}
		if(hours > 0) {
			result = hours.ToString() + ":" + result;
		}
		return result;
	}
	
	
	//Fonction qui sert à appliquer la texture sur le widget UITexture
	private void AppliquerTexture(Texture2D tex, GameObject TextureObject)
	{
		// Each call adds a new UITexture child, so applying a picture again to the same holder
		// stacks another widget on top of the old one.
		UITexture SpriteTexture = NGUITools.AddWidget<UITexture>(TextureObject);
		
         SpriteTexture.material = new Material(Shader.Find("Unlit/Transparent Colored"));
		
		SpriteTexture.material.mainTexture = tex;
		SpriteTexture.MakePixelPerfect();

		// A z scale of 0 flattens the widget onto the UI plane.
		SpriteTexture.transform.localScale = new Vector3(1,1,0);
	}
	
	//Fonction coroutine pour récupérer la texture à partir d'un lien et ensuite l'appliquer sur la sprite 
	IEnumerator YieldTextureAppliquer(string linkPicture, GameObject TextureObject)
	{
		// The coroutine waits for the download to finish, then applies its texture unless it
		// failed.
		WWW www = new WWW(linkPicture);
        yield return www;
		if (www.error != null) yield break;

        Texture2D tex = www.texture;
		
		AppliquerTexture(tex,TextureObject);
	}
}
