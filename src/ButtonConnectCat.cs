/*
 * On click, starts a Facebook connection through the assigned controller.
 */
using UnityEngine;

public class ButtonConnectCat : MonoBehaviour {

	public FacebookController fbController;
	
	void OnClick () {
		fbController.ConnectFB();
	}
	
}
