/*
 * On click, requests the general or other leaderboard from the tagged leaderboard controller.
 */
using UnityEngine;

public class ButtonClassementGeneral : MonoBehaviour {
	public bool isButtonGeneral = false;

	void OnClick () {
		GameObject.FindGameObjectWithTag("LeaderBoardController").GetComponent<LeaderBoardController>().RequestLeaderboard(isButtonGeneral);
	}
}
