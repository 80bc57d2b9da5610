/*
 * Closes the challenge error popup, then starts a Facebook connection followed by friend
 * retrieval.
 */
using UnityEngine;

public class ButtonConnectThenRetrieveFriends : MonoBehaviour {

	void OnClick() {
		HUDController.instance.DesactivePopupErreurDefi();
		fbController.ConnectThenRetrieve();
	}
	
	
	public FacebookController fbController;
	
}
