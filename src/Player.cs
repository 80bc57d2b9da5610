/*
 * Holds the data models of a quiz application (players and leaderboards, categories, challenges,
 * purchasable packs, profiles with per-category statistics, questions and quizzes) and converts
 * them to and from JSON. Incoming JSON is read with SimpleJSON's JSONNode in constructors or in
 * fromJsonToObject. Outgoing JSON is built with LitJson's JsonWriter into a StringBuilder, using
 * the same key names so that serialized output can be read back. Nested data passes through both
 * layers: Leaderboard builds Player objects, Profile builds Statistique lists, and Quiz builds
 * Question objects holding Answer entries. Most types default numbers to -1 or 0 and strings to
 * empty, and offer copy constructors.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using LitJson;
using SimpleJSON;

/// <summary>
/// Player record as sent to and received from the server; the three platform id strings are read
/// from keys fbid, gcid and gpid and written back under the same keys.
/// </summary>
public class Player  {

	// variables
	private int _id ;
	private string _id_GC;
	private string _id_fb;
	private string _id_Android;
	private string name;
	private string linkImgProfile;
	private int _score ;

	/// <summary>
	/// An id and score of -1 mark an unset player; strings start empty, not null.
	/// </summary>
	public Player(){
		this._id = -1;
		this._id_GC = string.Empty;
		this._id_fb = string.Empty;
		this._id_Android = string.Empty;

		this._score = -1;
		this.name = string.Empty;
		this.linkImgProfile = string.Empty;
	}

	/// <summary>
	/// Reads one player object. The id uses AsInt, but the score goes through int.Parse, which
	/// throws FormatException when the score text is not a whole number. A malformed score
	/// therefore aborts construction, and with it a whole Leaderboard load.
	/// </summary>
	public Player (JSONNode dataUser){
		this.Id = dataUser["id"].AsInt;
		this._Id_fb = dataUser["fbid"].Value.ToString();
		this._Id_GC = dataUser["gcid"].Value.ToString();
		this._Id_Android = dataUser["gpid"].Value.ToString();
				
		this._Score = int.Parse(dataUser["score"].Value.ToString());
		this.Name = dataUser["name"].Value.ToString();
		this.linkImgProfile = dataUser["img_profile"].Value.ToString();
	}
	/// <summary>
	/// Field-by-field copy; every member is an int or an immutable string, so the copy shares
	/// nothing mutable with tmp.
	/// </summary>
	public Player( Player tmp){
		
		this._id = tmp._id;
		this._id_GC = tmp._id_GC;
		this._id_fb = tmp._id_fb;
		this._id_Android = tmp._id_Android;
		this._score = tmp._score;
		this.name = tmp.name;
		this.linkImgProfile = tmp.LinkImgProfile;
	}
	
	public int Id {
	    get { return _id; }
	    set { _id = value;}
	}
	public string _Id_fb {
	    get { return _id_fb; }
	    set { _id_fb = value;}
	}	
	public string _Id_Android {
	    get { return _id_Android; }
	    set { _id_Android = value;}
	}
	public string _Id_GC {
	    get { return _id_GC; }
	    set { _id_GC = value;}
	}
	public string Name {
	    get { return name; }
	    set { name = value;}
	}
	public string LinkImgProfile {
	    get { return linkImgProfile; }
	    set { linkImgProfile = value;}
	}

	public int _Score {
	    get { return _score; }
	    set { _score = value;}
	}

	/// <summary>
	/// Writes one JSON object with keys id, gcid, fbid, gpid, score, name and img_profile, the same
	/// keys Player(JSONNode) reads, so the output parses back into an equal Player. For example,
	/// new Player().ToJson() gives id -1, score -1 and empty strings.
	/// </summary>
	public string ToJson()
	{
		StringBuilder sb = new StringBuilder();
		JsonWriter JWriter = new JsonWriter(sb);
		JWriter.WriteObjectStart();
			JWriter.WritePropertyName("id");
		JWriter.Write(_id);
			JWriter.WritePropertyName("gcid");
		JWriter.Write(this._id_GC);
			JWriter.WritePropertyName("fbid");
		JWriter.Write(this._id_fb);
			JWriter.WritePropertyName("gpid");
		JWriter.Write(_id_Android);
			JWriter.WritePropertyName("score");
		JWriter.Write(this._score);
			JWriter.WritePropertyName("name");
		JWriter.Write(this.Name);
			JWriter.WritePropertyName("img_profile");
		JWriter.Write(this.linkImgProfile);
			
		JWriter.WriteObjectEnd();
		return sb.ToString();

	}


    
}

/// <summary>
/// Wraps the players list of a leaderboard response.
/// </summary>
public class Leaderboard {

    /// <summary>
    /// Initialized here and again in each constructor; either way a Leaderboard starts with an
    /// empty list.
    /// </summary>
    List<Player> playerList = new List<Player>();

    public Leaderboard (){
        this.playerList = new List<Player>();
    }
    /// <summary>
    /// Builds one Player per element of the "players" array, keeping array order; an empty array
    /// leaves the list empty. If any Player fails to parse, the exception escapes and no
    /// Leaderboard is produced.
    /// </summary>
    public Leaderboard ( JSONNode jsonText ){
        this.playerList = new List<Player>();
        playerList.Clear();
        for(int i = 0;i< jsonText["players"].Count;i++)
        {
            playerList.Add( new Player( jsonText["players"][i] ));
        }
    }
    /// <summary>
    /// Returns the live list, not a copy, so changes made through it alter this leaderboard; the
    /// setter stores the given list itself.
    /// </summary>
    public  List<Player> PlayerList {
        get { return playerList;}
        set { playerList = value;}
    }
}


/// <summary>
/// Category entry holding id, score, name, price and an index, all set to -1 (empty name) by the
/// default constructor.
/// </summary>
public class ListCat  {

	private int index;
	private int id;
	private int score;
	private string name;
	private int price;

	public ListCat () {
		this.id = -1;
		this.score = -1;
		this.name = string.Empty;
		this.price = -1;
		this.index = -1;
	}
	/// <summary>
	/// Copies all five fields; price and index are read straight from fields and the rest through
	/// properties, which gives the same values.
	/// </summary>
	public ListCat (ListCat cat) {
		this.id = cat.Id;
		this.score = cat.Score;
		this.name = cat.Name;
		this.price = cat.price;
		this.index = cat.index;
	}
	public ListCat (int _id , int _score , string _name,int _price , int _index){
		this.id = _id;
		this.score = _score;
		this.name = _name;
		this.price = _price;
		this.index = _index;
	}
	
	public int Id{
		get { return this.id; }
		set {this.id = value; }
	}
	public int Score {
		get { return this.score; }
		set {this.score = value; }
	}
	public string Name {
		get { return this.name; }
		set {this.name = value; }
	}
	public int Price {
		get { return this.price; }
		set {this.price = value; }
    }
    public int Index {
        get { return this.index; }
        set { this.index = value; }
    }
}


/// <summary>
/// One challenge against a friend: ids for the challenge, its Defi, category and quiz, the friend's
/// name, platform and wins, both scores, a status string and a bid.
/// </summary>
public class ListChallenge {
	
	private int idChallenge;
	private int idDefi;
	private int idCat;
	private int idQuiz;
	private string friend_name;
	private int friend_wins;
	private bool challenger;
	private int friend_Score;
	private int user_Score;
	private string status;
	private string plateform;
	private int bid;
	
	/// <summary>
	/// idCat and idQuiz are not assigned here, so they keep the int default 0, while the other ids
	/// start at -1; bid starts at 0.
	/// </summary>
	public ListChallenge(){
		this.idChallenge = -1;
		this.idDefi = -1;
		this.friend_name = string.Empty ;
		this.plateform = string.Empty ;
		this.challenger = false;
		this.friend_wins = -1;
		this.friend_Score = -1;
		this.user_Score = -1;
		this.status = string.Empty;
        this.bid = 0;
	}

	/// <summary>
	/// The argument order differs from the field order (plateform comes before challenger), so
	/// check positions when calling.
	/// </summary>
	public ListChallenge (int _idChallenge , int _idDefi,int _idCat, int _idQuiz, string _friend_name , string _plateform , bool _challenger , int _friend_wins , int _friend_Score , int _user_Score , string _status , int _bid){
	this.idDefi = _idDefi;
	this.idCat = _idCat;
	this.idQuiz = _idQuiz;
	this.idChallenge = _idChallenge;
	this.friend_name = _friend_name;
	this.plateform = _plateform;
	this.challenger = _challenger;
	this.friend_wins = _friend_wins;
	this.friend_Score = _friend_Score;
	this.user_Score = _user_Score;
	this.status = _status;
    this.bid = _bid;
	}
	
	/// <summary>
	/// Copies through the properties; every field is a value type or a string, so the copy is
	/// independent of listChal.
	/// </summary>
	public ListChallenge(ListChallenge listChal ){
		this.idChallenge = listChal.IdChallenge;
		this.idDefi = listChal.IdDefi;
		this.idCat = listChal.IdCat;
		this.idQuiz = listChal.IdQuiz;
		this.friend_name = listChal.Friend_name;
		this.plateform = listChal.Plateform;
		this.challenger = listChal.Challenger;
		this.friend_wins = listChal.Friend_wins;
		this.friend_Score = listChal.Friend_Score;
		this.user_Score = listChal.User_Score;
		this.status = listChal.Status;
        this.bid = listChal.Bid;

	}
	
	public int IdChallenge{
		get { return this.idChallenge; }
		set {this.idChallenge = value; }
	}
	public int IdDefi{
		get { return this.idDefi; }
		set {this.idDefi = value; }
	}
	public int IdCat{
		get { return this.idCat; }
		set {this.idCat = value; }
	}
	public int IdQuiz{
		get { return this.idQuiz; }
		set {this.idQuiz = value; }
	}
	public string  Plateform {
		get { return this.plateform; }
		set {this.plateform = value; }
	}
	public string Friend_name {
		get { return this.friend_name; }
		set {this.friend_name = value; }
	}
	public bool Challenger {
		get { return this.challenger; }
		set {this.challenger = value; }
	}
	public int Friend_wins {
		get { return this.friend_wins; }
		set {this.friend_wins = value; }
	}
	public int Friend_Score {
		get { return this.friend_Score; }
		set {this.friend_Score = value; }
	}
	public int User_Score {
		get { return this.user_Score; }
		set {this.user_Score = value; }
	}
	public string Status {
		get { return this.status; }
		set {this.status = value; }
	}
	public int Bid {
		get { return this.bid; }
		set {this.bid = value; }
	}

	/// <summary>
	/// Turns this object into a new outgoing challenge to the friend described by listChal. All ids
	/// reset to -1, challenger becomes true, both scores 0, status "defier" and bid -1. Friend
	/// name, platform and friend wins are copied, and every earlier value of this object is
	/// overwritten.
	/// </summary>
	public void Defier ( User player , ListChallenge listChal) {
		this.idDefi = -1;
		this.idCat = -1;
		this.idQuiz = -1;
		this.idChallenge = -1;
		this.friend_name = listChal.Friend_name;
		this.plateform = listChal.Plateform;
		this.challenger = true;
		this.friend_wins = listChal.Friend_wins;
		this.friend_Score = 0;
		this.user_Score = 0;
		this.status = "defier";
        this.bid = -1;

	}
}

/// <summary>
/// Pack entry with a name, an integer valuePack and a float price, stored under JSON keys name,
/// value and price.
/// </summary>
public class PackItemConfig
{
    string name;
    int valuePack;
    float price;


    /// <summary>
    /// A valuePack of -1 and a price of 0 mark an unset pack.
    /// </summary>
    public PackItemConfig()
    {
        this.name = string.Empty;
        this.valuePack = -1;
        this.price = 0.0f;
    }

    public PackItemConfig(string _name, int _idPack, int _valuePack, float _price)
    {
        this.name = _name;
        this.valuePack = _valuePack;
        this.price = _price;

    }

    public PackItemConfig(PackItemConfig packItem)
    {
        this.name = packItem.name;
        this.valuePack = packItem.valuePack;
        this.price = packItem.Price;

    }

    /// <summary>
    /// Reads keys name, value and price, the same keys ToJSON writes; value goes through AsInt and
    /// price through AsFloat.
    /// </summary>
    public PackItemConfig(JSONNode infoJson)
    {
        this.name = infoJson["name"].Value.ToString();
        this.valuePack = infoJson["value"].AsInt;
        this.price = infoJson["price"].AsFloat;
    }

    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public int ValuePack
    {
        get { return valuePack; }
        set { valuePack = value; }
    }

    public float Price
    {
        get { return price; }
        set { price = value; }
    }

    /// <summary>
    /// Returns a separate object built from JSON, with the same result as the JSONNode constructor;
    /// the instance it is called on is not changed.
    /// </summary>
    public PackItemConfig PackItemConfigRetrieve(JSONNode infoJson)
    {
        return new PackItemConfig
        {
            name = infoJson["name"].Value.ToString(),
            valuePack = infoJson["value"].AsInt,
            price = infoJson["price"].AsFloat
        };
    }

    /// <summary>
    /// Writes keys name, value and price in that order, matching what the JSONNode constructor
    /// reads.
    /// </summary>
    public string ToJSON()
    {
        StringBuilder sb = new StringBuilder();
        JsonWriter JWriter = new JsonWriter(sb);
        JWriter.WriteObjectStart();
        JWriter.WritePropertyName("name");
        JWriter.Write(name);

        JWriter.WritePropertyName("value");
        JWriter.Write(valuePack);
        JWriter.WritePropertyName("price");
        JWriter.Write(price);

        JWriter.WriteObjectEnd();
        return sb.ToString();
    }



}

/// <summary>
/// Profile from the server: server id, solo and challenge ranks and scores, and one Statistique
/// list for each mode.
/// </summary>
public class Profile  {
	
	// variables
	private int idServer;  
	/// <summary>
	/// Initialized at declaration because the JSONNode constructor does not create these lists
	/// before calling Add on them.
	/// </summary>
	private List<Statistique> statsSolo = new List<Statistique>() ;
	private List<Statistique> statsChallenge = new List<Statistique>();
	private int  rankSolo;
	private int rankChallenge;
	private int scoreSolo  ;
	private int scoreChallenge   ;
	
	
	public Profile(){
		
		this.idServer = 0;
		this.statsSolo = new List<Statistique>();
		this.statsChallenge = new List<Statistique>();
		this.rankSolo = 0;
		this.rankChallenge = 0;
		this.scoreSolo = 0;
		this.scoreChallenge = 0;
	}
	
	/// <summary>
	/// Both lists are copied into new List instances, but the Statistique objects inside are the
	/// same instances, so editing a stat through either profile shows in both.
	/// </summary>
	public Profile (Profile profile){
		this.idServer = profile.IdServer;
		this.statsSolo = new List<Statistique>(profile.statsSolo);
		this.statsChallenge = new List<Statistique>(profile.statsChallenge);
		this.rankSolo = profile.RankSolo;
		this.rankChallenge = profile.RankChallenge;
		this.scoreSolo = profile.ScoreSolo;
		this.scoreChallenge = profile.ScoreChallenge;
	}
	
	/// <summary>
	/// The id, ranks and scores go through int.Parse, which throws when any of them is not a whole
	/// number. Each element of stats_solo and stats_challenge becomes a Statistique, whose own
	/// parsing can also throw.
	/// </summary>
	public Profile (JSONNode data){
		this.idServer = int.Parse(data["id_server"].Value.ToString());
        
		for(int i=0;i< data["stats_solo"].Count;i++){
			this.statsSolo.Add(new Statistique(data["stats_solo"][i]));   
		}
		for(int i=0;i< data["stats_challenge"].Count;i++){
			this.statsChallenge.Add(new Statistique(data["stats_challenge"][i]));
		}
		this.rankSolo = int.Parse(data["rank_solo"].Value.ToString());
		this.rankChallenge = int.Parse(data["rank_challenge"].Value.ToString());
		this.scoreSolo = int.Parse(data["score_solo"].Value.ToString());
		this.scoreChallenge = int.Parse(data["score_challenge"].Value.ToString());
	}
	
	/// <summary>
	/// The given lists are copied, so later adds to _statsSolo or _statsChallenge do not reach this
	/// profile; the Statistique items are still shared.
	/// </summary>
	public Profile  (int _idServer, List<Statistique> _statsSolo, List<Statistique> _statsChallenge, int _rankSolo, int _rankChallenge,int _scoreSolo ,int _scoreChallenge) {
		this.idServer = _idServer;
		this.statsSolo = new List<Statistique>(_statsSolo);
		this.statsChallenge = new List<Statistique>(_statsChallenge);
		this.rankSolo = _rankSolo;
		this.rankChallenge = _rankChallenge;
		this.scoreSolo = _scoreSolo;		
		this.scoreChallenge = _scoreChallenge;
	}

	public int IdServer{
		get { return this.idServer; }
		set {this.idServer = value; }
	}
	
	/// <summary>
	/// Returns the live list; the setter stores the given list without copying it.
	/// </summary>
	public List<Statistique> StatsSolo{
		get { return this.statsSolo; }
		set {this.statsSolo = value; }
	}
	
	public List<Statistique> StatsChallenge{
		get { return this.statsChallenge; }
		set {this.statsChallenge = value; }
	}
	public int RankSolo{
		get { return this.rankSolo; }
		set {this.rankSolo = value; }
	}
	public int RankChallenge{
		get { return this.rankChallenge; }
		set {this.rankChallenge = value; }
	}
	public int ScoreSolo{
		get { return this.scoreSolo; }
		set {this.scoreSolo = value; }
	}
	public int ScoreChallenge{
		get { return this.scoreChallenge; }
		set {this.scoreChallenge = value; }
	}

	/// <summary>
	/// Writes each stat inline with the keys Statistique(JSONNode) reads (cat_id, cat_name,
	/// nbr_Parties, score, gold, is_Challenge), so this output can be passed back to
	/// Profile(JSONNode). An empty stats list still writes an empty array, e.g. "stats_solo":[].
	/// </summary>
	public string ToJSON ()
	{
		StringBuilder sb = new StringBuilder();
		JsonWriter JWriter = new JsonWriter(sb);
		JWriter.WriteObjectStart();
		
		JWriter.WritePropertyName("id_server");
		JWriter.Write(this.idServer);
		JWriter.WritePropertyName("stats_solo");
		JWriter.WriteArrayStart();
		for ( int i = 0 ; i < this.StatsSolo.Count ; i ++){
			JWriter.WriteObjectStart();
			
			JWriter.WritePropertyName("cat_id");
			JWriter.Write(this.StatsSolo[i].IdCat);
			JWriter.WritePropertyName("cat_name");
			JWriter.Write(this.StatsSolo[i].NameCat);
			JWriter.WritePropertyName("nbr_Parties");
			JWriter.Write(this.StatsSolo[i].NbrPaties);
			JWriter.WritePropertyName("score");
			JWriter.Write(this.StatsSolo[i].Score);
			JWriter.WritePropertyName("gold"); 
			JWriter.Write(this.StatsSolo[i].Gold);
			JWriter.WritePropertyName("is_Challenge");
			JWriter.Write(this.StatsSolo[i].IsChallenge);
			
			JWriter.WriteObjectEnd();
		}
		JWriter.WriteArrayEnd();

		JWriter.WritePropertyName("stats_challenge");
		JWriter.WriteArrayStart();
		for ( int i = 0 ; i < this.StatsChallenge.Count ; i ++){
			JWriter.WriteObjectStart();
			
			JWriter.WritePropertyName("cat_id");
			JWriter.Write(this.StatsChallenge[i].IdCat);
			JWriter.WritePropertyName("cat_name");
			JWriter.Write(this.StatsChallenge[i].NameCat);
			JWriter.WritePropertyName("nbr_Parties");
			JWriter.Write(this.StatsChallenge[i].NbrPaties);
			JWriter.WritePropertyName("score");
			JWriter.Write(this.StatsChallenge[i].Score);
			JWriter.WritePropertyName("gold");
			JWriter.Write(this.StatsChallenge[i].Gold);
			JWriter.WritePropertyName("is_Challenge");
			JWriter.Write(this.StatsChallenge[i].IsChallenge);
			
			JWriter.WriteObjectEnd();
		}
		JWriter.WriteArrayEnd();

		JWriter.WritePropertyName("rank_solo");
		JWriter.Write(this.rankSolo);
		JWriter.WritePropertyName("rank_challenge");
		JWriter.Write(this.rankChallenge);
		JWriter.WritePropertyName("score_solo");
		JWriter.Write(this.scoreSolo);
		JWriter.WritePropertyName("score_challenge");
		JWriter.Write(this.scoreChallenge);
		
		JWriter.WriteObjectEnd();
		return sb.ToString();
	}
	
}

public class Question  {
	
	// variables
	private int id;
	private string texte;
	private List<Answer> answers = new List<Answer>();
	private bool linkExist;
	private string linkText;
	private bool imageExist;
	private string imagelink;
	private string imageCopyright;

	public Question () {
		this.id = -1;
		this.texte = string.Empty ;
		this.answers = new List<Answer>();
		linkExist = false;
		linkText = string.Empty; 
		imageExist = false;
		imagelink = string.Empty;
		imageCopyright = string.Empty;
	}
	
	/// <summary>
	/// Scalar fields are copied, but the answers list is shared with question, so adding or
	/// removing answers on either affects both; the full constructor copies the list instead.
	/// </summary>
	public Question ( Question question ) {
		this.id = question.id;
		this.texte = question.texte;
		this.answers = question.answers;
		this.linkExist = question.linkExist;
		this.linkText = question.linkText;
		this.imageExist = question.imageExist;
		this.imagelink = question.imagelink;
		this.imageCopyright = question.imageCopyright;
	}
	
	/// <summary>
	/// The answer list is copied into a new list, so later changes to the caller's list do not
	/// reach this question.
	/// </summary>
	public Question ( int id , string texte , List<Answer> answer, bool _linkExist, string _linkText, bool _imageExist, string _imagelink,string _imageCopyrigth) {
		this.id = id;
		this.texte = texte;
		this.answers = new List<Answer>(answer);
		this.linkExist = _linkExist;
		this.linkText = _linkText;
		this.imageExist = _imageExist;
		this.imagelink = _imagelink;
		this.imageCopyright = _imageCopyrigth;
	}
	public int Id{
		get { return this.id; }
		set {this.id = value; }
	}
	
	public string Texte{
		get { return this.texte; }
		set {this.texte = value; }
	}
	
	public List<Answer> Answers{
		get { return this.answers; }
		set {this.answers = value; }
	}
	
	public bool LinkExist{
		get { return this.linkExist; }
		set {this.linkExist = value; }
	}
	
	public string LinkText {
		get { return this.linkText; }
		set {this.linkText = value; }
	}
	
	public bool ImageExist{
		get { return this.imageExist; }
		set {this.imageExist = value; }
	}
	
	public string Imagelink {
		get { return this.imagelink; }
		set {this.imagelink = value; }
	}
	public string ImageCopyrigth {
		get { return this.imageCopyright; }
		set {this.imageCopyright = value; }
	}
        
    /// <summary>
    /// Each answer's own ToJSON text is parsed into JsonData by JsonMapper.ToObject and written
    /// through this writer, so answers appear as nested objects, not quoted strings. The
    /// question-level keys match what Quiz.fromJsonToObject reads.
    /// </summary>
    public string ToJSON()
    {
		StringBuilder sb = new StringBuilder();
		JsonWriter JWriter = new JsonWriter(sb);
		JWriter.WriteObjectStart();
		
		JWriter.WritePropertyName("id");
		JWriter.Write(this.id);
		JWriter.WritePropertyName("question_text");
		JWriter.Write(this.texte);
		JWriter.WritePropertyName("answers");
		JWriter.WriteArrayStart();
		for ( int i = 0 ; i < this.answers.Count ; i ++){
			JsonMapper.ToObject(this.answers[i].ToJSON()).ToJson(JWriter);
		}
		JWriter.WriteArrayEnd();
		JWriter.WritePropertyName("has_image");
		JWriter.Write(this.imageExist);
		JWriter.WritePropertyName("image_link");
		JWriter.Write(this.imagelink);
		JWriter.WritePropertyName("has_link");
		JWriter.Write(this.linkExist);
		JWriter.WritePropertyName("article_link");
		JWriter.Write(this.linkText);
		JWriter.WritePropertyName("image_copy_right");
		JWriter.Write(this.imageCopyright);
		
		JWriter.WriteObjectEnd();
		return sb.ToString();
    }
}


/// <summary>
/// Quiz with an id, a title, a description and an ordered list of questions.
/// </summary>
public class Quiz {
    // variables
    private int id;
    private string description;
    private string title;
    private List<Question> questions = new List<Question> ();

	public Quiz (){
		this.id = -1;
		this.description = string.Empty ;
		this.title = string.Empty ;
		this.questions = new List<Question>();
	}

	/// <summary>
	/// Shares the questions list with quiz instead of copying it, so changes to either list show in
	/// both.
	/// </summary>
	public Quiz ( Quiz quiz ){
		this.id = quiz.id;
		this.title= quiz.title; 
		this.description= quiz.description; 
		this.questions = quiz.questions;
	}

	/// <summary>
	/// The question list is copied into a new list, but the Question objects are shared.
	/// </summary>
	public Quiz ( int id , List<Question> question , string desc , string nameQuiz ){
		this.id = id;
		this.description = desc;
		this.title = nameQuiz ;
		this.questions= new List<Question>(question);
	}

	public int Id{
		get { return this.id; }
		set {this.id = value; }
	}
	
	public string Description{
	    get { return this.description; }
		set {this.description = value; }
	}

	public string Title {
		get { return this.title; }
		set {this.title = value; }
	}

	public List<Question> Questions {
		get { return this.questions; }
		set {this.questions = value; }
	}

     /// <summary>
     /// Fills this quiz from JSON; the title comes from key name, and each element of questions
     /// becomes a new Question appended to Questions. Questions are appended, not replaced, so a
     /// second call on the same quiz adds every question again.
     /// </summary>
     public void fromJsonToObject (JSONNode jsonParsed){
     
     	Id = jsonParsed["id"].AsInt;
     	// .Value gives the text without the quotes that ToString() keeps around a string.
     	description = jsonParsed["description"].Value;
     	title = jsonParsed["name"].Value;
        
        for(int i = 0; i < jsonParsed["questions"].Count;i++){
			Question  question = new Question();
			question.Id = int.Parse(jsonParsed["questions"][i]["id"].Value.ToString());
			question.Texte = jsonParsed["questions"][i]["question_text"].Value.ToString();
				// Exactly four answers are read per question, and the loop index is both the array
				// position and the Answer's first argument, so answers get the values 0 to 3 in
				// array order.
				for ( int it = 0 ; it < 4 ; it ++){

					question.Answers.Add( new Answer ( it , jsonParsed["questions"][i]["answers"][it]["text"].Value.ToString(),jsonParsed["questions"][i]["answers"][it]["is_correct"].AsBool));
				}

			question.LinkExist = jsonParsed["questions"][i]["has_link"].AsBool;
			// When has_link is false, article_link is not read and LinkText keeps the empty
			// default from new Question().
			if(question.LinkExist){
				question.LinkText = jsonParsed["questions"][i]["article_link"].Value.ToString();
			}
			question.ImageExist = jsonParsed["questions"][i]["has_image"].AsBool;
			if(question.ImageExist){
				question.Imagelink = jsonParsed["questions"][i]["image_link"].Value.ToString();
				question.ImageCopyrigth = jsonParsed["questions"][i]["image_copy_right"].Value.ToString();
			}
			else{
				question.ImageCopyrigth =string.Empty;
			}
			Questions.Add(question);
		}
     }

    /// <summary>
    /// Questions are embedded the way Question.ToJSON embeds answers: each question's JSON text is
    /// parsed again and written as a nested object. The keys id, description, name and questions
    /// match what fromJsonToObject reads.
    /// </summary>
    public string ToJSON()
    {
		StringBuilder sb = new StringBuilder();
		JsonWriter JWriter = new JsonWriter(sb);
		JWriter.WriteObjectStart();
		
		JWriter.WritePropertyName("id");
		JWriter.Write(this.id);
		JWriter.WritePropertyName("description");
		JWriter.Write(this.description);
		JWriter.WritePropertyName("name");
		JWriter.Write(this.title);
		JWriter.WritePropertyName("questions");
		JWriter.WriteArrayStart();
		for ( int i = 0 ; i < this.questions.Count ; i ++){
			JsonMapper.ToObject(this.questions[i].ToJSON()).ToJson(JWriter);
		}
		JWriter.WriteArrayEnd();
		
		JWriter.WriteObjectEnd();
		return sb.ToString();
    }
}


/// <summary>
/// Per-category statistics: category id and name, the NbrPaties count, score, gold and an
/// IsChallenge flag.
/// </summary>
public class Statistique {
	
	private int idCat;
	private string nameCat;
	private int nbrPaties;
	private int score;
	private int gold;
	
	private bool isChallenge;

	public Statistique (){
		this.idCat = -1;
		this.nameCat = string.Empty;
		this.nbrPaties = 0;
		this.score = 0;
		this.gold=0;
		this.isChallenge = false;
	}
	
	public Statistique (Statistique stat){
		this.idCat = stat.IdCat;
		this.nameCat = stat.NameCat;
		this.nbrPaties = stat.NbrPaties;
		this.score = stat.Score;
		this.gold=stat.Gold;
		this.isChallenge = stat.IsChallenge;
	}
	
	public Statistique ( int _idCat , string _nameCat , int _nbrPaties , int _score ,int _gold, bool _isChallenge){
		this.idCat = _idCat;
		this.nameCat = _nameCat;
		this.nbrPaties = _nbrPaties;
		this.score = _score;
		this.gold = _gold;
		this.isChallenge = _isChallenge;
	}
	
	/// <summary>
	/// Every number goes through int.Parse and is_Challenge through bool.Parse, which accepts true
	/// or false in any letter case; any other text throws FormatException.
	/// </summary>
	public Statistique (JSONNode data){
		this.idCat = int.Parse(data["cat_id"].Value.ToString());
		this.nameCat = data["cat_name"].Value.ToString();
		this.nbrPaties =int.Parse( data["nbr_Parties"].Value.ToString());
		this.score = int.Parse(data["score"].Value.ToString());
		this.gold = int.Parse(data["gold"].Value.ToString());
		this.isChallenge = bool.Parse(data["is_Challenge"].Value.ToString());
		
	}
	
	public int IdCat{
		get { return this.idCat; }
		set {this.idCat = value; }
	}
	public string NameCat{
		get { return this.nameCat; }
		set {this.nameCat = value; }
	}
	public int NbrPaties{
		get { return this.nbrPaties; }
		set {this.nbrPaties = value; }
	}
	public int Score{
		get { return this.score; }
		set {this.score = value; }
	}
	public int Gold{
		get { return this.gold; }
		set {this.gold = value; }
	}
	public bool IsChallenge{
		get { return this.isChallenge; }
		set {this.isChallenge = value; }
	}
	
	/// <summary>
	/// Writes the same six keys the JSONNode constructor reads, so the result parses back into an
	/// equal Statistique; Profile.ToJSON writes these keys inline and does not call this method.
	/// </summary>
	public string toJSON()
	{
		StringBuilder sb = new StringBuilder();
		JsonWriter JWriter = new JsonWriter(sb);
		JWriter.WriteObjectStart();
		
		JWriter.WritePropertyName("cat_id");
		JWriter.Write(this.idCat);
		JWriter.WritePropertyName("cat_name");
		JWriter.Write(this.nameCat);
		JWriter.WritePropertyName("nbr_Parties");
		JWriter.Write(this.nbrPaties);
		JWriter.WritePropertyName("score");
		JWriter.Write(this.score);
		JWriter.WritePropertyName("gold");
		JWriter.Write(this.gold);
		JWriter.WritePropertyName("is_Challenge");
		JWriter.Write(this.isChallenge);
		
		JWriter.WriteObjectEnd();
		return sb.ToString();
	}
}
