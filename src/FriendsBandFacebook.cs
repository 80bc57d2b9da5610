using UnityEngine;

public class FriendsBandFacebook : MonoBehaviour {

	public UILabel labelName;
	
	private InfoFriendChallenge friend;

	public DefierButton ButtonDefier;
	/// <summary>
	/// Remplir la bande pour la concurance avec des amis facebook.
	/// </summary>
	/// <param name="_friend">Friend.</param>
	public void fillFriendsBand(InfoFriendChallenge _friend){
		labelName.text = _friend.Name;

		friend = _friend;
		
		//Remplir le bouton de defi facebook
		ButtonDefier.fillDefierButton(_friend);
	}
}
