using UnityEngine;

public class buttonFBConnect : MonoBehaviour {

	void OnClick()
	{
	}
}
