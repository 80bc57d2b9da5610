/*
 * Represents a challenge between two players on one platform: both players' ids, names, pictures,
 * win counts and scores, plus the category, quiz, bid and a status string. Helper methods take the
 * current user's id and choose that user's side or the opponent's by comparing it with Id1. Its
 * methods move a challenge through these status values: CreateChallenge sets "create",
 * viewChallenge sets "viewed", sendDefi sets "pending" with the challenger's score, and AnswerDefi
 * sets "done" with the opponent's score. ToJSON writes every field.
 */
using UnityEngine;
using SimpleJSON;
using LitJson;
using System.Text;

public class Challenge : MonoBehaviour {
	
	#region Constructor
	/// <summary>
	/// Ids and win counts default to -1, scores to 0 and strings to empty.
	/// </summary>
	public Challenge()
	{
		idChallenge = -1;
		id1 = string.Empty;
		id2  = string.Empty;
		img_id1 = string.Empty;
		img_id2  = string.Empty;
		plateform= string.Empty;
		name_id1 = string.Empty;
		name_id2  = string.Empty;
		id1_wins = -1;
		id2_wins  = -1;
		id_Cat = -1;
		id_Quiz = -1;
		challenger_id = string.Empty;
		p1_score = 0;
		p2_score = 0;
		status = string.Empty;
		bid = -1;
	}
	
	
	/// <summary>
	/// Copies all seventeen fields from another challenge.
	/// </summary>
	public Challenge(Challenge challenge)
	{
		idChallenge = challenge.IdChallenge;
		id1 = challenge.Id1;
		id2  = challenge.Id2;
		plateform= challenge.Plateform;
		name_id1 = challenge.Name_id1;
		name_id2 = challenge.Name_id2;
		id1_wins = challenge.Id1_wins;
		id2_wins = challenge.Id2_wins;
		id_Cat = challenge.Id_Cat;
		id_Quiz = challenge.Id_Quiz;
		challenger_id = challenge.Challenger_id;
		p1_score = challenge.P1_score;
		p2_score = challenge.P2_score;
		status = challenge.Status;
		bid = challenge.Bid;
		img_id1 = challenge.Img_id1;
		img_id2 = challenge.Img_id2;
	}	
	
	public Challenge(int _idChallenge,string _Id1,string _Id2,string _img_Id1,string _img_Id2,string _Name_id1,string _Name_id2,string _Plateform, int _Id1_wins, int _Id2_wins, int _Id_Cat, int _Id_Quiz, string _Challenger_id, int _p1_score, int _p2_score, string _Status, int _Bid)
	{
		id_Cat = _Id_Cat;
		id_Quiz = _Id_Quiz;
		challenger_id = _Challenger_id;
		p1_score = _p1_score;
		p2_score = _p2_score;
		status = _Status;
		bid = _Bid;
		idChallenge = _idChallenge;
		id1 = _Id1;
		id2  = _Id2;
		plateform= _Plateform;
		name_id1 = _Name_id1;
		name_id2 = _Name_id2;
		id1_wins = _Id1_wins;
		id2_wins = _Id2_wins;
		img_id1 = _img_Id1;
		img_id2 = _img_Id2;

	}

	#endregion
	#region Properties

	private int id_Cat;
	public int Id_Cat
	{
		get{return this.id_Cat;}
		set{id_Cat = value;}
	}
	
	private int id_Quiz;
	public int Id_Quiz
	{
		get{return this.id_Quiz;}
		set{id_Quiz = value;}
	}
	
	private string challenger_id;
	public string Challenger_id
	{
		get{return this.challenger_id;}
		set{challenger_id = value;}
	}
	
	private int p1_score;
	public int P1_score
	{
		get{return this.p1_score;}
		set{p1_score = value;}
	}
	
	private int p2_score;
	public int P2_score
	{
		get{return this.p2_score;}
		set{p2_score = value;}
	}
	
	private string status;
	public string Status
	{
		get{return this.status;}
		set{status = value;}
	}
	
	private int bid;
	public int Bid
	{
		get{return this.bid;}
		set{bid = value;}
	}

#region id Challenge
	private int idChallenge;
	public int IdChallenge
	{
		get{return this.idChallenge ;}
		set{idChallenge = value;}
	}
	
	private string id1 ;
	public string Id1
	{
		get{return this.id1 ;}
		set{id1 = value;}
	}
	
	private string id2 ;
	public string Id2
	{
		get{return this.id2 ;}
		set{id2 = value;}
	}
	
	private int id1_wins ;
	public int Id1_wins
	{
		get{return this.id1_wins ;}
		set{id1_wins = value;}
	}
	
	private int id2_wins ;
	public int Id2_wins
	{
		get{return this.id2_wins ;}
		set{id2_wins = value;}
	}

	private string plateform ;
	public string Plateform
	{
		get{return this.plateform ;}
		set{plateform = value;}
	}


	
	private string name_id1 ;
	public string Name_id1
	{
		get{return this.name_id1 ;}
		set{name_id1 = value;}
	}
	
	private string name_id2 ;
	public string Name_id2
	{
		get{return this.name_id2;}
		set{name_id2 = value;}
	}

	
	private string img_id1 ;
	public string Img_id1
	{
		get{return this.img_id1 ;}
		set{img_id1 = value;}
	}
	
	private string img_id2 ;
	public string Img_id2
	{
		get{return this.img_id2;}
		set{img_id2 = value;}
	}
	#endregion
	#endregion
	
	#region Other methodes
	/// <summary>
	/// Returns 1 when the challenger is player 1 (Id1) and 2 otherwise, including when
	/// Challenger_id matches neither player.
	/// </summary>
	public int ChallengerId()
	{
		if(this.Id1 == this.Challenger_id)
			return 1;
		else 
			return 2;
	}
	public bool isUserChallenger(string idUser){
		
		if (idUser == Challenger_id)
			return true;
		
		else 
			return false;
	}
	/// <summary>
	/// Returns the opponent's score. Any id other than Id1 counts as player 2, so p1_score is
	/// returned; for example, with Id1 "a" and idUser "a" the result is p2_score.
	/// </summary>
	public int ScoreFriends(string idUser)
	{
		int ScoreFriends = 0;
		if (idUser != Id1)
			ScoreFriends = p1_score;
		else
			ScoreFriends = p2_score;
		return ScoreFriends;
	}
	
	/// <summary>
	/// Mirror of ScoreFriends: Id1 gets p1_score and any other id gets p2_score.
	/// </summary>
	public int ScoreUser(string idUser)
	{
		int ScoreUser = 0;
		if (idUser == Id1)
			ScoreUser = p1_score;
		else
			ScoreUser = p2_score;
		
		return ScoreUser;
	}
	
	/// <summary>
	/// FriendsWins, FriendsName and FriendsPic return player 2's value when idUser equals Id1, and
	/// player 1's value for any other id.
	/// </summary>
	public int FriendsWins(string idUser){
		
		if (Id1 == idUser)
			return Id2_wins;
		
		else
			return Id1_wins;
		
	}
	public string FriendsName(string idUser){
		
		string friendsName = string.Empty;
		
		if (Id1 == idUser)
			friendsName = Name_id2;
		
		else 
			friendsName = Name_id1;
		
		return friendsName;
		
	}
	public string FriendsPic(string idUser){
		
		string friendsPic = string.Empty;
		
		if (Id1 == idUser)
			friendsPic = img_id2;
		
		else 
			friendsPic = img_id1;
		
		return friendsPic;
	}
	
	/// <summary>
	/// Returns the caller's own picture; any id other than Id1 gets img_id2.
	/// </summary>
	public string UserPic(string idUser){
		string userPic= string.Empty;
		if (Id1 == idUser)
			userPic = img_id1;
		
		else 
			userPic = img_id2;
		
		return userPic;
	}
	
	/// <summary>
	/// Resolves the player's id on this challenge's platform and compares it with id1. On a match
	/// the friend is player 2, otherwise player 1, and the platform is copied in both cases.
	/// </summary>
	public InfoFriendChallenge friendInfoFromChallenge(User player)
	{
		InfoFriendChallenge infoDefi = new InfoFriendChallenge ();
	

		if (player.retrievePlatformID (Plateform) == this.id1) {
						infoDefi.Id = Id2;
						infoDefi.LinkImage = Img_id2;
						infoDefi.Name = Name_id2;
				} else {
						infoDefi.Id = Id1;
						infoDefi.LinkImage = Img_id1;
						infoDefi.Name = Name_id1;
				}
	 
			
		
		infoDefi.Plateform = Plateform; 
		return infoDefi;
		
	}
	
	/// <summary>
	/// Starts a new challenge against the same opponent. The opponent info is read before
	/// CreateChallenge overwrites the player fields, because that call makes the caller player 1
	/// and the challenger.
	/// </summary>
	public void Defier (User player){

			InfoFriendChallenge infoFriends = new InfoFriendChallenge(this.friendInfoFromChallenge (player));
			CreateChallenge (player, infoFriends);
	}
	
	/// <summary>
	/// Rewrites both player slots with the user as player 1 and challenger, and resets both scores
	/// to 0; idChallenge, category, quiz, bid and win counts keep their previous values.
	/// </summary>
	public void CreateChallenge(User userInfo, InfoFriendChallenge friendInfo)
	{
		//Initialize data
		this.challenger_id = userInfo.retrievePlatformID (friendInfo.Plateform);
		this.status = "create";

		
		//UPDATE TEAM MATE
		this.id1   = userInfo.retrievePlatformID (friendInfo.Plateform);
		this.id2   = friendInfo.Id;
		this.plateform =friendInfo.Plateform;
		this.name_id1  = userInfo.Name;
		this.name_id2 =  friendInfo.Name;
		this.Img_id1  = userInfo.LinkImgProfile;
		this.Img_id2  = friendInfo.LinkImage;
		

		
		this.p1_score = 0;
		this.p2_score = 0;
		


	}
	
	public void viewChallenge()
	{
		this.status = "viewed";
	}
	
	/// <summary>
	/// Stores the challenger's score in the challenger's slot and zeroes the other; for example,
	/// with Id1 as challenger, sendDefi(120) gives p1 120 and p2 0.
	/// </summary>
	public void sendDefi(int scoreChallenger)
	{
		if(this.ChallengerId ()==1){
			this.P1_score = scoreChallenger;
			this.P2_score =0;
		}
		else
		{
			this.P1_score = 0;
			this.P2_score =scoreChallenger;
		}
		this.status = "pending";


	}
	
	/// <summary>
	/// Fills the slot the challenger does not own; for example, with Id1 as challenger,
	/// AnswerDefi(90) sets p2 to 90 and leaves p1 as sendDefi wrote it.
	/// </summary>
	public void AnswerDefi(int scoreChallenged)
	{
		if(this.ChallengerId ()==1){
			this.P2_score =scoreChallenged;
		}
		else
		{
			this.P1_score =scoreChallenged;
		}
		this.status = "done";

	}
	#endregion
	
	#region JSON Encoding / Decoding
	
	
	/// <summary>
	/// Writes all seventeen fields under keys that differ from the property names, for example Id1
	/// as p1id and Plateform as platform.
	/// </summary>
	public string ToJSON()
	{
		StringBuilder sb = new StringBuilder ();
		JsonWriter writer = new JsonWriter(sb);
		writer.WriteObjectStart();
		writer.WritePropertyName("challenge_id");
		writer.Write(idChallenge);
		writer.WritePropertyName("p1id");
		writer.Write(id1);
		writer.WritePropertyName("p2id");
		writer.Write(id2);
		writer.WritePropertyName("category_id");
		writer.Write(id_Cat);
		writer.WritePropertyName("quiz_id");
		writer.Write(id_Quiz);
		writer.WritePropertyName("challenger_id");
		writer.Write(challenger_id);
		writer.WritePropertyName("p1_score");
		writer.Write(p1_score);
		writer.WritePropertyName("p2_score");
		writer.Write(p2_score);
		writer.WritePropertyName("status");
		writer.Write(status);
		writer.WritePropertyName("bid");
		writer.Write(bid);
		writer.WritePropertyName("platform");
		writer.Write(plateform);
		writer.WritePropertyName("p1_name");
		writer.Write(name_id1);
		writer.WritePropertyName("p2_name");
		writer.Write(name_id2);
		writer.WritePropertyName("p1_wins");
		writer.Write(id1_wins);
		writer.WritePropertyName("p2_wins");
		writer.Write(id2_wins);
		writer.WritePropertyName("img_profile_id1");
		writer.Write(Img_id1);
		writer.WritePropertyName("img_profile_id2");
		writer.Write(Img_id2);

		writer.WriteObjectEnd();
		return sb.ToString ();
	}
	#endregion
}
