/*
 * Records how a player answered one question: the question id and name, the chosen answer id and
 * text, whether it was right, the time taken, and an optional link flag with its URL. It is a
 * plain data holder with three constructors and no serialization.
 */
using UnityEngine;

public class AnswerPlayer : MonoBehaviour {

	#region Constructor
	
	/// <summary>
	/// Ids and time default to -1, strings to empty and both flags to false.
	/// </summary>
	public AnswerPlayer() {
		questId  = -1;
		questName  = string.Empty;
		answerId  = -1;
		answerName  = string.Empty;
		isRightAnswer  = false;
		time  = -1.0f;
		existLink = false;
		linkURL = string.Empty;
	}
	
	/// <summary>
	/// Copies the answer fields but not ExistLink or LinkURL, so the copy starts with no link and
	/// callers must set it again if they need it.
	/// </summary>
	public AnswerPlayer(AnswerPlayer ansPlayer)
	{
		questId  = ansPlayer.QuestId;
		questName  = ansPlayer.QuestName;
		answerId  = ansPlayer.AnswerId;
		answerName  = ansPlayer.AnswerName;
		isRightAnswer  = ansPlayer.IsRightAnswer;
		time  = ansPlayer.Time;
		existLink = false;
		linkURL = string.Empty;
	}
	
	public AnswerPlayer(int _QuestId ,string _QuestName , int _AnswerId ,string _AnswerName , bool _IsRightAnswer , float _Time)
	{
		questId  = _QuestId;
		questName  = _QuestName;
		answerId  = _AnswerId;
		answerName  = _AnswerName;
		isRightAnswer  = _IsRightAnswer;
		time  = _Time;
		existLink = false;
		linkURL = string.Empty;
	}
	#endregion 

	#region Properties 
	private int questId ;
	public int QuestId
	{
		get{return this.questId ;}
		set{this.questId  = value;}
	}

	private int answerId ;
	public int AnswerId
	{
		get{return this.answerId ;}
		set{this.answerId  = value;}
	}
	private string questName ;
	public string QuestName
	{
		get{return this.questName ;}
		set{this.questName  = value;}
	}
	
	private string answerName ;
	public string AnswerName
	{
		get{return this.answerName ;}
		set{this.answerName  = value;}
	}

	private bool isRightAnswer ;
	public bool IsRightAnswer
	{
		get{return this.isRightAnswer ;}
		set{this.isRightAnswer  = value;}
	}

	private float time ;
	public float Time
	{
		get{return this.time ;}
		set{this.time  = value;}
	}

	private bool existLink ;
	public bool ExistLink
	{
		get{return this.existLink ;}
		set{this.existLink  = value;}
	}

	private string linkURL ;
	public string LinkURL
	{
		get{return this.linkURL ;}
		set{this.linkURL  = value;}
	}

	#endregion
}
