/*
 * Animates a loading sprite shown before in-game screens: a question, the leaderboard, the friends
 * list or the challenge list. Each Activate method records the coming screen in scene, resets the
 * sprite and starts a frame loop that steps every 0.3 s. When the loop ends, the matching
 * Desactivate method runs and closes the HUD loading panel. The loop stops only once
 * stillProcessing has been cleared, at least 3 seconds have passed and the sprite number is 16.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScriptLoadingInGame : MonoBehaviour {
	
	private bool stillProcessing=false;
	/// <summary>
	/// Holds the screen being loaded: 1 question, 2 leaderboard, 3 friends list, 4 challenge list.
	/// Any other value ends the loop without calling a Desactivate method.
	/// </summary>
	private int scene;
	#region Our object
	public QuizController quizScript;
	public LeaderBoardController leaderboardScript;
	#endregion
	#region Variable to launch Loading Screen
	//Last time you just start to load
	private float timaStart=0f;
	#endregion
	
	#region Variable for Animation 
	public UISprite spriteChargement;
	#endregion

	
	#region Loading in Game
	public void ActivateLoaderBeforQuestion ()
	{
		scene= 1;
		// The quiz controller's stop event clears stillProcessing; DesactiveLoaderBeforQuestion
		// unsubscribes before it initialises the question.
		quizScript.ForceStopLoadingQuest += this.ForceStopLoadingQuest;

		spriteChargement.spriteName ="1";
		StartLoadingScene ();
	}
	
	public void DesactiveLoaderBeforQuestion ()
	{
		quizScript.ForceStopLoadingQuest -= this.ForceStopLoadingQuest;
		quizScript.InitQuestAfterLoading ();
		HUDController.instance.DesactivePanelLoadingScene ();
	}
	#endregion
	#region Leaderboard
	public void ActivateLoaderBeforClassement ()
	{
		scene=2;
		leaderboardScript.ForceStopLoadingClassement += this.ForceStopLoadingQuest;
		spriteChargement.spriteName ="1";
		StartLoadingScene ();
	}
	
	public void DesactiveLoaderBeforClassement ()
		{
		leaderboardScript.EnableButtonAfterDesactive ();
		leaderboardScript.ForceStopLoadingClassement -= this.ForceStopLoadingQuest;

		HUDController.instance.tempidRetourScreen = 1;
		HUDController.instance.DesactivePanelLoadingScene ();
	}
	#endregion
	#region List Friends
	public void ActivateLoaderBeforListFriends ()
	{
		scene=3;
		spriteChargement.spriteName ="1";
		StartLoadingScene ();
	}
	
	public void DesactiveLoaderBeforListFriends ()
	{
		HUDController.instance.tempidRetourScreen = 5;
		HUDController.instance.DesactivePanelLoadingScene ();
	}
	#endregion

	#region Defi List
	public void ActivateLoaderBeforDefiList ()
	{
		scene=4;
		spriteChargement.spriteName ="1";
		StartLoadingScene ();
	}

	public void DesactiveLoaderBeforDefiList ()
	{
		HUDController.instance.tempidRetourScreen = 3;
		HUDController.instance.DesactivePanelLoadingScene ();
	}
	#endregion
	void Awake () {
		scene=0;

	}
	
	#region Function Loading Scene
	public void StartLoadingScene(){
		timaStart=Time.timeSinceLevelLoad;
		stillProcessing=true;

		ChangePic (1);
	}
	
	private void ChangePic(int spriteID){
		
		// Sprite numbers step up to 16 and then wrap to 1. Because the stop check needs spriteID
		// 16, the loop ends on a cycle boundary: starting from 1, the first chance to stop comes
		// after 15 steps of 0.3 s, about 4.5 s.
		if(stillProcessing||Time.timeSinceLevelLoad-timaStart<=3f||spriteID<16){
			if(spriteID==16)
				spriteID=1;
			else
				spriteID ++;
			spriteChargement.spriteName = spriteID.ToString();
			StartCoroutine(yieldChangePicture(spriteID));
		}
		else{
			spriteChargement.spriteName ="9";
			switch(scene)
			{

			case 1:
				DesactiveLoaderBeforQuestion();
				break;
			case 2:
				DesactiveLoaderBeforClassement();
				break;
			case 3:
				DesactiveLoaderBeforListFriends();
				break;
			case 4:
				DesactiveLoaderBeforDefiList();
				break;
			default:
				break;
			}
		}
	}
	private IEnumerator yieldChangePicture(int spriteID){
		yield return new WaitForSeconds(0.3f);
		ChangePic(spriteID);
	}
	#endregion
	private void ForceStopLoading(){
		
		stillProcessing =false;
	}
	public void ForceStopLoadingQuest(){
		
		stillProcessing =false;
	}
	
	private void OnDestroy(){
		
	}
	
}
