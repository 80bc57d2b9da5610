/*
 * Defines empty Start and click handlers, so a click has no effect.
 */
using UnityEngine;

public class ButtonFacebookFriends : MonoBehaviour {
	void Start() {
	}
	void OnClick()
	{
		
	}
}
