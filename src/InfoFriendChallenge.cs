/*
 * Carries an opponent's id, platform, display name and profile image link, as produced by
 * Challenge.friendInfoFromChallenge and used by CreateChallenge.
 */
using UnityEngine;

public class InfoFriendChallenge{
	//CONSTRUCTOR
	public InfoFriendChallenge () {
		this.id = string.Empty;
		this.plateform = string.Empty;
		this.name = string.Empty;
		this.LinkImage = string.Empty;
		
	}
	
	/// <summary>
	/// Copies all four fields, so Defier works on a separate instance from the one
	/// friendInfoFromChallenge returns.
	/// </summary>
	public InfoFriendChallenge (InfoFriendChallenge info) {
		
		this.id = info.Id;
		this.plateform =info.Plateform ;
		this.name = info.Name;
		this.linkImage = info.LinkImage;
		
	}
	
	public InfoFriendChallenge (string _id, string _plateform, string _name, string _linkImage) {
		
		this.id = _id;
		this.plateform =_plateform ;
		this.name = _name;
		this.linkImage = _linkImage;
		
	}

	private string id ;
	public string Id
	{
		get{return this.id ;}
		set{id = value;}
	}
	
	private string plateform ;
	public string Plateform
	{
		get{return this.plateform ;}
		set{plateform = value;}
	}
	
	private string name ;
	public string Name
	{
		get{return this.name;}
		set{name = value;}
	}

	private string linkImage ;
	public string LinkImage
	{
		get{return this.linkImage ;}
		set{linkImage = value;}
	}
}
