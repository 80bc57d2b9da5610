/*
 * When clicked, logs the press through FlurryController and then starts the Facebook connection.
 */
using UnityEngine;

public class ButtonFacebook : MonoBehaviour {

	public FacebookController fbController;

	void OnClick()
	{
		FlurryController.instance.Log_Button_Press("SCREEN_MAINMENU", "FACEBOOK LOGIN");

		fbController.ConnectFB();
	}

}
