/*
 * Signs the player in to Facebook, then requests the account's profile and, for
 * ConnectThenRetrieve, the friend list. If no Facebook id is stored yet, the profile reply links
 * Facebook to the current user. If a different id is stored, it switches user through
 * ConnectionController, and a matching id changes nothing. Friend lists go to
 * FriendsController.fillListFriends, or null when sign-in or the request fails. Start must run
 * before any of this, since it finds the three controllers by tag.
 */
using UnityEngine;
using SimpleJSON;

/// <summary>
/// Facebook sign-in: ties the account to the user and fetches the friends for the challenges.
/// </summary>
public class FacebookController : MonoBehaviour {

	public bool isLogged = false;

	private UserManager userMan;
	private ConnectionController connectionController;
	private FriendsController friendsController;

	void Start(){
		userMan = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
		connectionController = GameObject.FindGameObjectWithTag("ConnectionController").GetComponent<ConnectionController>();
		friendsController = GameObject.FindGameObjectWithTag("FriendsController").GetComponent<FriendsController>();
	}

	public void ConnectFB(){
		Connect(false);
	}

	public void ConnectThenRetrieve(){
		Connect(true);
	}

	void Connect(bool retrieveFriends){
		FB.Login(delegate(FBResult result){
			if(result.Error == null && FB.IsLoggedIn){
				isLogged = true;
				FB.API("/me?fields=id,name,email,picture",AccountCallback);
				// The friend list is requested without waiting for the profile reply, and nothing
				// here orders the two answers.
				if(retrieveFriends){
					RetrieveFacebookFriendList();
				}
			}else{
				Debug.Log("Facebook login failed: " + result.Error);
				if(retrieveFriends){
					friendsController.fillListFriends(null);
				}
			}
		});
	}

	void AccountCallback(FBResult result){
		if(result.Error != null){
			Debug.Log("Facebook account request failed: " + result.Error);
			return;
		}
		JSONNode dataUser = JSON.Parse(result.Text);

		// Premier login : le joueur garde sa progression, puis elle est envoyée au serveur
		if(userMan.UserMan._Id_fb == string.Empty){
			userMan.SetUserManagerFBConnect(dataUser);
		}else if(userMan.UserMan._Id_fb != dataUser["id"].Value.ToString()){
			// Another account: switch user
			connectionController.ChangeUser(dataUser);
		}
	}

	public void RetrieveFacebookFriendList(){
		FB.API("/me?fields=friends",delegate(FBResult result){
			if(result.Error == null){
				friendsController.fillListFriends(JSON.Parse(result.Text));
			}else{
				friendsController.fillListFriends(null);
			}
		});
	}
}
