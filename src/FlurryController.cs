/*
 * Turns game events into Flurry analytics events, each a fixed event name with its details passed
 * as string parameters. Other scripts reach it through the static instance, which Awake sets, so a
 * call made before that Awake finds null. If several exist, the last one to wake is kept. The quiz
 * event records its mode as SOLO or CHALLENGE from the flag.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sends the analytics events (Flurry): button presses, purchases, end of quiz, challenged friend.
/// </summary>
public class FlurryController : MonoBehaviour {

	public static FlurryController instance;

	void Awake(){
		instance = this;
	}

	public void Log_Button_Press(string screen, string button){
		Dictionary<string,string> param = new Dictionary<string,string>();
		param.Add("screen",screen);
		param.Add("button",button);
		FlurryAgent.LogEvent("BUTTON_PRESS",param);
	}

	public void Log_Buy_Tries(int value){
		Dictionary<string,string> param = new Dictionary<string,string>();
		param.Add("value",value.ToString());
		FlurryAgent.LogEvent("BUY_TRIES",param);
	}

	public void Log_buy_Bonus(int value){
		Dictionary<string,string> param = new Dictionary<string,string>();
		param.Add("value",value.ToString());
		FlurryAgent.LogEvent("BUY_BONUS",param);
	}

	public void Log_quiz_Ended(string category, int score, bool solo){
		Dictionary<string,string> param = new Dictionary<string,string>();
		param.Add("category",category);
		param.Add("score",score.ToString());
		param.Add("mode",solo ? "SOLO" : "CHALLENGE");
		FlurryAgent.LogEvent("QUIZ_ENDED",param);
	}

	public void Log_Challenged_Friend(){
		FlurryAgent.LogEvent("CHALLENGED_FRIEND",new Dictionary<string,string>());
	}
}
