/*
 * Holds a GUIController assigned in the inspector. Its click handler has an empty body.
 */
using UnityEngine;

public class ButtonGameCenter : MonoBehaviour {
	
	public GUIController ControllerInterface;
	
	
	void OnClick()
	{
	}
}
