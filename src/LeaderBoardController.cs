/*
 * Links the leaderboard UI to ConnectionController. RequestLeaderboard starts the connection
 * object's ping coroutine and shows the loading panel. ConnectionController then calls back
 * SaveLeaderboard or NoConnexion, and both raise ForceStopLoadingClassement before filling the
 * panel.
 */
using UnityEngine;
using SimpleJSON;

public class LeaderBoardController : MonoBehaviour {

	public delegate void EventStopLoading();
	public event EventStopLoading ForceStopLoadingClassement;

	private Leaderboard leaderboard = new Leaderboard();

	private ConnectionController connectionScript;

	public RemplirPanelClassementGeneral scriptPanelClassement;

	void Start(){
		// The connection object is found by tag, lazily here and again in RequestLeaderboard in
		// case that call comes before Start.
		if(connectionScript == null){
			connectionScript = GameObject.FindGameObjectWithTag("ConnectionController").GetComponent<ConnectionController>();
		}
	}

	public void RequestLeaderboard (bool isGeneralClassement)
	{
		if(connectionScript == null){
			connectionScript = GameObject.FindGameObjectWithTag("ConnectionController").GetComponent<ConnectionController>();
		}

		StartCoroutine(connectionScript.CheckConnexionToLoadLeaderBoard(isGeneralClassement));

		HUDController.instance.ActivatePanelLoadingScene(2);
	}

	/// <summary>
	/// Save the leaderboard received from the webserver to the script
	/// </summary>
	/// <param name="jsonText">Leaderboard data received from the server</param>
	public void SaveLeaderboard (JSONNode jsonText,bool isGeneralClassement)
	{
		ForceStopLoadingClassement();

		// Each reply replaces the stored Leaderboard instead of merging into it.
		leaderboard = new Leaderboard(jsonText);

		HUDController.instance.ActivateClassementGenerale();
		
		scriptPanelClassement.RemplirClassement(leaderboard,isGeneralClassement);
	}

	public void NoConnexion(bool isGeneralClassement){
		ForceStopLoadingClassement();
		HUDController.instance.ActivateClassementGenerale();
		scriptPanelClassement.RemplirErreurClassement(isGeneralClassement);
	}

	/// <summary>
	/// Passes straight through to the panel script so it can turn its buttons back on.
	/// </summary>
	public void EnableButtonAfterDesactive(){
		scriptPanelClassement.EnableButtons();
	}
}
