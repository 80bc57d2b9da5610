using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Linq;
using SimpleJSON;
using System.Text;


public class User{

	private int				_id;
	private string			_id_GC;
	private string			_id_fb;
	private string			_id_Android;
	/// <summary>
	/// Default categories. The parameterless constructor seeds this with one default-constructed
	/// ListCat, and RetrieveInfo replaces it with a fresh list.
	/// </summary>
	private List<ListCat>	_listCategorie = new List<ListCat>();
	/// <summary>
	/// Owned categories. The parameterless constructor sets this to null, so it holds a list only
	/// after RetrieveInfo or the setter assigns one.
	/// </summary>
	private List<ListCat> _listCategorie_Owned = new List<ListCat>();
	private int				_nbrBonus;
	private int				_wins;
	private int				_score;
	private string	email;
	private string	name;
	private string	linkImgProfile;
	private int		tryUser = 0;
	private int		gold = 0;
	/// <summary>
	/// Catalogue parsed from the string given to RetrieveInfo; the two category helpers parse that
	/// string again on their own.
	/// </summary>
	private JSONNode bdq;
	
	public User()
	{
		// The value -1 marks the id and counters as not yet loaded.
		_id = -1;
		_id_GC = string.Empty;
		_id_fb = string.Empty;
		_id_Android = string.Empty;
		ListCat tmp = new ListCat ();
		_listCategorie.Add (tmp);
		this._listCategorie_Owned = null;
		_nbrBonus = -1;
		_wins = -1;
		_score = -1;
		email = string.Empty;
		name = string.Empty;
		linkImgProfile = string.Empty;
		tryUser = 0;
		gold = 0;
	}

	/// <summary>
	/// Copies every field, but the two category lists are shared by reference, so edits to either
	/// user's lists show in both.
	/// </summary>
	public User(User tmp)
	{
		_id = tmp._id;
		_id_GC = tmp._id_GC;
		_id_fb = tmp._id_fb ;
		_id_Android = tmp._id_Android ;
		_listCategorie = tmp._listCategorie;
		_listCategorie_Owned = tmp._listCategorie_Owned;
		_nbrBonus = tmp._NbrBonus;
		_wins = tmp._Wins;
		_score = tmp._score;
		email = tmp.email;
		name = tmp.name;
		linkImgProfile = tmp.LinkImgProfile;
		tryUser = tmp.tryUser;
		gold = tmp.gold;
	}

	public int Id
	{
		get { return _id; }
		set { _id = value; }
	}

	
	public string _Id_fb
	{
		get { return _id_fb; }
		set { _id_fb = value; }
	}

	public string _Id_Android
	{
		get { return _id_Android; }
		set { _id_Android = value; }
	}

	public string _Id_GC
	{
		get { return _id_GC; }
		set { _id_GC = value; }
	}

	public string Email
	{
		get { return email;}
		set { email = value;}
	}

	public string Name
	{
		get { return name;}
		set { name = value;}
	}

	public string LinkImgProfile
	{
		get { return linkImgProfile;}
		set { linkImgProfile = value;}
	}
	
	public List<ListCat> _ListCategorie
	{
		get { return _listCategorie; }
		set { _listCategorie = value; }
	}

	public List<ListCat> _ListCategorie_Owned
	{
		get { return _listCategorie_Owned; }
		set { _listCategorie_Owned = value; }
	}

	public int _NbrBonus
	{
		get { return _nbrBonus; }
		set { _nbrBonus = value; }
	}

	public int _Wins
	{
		get { return _wins; }
		set { _wins = value; }
	}

	public int _Score
	{
		get { return _score; }
		set { _score = value; }
	}


	public int Try
	{
		get {return tryUser;}
		set { tryUser = value;}
	}

	public int Gold
	{
		get {return gold;}
		set { gold = value;}
	}

	public void RetrieveInfo(JSONNode dataUser, string _bdq)
	{
		bdq = JSON.Parse(_bdq);
		// A server id of 0 is stored as -1, the same no-id value the parameterless constructor
		// uses.
		if (dataUser ["id"].AsInt == 0) {
			Id = -1;
		} else {
			Id =  dataUser ["id"].AsInt;
		}
		_Id_fb = dataUser ["fbid"].Value.ToString ();
		_Id_GC = dataUser ["gcid"].Value.ToString ();
		_Id_Android = dataUser ["gpid"].Value.ToString ();
		// Fresh lists are created here so the helpers below start empty instead of building on
		// earlier data.
		_ListCategorie = new List<ListCat>();
		_ListCategorie_Owned = new List<ListCat>();
		// Owned must run first. It moves owned categories that are not shop categories in the
		// catalogue into _ListCategorie, and the default pass then keeps or prunes them against
		// the catalogue.
		RetrieveUserCatOwned (dataUser, _bdq);
		RetrieveUserCatDefault(dataUser, _bdq);
		// int.Parse throws FormatException when a field's text is not an integer, so these fields
		// must be present and numeric.
		_NbrBonus = int.Parse(dataUser ["bonus_count"].Value.ToString ());
		_Wins = int.Parse(dataUser ["wins_count"].Value.ToString ());
		_Score = int.Parse (dataUser ["score"].Value.ToString ());
		Email = dataUser ["email"].Value.ToString ();
		Name = dataUser ["name"].Value.ToString();
		linkImgProfile = dataUser ["img_profile"].Value.ToString ();
		tryUser = int.Parse(dataUser ["user_try"].Value.ToString());
		gold = int.Parse(dataUser ["gold"].Value.ToString());
	}

	
	/// <summary>
	/// Builds the default list in three steps. It adds the user's default categories whose id is
	/// not already listed. For each catalogue category with in_shop false, it updates the index and
	/// name or adds the category with score 0. Finally, it drops any entry whose id is not among
	/// those catalogue ids.
	/// </summary>
	private void RetrieveUserCatDefault (JSONNode jsonParsed, string stringQuiz ){
		ListCat oneCat = new ListCat();
		JSONNode jsonQuiz = JSON.Parse(stringQuiz);
		
		for (int i = 0; i < jsonParsed["categories"] ["default"].Count; i++)
		{
			int idCat = 0;
			idCat = int.Parse(jsonParsed ["categories"] ["default"] [i] ["id"].Value.ToString ());
			if(!_ListCategorie.Exists (x =>  x.Id == idCat ))
			{
				ListCat tmp = new ListCat(
								jsonParsed ["categories"] ["default"] [i] ["id"].AsInt,
								jsonParsed ["categories"] ["default"] [i] ["score"].AsInt,
								jsonParsed ["categories"] ["default"] [i] ["name"].Value.ToString (),
								0, jsonParsed ["categories"] ["default"] [i] ["index"].AsInt);
				_ListCategorie.Add (tmp);
			}
		}
		List<int> list = new List<int>();
		for (int i = 0; i < jsonQuiz["data"]["categories"].Count; i++)
		{
			if(!jsonQuiz["data"]["categories"][i]["in_shop"].AsBool)
			{
				if(_ListCategorie.Exists (x =>  x.Id ==  jsonQuiz["data"]["categories"][i]["id"].AsInt ))
				{
					_ListCategorie.Find (x =>  x.Id ==  jsonQuiz["data"]["categories"][i]["id"].AsInt).Index =  jsonQuiz["data"]["categories"][i]["index"].AsInt;
					_ListCategorie.Find (x =>  x.Id ==  jsonQuiz["data"]["categories"][i]["id"].AsInt).Name =  jsonQuiz["data"]["categories"][i]["name"].Value.ToString();
				}
				else{
					oneCat = new ListCat(jsonQuiz["data"]["categories"][i]["id"].AsInt,0,jsonQuiz["data"]["categories"][i]["name"].Value.ToString(),0,jsonQuiz["data"]["categories"][i]["index"].AsInt);
					_ListCategorie.Add(oneCat);
				}
				list.Add(jsonQuiz["data"]["categories"][i]["id"].AsInt);
			}

		}
		int count = 0;
		// Example: with non-shop ids [1,3] and a list of [1,5,3], id 1 is kept (count becomes 1)
		// and id 5 is removed. Count 2 then equals list.Count 2, so the loop stops with [1,3].
		// count advances only past kept entries, because a removal shifts the next entry into the
		// same index.
		while(_ListCategorie.Count > list.Count)
		{
			if(!list.Exists (x =>  x == _ListCategorie[count].Id ))
			{
				_ListCategorie.Remove(_ListCategorie[count]);
			}
			else count ++;
		}
	}

	/// <summary>
	/// Builds the owned list from the user's owned categories, then refreshes index and name from
	/// catalogue categories with in_shop true and records their ids. Owned entries with no matching
	/// shop category are copied into _ListCategorie and removed from the owned list.
	/// </summary>
	private void RetrieveUserCatOwned (JSONNode jsonParsed, string stringQuiz ){
		ListCat oneCat = new ListCat();
		JSONNode jsonQuiz = JSON.Parse(stringQuiz);
		
		for (int i = 0; i < jsonParsed["categories"] ["owned"].Count; i++) {
			int idCat = 0;
			idCat = int.Parse(jsonParsed ["categories"] ["owned"] [i] ["id"].Value.ToString ());
			// Owned entries are added without the duplicate check the default pass uses.
			ListCat tmp = new ListCat(
				jsonParsed ["categories"] ["owned"] [i] ["id"].AsInt,
				jsonParsed ["categories"] ["owned"] [i] ["score"].AsInt,
				jsonParsed ["categories"] ["owned"] [i] ["name"].Value.ToString (),
				0, jsonParsed ["categories"] ["owned"] [i] ["index"].AsInt);
			_ListCategorie_Owned.Add (tmp);
		}
		List<int> list = new List<int>();
		for (int i = 0; i < jsonQuiz["data"]["categories"].Count; i++)
		{
			if(jsonQuiz["data"]["categories"][i]["in_shop"].AsBool)
			{
				if(_ListCategorie_Owned.Exists (x =>  x.Id ==  jsonQuiz["data"]["categories"][i]["id"].AsInt ))
				{
						_ListCategorie_Owned.Find (x =>  x.Id ==  jsonQuiz["data"]["categories"][i]["id"].AsInt).Index =  jsonQuiz["data"]["categories"][i]["index"].AsInt;
						_ListCategorie_Owned.Find (x =>  x.Id ==  jsonQuiz["data"]["categories"][i]["id"].AsInt).Name =  jsonQuiz["data"]["categories"][i]["name"].Value.ToString();
						list.Add(jsonQuiz["data"]["categories"][i]["id"].AsInt);
				}

			}
		}
		int count = 0;
		// Example: with owned ids [2,4] and matched shop ids [2], id 2 stays. Id 4 is copied to
		// the default list and removed, leaving Count 1, equal to list.Count.
		while(_ListCategorie_Owned.Count > list.Count)
		{
			if(!list.Exists (x =>  x == _ListCategorie_Owned[count].Id ))
			{
				_ListCategorie.Add(new ListCat(_ListCategorie_Owned[count]));
				_ListCategorie_Owned.Remove(_ListCategorie_Owned[count]);
			}
			else count ++;
		}
	}

	/// <summary>
	/// Maps the keys "facebook", "GC" and "GP" to their stored ids. The comparison is exact and
	/// case-sensitive, and any other key returns an empty string.
	/// </summary>
	public string retrievePlatformID(string plateform)
	{
		if (plateform == "facebook")
		{
			return (_Id_fb);
		} else if (plateform == "GC")
		{
			return (_Id_GC);
		}
		else if (plateform == "GP")
		{
			return (_Id_Android);
		}
		return string.Empty;
	}

	public string ToJson()
	{
		StringBuilder Result = new StringBuilder();
		LitJson.JsonWriter myWriter = new LitJson.JsonWriter(Result);
		myWriter.WriteObjectStart();
		
		myWriter.WritePropertyName("id");
		myWriter.Write(_id);
		myWriter.WritePropertyName("gcid");
		myWriter.Write(_id_GC);
		myWriter.WritePropertyName("fbid");
		myWriter.Write(_id_fb);
		myWriter.WritePropertyName("gpid");
		myWriter.Write(_id_Android);
		// Category entries carry only id, score and name; Index is not written.
		myWriter.WritePropertyName ("categories");
		myWriter.WriteObjectStart ();
		myWriter.WritePropertyName ("default");
		myWriter.WriteArrayStart ();
		for(int i = 0; i < _listCategorie.Count ; i ++)
		{
			myWriter.WriteObjectStart();
			myWriter.WritePropertyName ("id");
			myWriter.Write (_listCategorie[i].Id);
			myWriter.WritePropertyName ("score");
			myWriter.Write (_listCategorie[i].Score);
			myWriter.WritePropertyName ("name");
			myWriter.Write (_listCategorie[i].Name);
			myWriter.WriteObjectEnd();
		}
		myWriter.WriteArrayEnd();
		myWriter.WritePropertyName ("owned");
		myWriter.WriteArrayStart ();
		for(int i = 0; i < _listCategorie_Owned.Count ; i ++)
		{
			myWriter.WriteObjectStart();
			myWriter.WritePropertyName ("id");
			myWriter.Write (_listCategorie_Owned[i].Id);
			myWriter.WritePropertyName ("score");
			myWriter.Write (_listCategorie_Owned[i].Score);
			myWriter.WritePropertyName ("name");
			myWriter.Write (_listCategorie_Owned[i].Name);
			myWriter.WriteObjectEnd();
		}
		myWriter.WriteArrayEnd();
		myWriter.WriteObjectEnd();

		myWriter.WritePropertyName("bonus_count");
		myWriter.Write(_nbrBonus);
		myWriter.WritePropertyName("wins_count");
		myWriter.Write(_wins);
		myWriter.WritePropertyName("email");
		myWriter.Write(email);
		myWriter.WritePropertyName("score");
		myWriter.Write(_score);
		myWriter.WritePropertyName("user_try");
		myWriter.Write(tryUser);
		myWriter.WritePropertyName("gold");
		myWriter.Write(gold);
		myWriter.WritePropertyName("name");
		myWriter.Write(Name);
		myWriter.WritePropertyName("img_profile");
		myWriter.Write(linkImgProfile);
		myWriter.WriteObjectEnd();
		return ParseUnicodeEscapes(Result.ToString());
	}

	public static string ParseUnicodeEscapes(string escapedString)
	{
		var regex = new Regex(@"(?:\\u([0-9a-fA-F]{4}))|(?:\\U([0-9a-fA-F]{8}))", RegexOptions.None);
		MatchEvaluator matchEvaluator =
			delegate(Match match)
			{
				return ((char)Int32.Parse(match.Value.Substring(2), NumberStyles.HexNumber)).ToString(CultureInfo.InvariantCulture);
			};

		// Special-case the backslash to preserve its literal value
		// by temporarily replacing the double-backslash with an unused character.
		var result = escapedString.Replace(@"\\", "\uF00B");
		result = regex.Replace(result, matchEvaluator);
		result = result.Replace("\uF00B", @"\");

		return result;
	}

}
