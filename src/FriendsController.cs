/*
 * Turns a friends JSON reply into InfoFriendChallenge entries and hands them to the HUD. A null
 * reply or an empty friends.data array shows an error popup instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;

public class FriendsController : MonoBehaviour{

	public List<InfoFriendChallenge> listFriend;

	private bool hasFriendList = false;

	void Awake(){
		listFriend = new List<InfoFriendChallenge>();
	}

	// Use this for initialization
	void Start () {
		hasFriendList = false;
	}

	/// <summary>
	/// Each entry copies name, id and picture.data.url and is added through the copy constructor.
	/// For example, a reply with two friends leaves exactly two entries in listFriend.
	/// </summary>
	public void fillListFriends(JSONNode jsonText){
		if(jsonText != null){
			if(jsonText["friends"]["data"].Count > 0){
				hasFriendList = true;
			}else{
				hasFriendList = false;
			}
		}else{
			hasFriendList = false;
		}

		if(hasFriendList == true){
			HUDController.instance.ActivatePanelLoadingScene(3);

			// The list is rebuilt from every reply.
			listFriend.Clear();

			for(int i = 0; i < jsonText["friends"]["data"].Count;i++){
				InfoFriendChallenge newFriend = new InfoFriendChallenge();
				newFriend.Name = jsonText["friends"]["data"][i]["name"].Value.ToString();
				newFriend.Id = jsonText["friends"]["data"][i]["id"].Value.ToString();
				newFriend.LinkImage = jsonText["friends"]["data"][i]["picture"]["data"]["url"].Value.ToString();
				newFriend.Plateform = "facebook";

				listFriend.Add(new InfoFriendChallenge(newFriend));
			}
			
			HUDController.instance.ActivatePanelFacebookFriends(listFriend);
		}else{
			HUDController.instance.ActivatePopupErreurFacebookFriends ();
		}
	}
}
