/*
 * Holds one answer option of a question: its id, its text and whether it is the correct one. It
 * can be built empty, copied field by field or built from explicit values, and LitJson writes it
 * out.
 */
using UnityEngine;
using LitJson;
using System.Text;

public class Answer {
	
	#region Constructor
	
	/// <summary>
	/// Defaults mark an unset answer: id -1, empty text, not correct.
	/// </summary>
	public Answer() {
		id = -1 ;
		texte = string.Empty;
		isRightAnswer = false;
	}
	
	public Answer(Answer ans)
	{
		id = ans.id;
		texte = ans.texte;
		isRightAnswer = ans.isRightAnswer;
	}
	
	public Answer(int id, string texte, bool isRightAnswer)
	{
		this.id = id;
		this.texte=texte;
		this.isRightAnswer=isRightAnswer;
	}
	#endregion 

	#region Properties 
	private int id;
	public int Id
	{
		get{return this.id;}
		set{this.id = value;}
	}

	private string texte;
	public string Texte
	{
		get{return this.texte;}
		set{this.texte = value;}
	}

	private bool isRightAnswer;
	public bool IsRightAnswer
	{
		get{return this.isRightAnswer;}
		set{this.isRightAnswer = value;}
	}	
	
	#endregion
	
	#region JSON Encoding / Decoding

	/// <summary>
	/// Writes only the text and the correctness flag, under the keys text and is_correct; the id is
	/// not part of the JSON.
	/// </summary>
	public string ToJSON()
	{
		StringBuilder sb = new StringBuilder ();
		JsonWriter writer = new JsonWriter(sb);
		writer.WriteObjectStart();
		
		writer.WritePropertyName("text");
		writer.Write(texte);
		
		writer.WritePropertyName("is_correct");
		writer.Write(isRightAnswer);
		
		writer.WriteObjectEnd();
		return sb.ToString ();
	}

	#endregion
}
