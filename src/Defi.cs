/*
 * Represents a challenge record keyed by integer ids: the category, the quiz, the challenger, both
 * scores, a status string and a bid. It offers a copy constructor, a full constructor and a
 * LitJson serializer, and has no other logic.
 */
using UnityEngine;
using SimpleJSON;
using LitJson;
using System.Text;

public class Defi : MonoBehaviour {

	#region Constructor
	/// <summary>
	/// Copies all eight fields. There is no parameterless constructor, so each instance needs
	/// either a source Defi or every value.
	/// </summary>
	public Defi(Defi defi) {
		id_Defi = defi.Id_Defi ;
		id_Cat = defi.Id_Cat ;
		id_Quiz = defi.Id_Quiz ;
		challenger_id = defi.Challenger_id ;
		score_Challenger = defi.Score_Challenger;
		score_Challenged = defi.score_Challenged;
		status = defi.Status ;
		bid = defi.Bid ;
	}
	/// <summary>
	/// Arguments come in the same order that ToJSON writes the fields.
	/// </summary>
	public Defi(int _Id_Defi, int _Id_Cat, int _Id_Quiz, int _Challenger_id, int _Score_Challenger, int _score_Challenged, string _Status, int _Bid) {
		id_Defi = _Id_Defi ;
		id_Cat = _Id_Cat ;
		id_Quiz = _Id_Quiz ;
		challenger_id = _Challenger_id ;
		score_Challenger = _Score_Challenger;
		score_Challenged = _score_Challenged;
		status = _Status ;
		bid = _Bid ;
	}
	#endregion
	#region Properties

	private int id_Defi ;
	public int Id_Defi
	{
		get{return this.id_Defi ;}
		set{id_Defi = value;}
	}
	
	private int id_Cat ;
	public int Id_Cat
	{
		get{return this.id_Cat ;}
		set{id_Cat = value;}
	}
	
	private int id_Quiz ;
	public int Id_Quiz
	{
		get{return this.id_Quiz ;}
		set{id_Quiz = value;}
	}

	/// <summary>
	/// The challenger is an int here, unlike the string player ids of Challenge.
	/// </summary>
	private int challenger_id ;
	public int Challenger_id
	{
		get{return this.challenger_id ;}
		set{challenger_id = value;}
	}

	private int score_Challenger ;
	public int Score_Challenger
	{
		get{return this.score_Challenger ;}
		set{score_Challenger = value;}
	}

	private int score_Challenged ;
	public int Score_Challenged
	{
		get{return this.score_Challenged ;}
		set{score_Challenged = value;}
	}

	private string status;
	public string Status
	{
		get{return this.status;}
		set{status = value;}
	}

	private int bid ;
	public int Bid
	{
		get{return this.bid ;}
		set{bid = value;}
	}
	#endregion

	#region JSON Encoding / Decoding

	/// <summary>
	/// Writes each field once, in constructor order, as a flat JSON object. Key casing is mixed,
	/// for example defi_Id and score_Challenged, and the keys must match exactly whatever reads
	/// them.
	/// </summary>
	public string ToJSON()
	{
		StringBuilder sb = new StringBuilder();
		JsonWriter writer = new JsonWriter(sb);
		writer.WriteObjectStart();
		writer.WritePropertyName("defi_Id");
		writer.Write(id_Defi);
		writer.WritePropertyName("id_Cat");
		writer.Write(id_Cat);
		writer.WritePropertyName("id_Quiz");
		writer.Write(id_Quiz);
		writer.WritePropertyName("challenger_id");
		writer.Write(challenger_id);
		writer.WritePropertyName("score_Challenger");
		writer.Write(score_Challenger);
		writer.WritePropertyName("score_Challenged");
		writer.Write(score_Challenged);
		writer.WritePropertyName("status");
		writer.Write(status);
		writer.WritePropertyName("bid");
		writer.Write(bid);
		writer.WriteObjectEnd();
		return sb.ToString ();
	}
	#endregion
}
