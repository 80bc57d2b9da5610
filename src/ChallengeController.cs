/*
 * Talks to the quiz server about multiplayer challenges: it lists the user's challenges, creates
 * or re-issues one, and reports results. Listing first pings a host for up to five seconds, then
 * posts a form and passes the parsed list to the HUD's challenge panel. Each request is a form
 * with a type, a JSON data string and the token, sent to one of two URLs built in Start, and its
 * reply is handled in a matching coroutine. challenges is a local cache that create replies and
 * finished challenges are added to.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

public class ChallengeController : MonoBehaviour
{
	private GUIController GUIScript;
	private UserManager userManScript;
	private Challenge ChallengeIngame;
	/// <summary>
	/// Replaced on each successful list reply that has challenges; create replies and EndChallenge
	/// add to it.
	/// </summary>
	public List<Challenge> challenges = new List<Challenge> ();
	/// <summary>
	/// Set true only by a list reply that has challenges; set false by a timeout, an empty list or
	/// a network error.
	/// </summary>
	public bool isThereChallenge = false;
	private string urlChallengeList = string.Empty;
	private string urlChallengePost = string.Empty;
	
	public string token = "YOUR_API_TOKEN";
	public string pingAddress = "199.59.148.82";
	public string serverUrl = "http://quiz.server.example";
	
	// Use this for initialization
	void Start ()
	{
		
		// List requests go to the first URL; create, update, accept and view requests all use the
		// second.
		urlChallengeList = serverUrl + "/index.php/unity/player/challenges/list";
		urlChallengePost = serverUrl + "/index.php/unity/player/challenge";
		userManScript = GameObject.FindGameObjectWithTag ("UserManager").GetComponent<UserManager> ();
		GUIScript = GameObject.FindGameObjectWithTag ("GUIController").GetComponent<GUIController> ();

		ChallengeIngame = new Challenge ();
		
	}
	
	public void AfficheChallenges ()
	{
		// Shows loading panel 4 while the ping and the request run.
		HUDController.instance.ActivatePanelLoadingScene (4);
		// Looked up again here in case this runs before Start has set it.
		if (userManScript == null) {
			userManScript = GameObject.FindGameObjectWithTag ("UserManager").GetComponent<UserManager> ();
		}
		StartCoroutine (CheckConnection (userManScript.UserMan.Id));
		
		
	}
	
	IEnumerator CheckConnection (int userID)
	{
		
		float startTime = Time.timeSinceLevelLoad; 
		Ping ping = new Ping (pingAddress);
		// Checks once per frame; if 5 seconds of level time pass with no reply, the panel opens
		// with false and no list, and no request is sent.
		while (!ping.isDone) {
			if (Time.timeSinceLevelLoad - startTime > 5) {
				isThereChallenge = false;
				HUDController.instance.ActivatePanelListDefi (false, null);
				yield break;
			}
			yield return new WaitForEndOfFrame ();
		}
		
		AskServerForChallenge (userID);
		
		
	}
	
	void AskServerForChallenge (int userID)
	{
		
		Dictionary<string, string> post = new Dictionary<string, string> ();
		post.Add ("type", "DM_UNITY_GET");
		// The data field is JSON built by hand; for example, user id 42 gives {"user_id":42}.
		post.Add ("data", "{\"user_id\":" + userID + "}");
		post.Add ("token", token);
		
		WWWForm form = new WWWForm ();
		foreach (KeyValuePair<string, string> post_arg in post) {
			
			form.AddField (post_arg.Key, post_arg.Value);
		}
		
		WWW www = new WWW (urlChallengeList, form);
		
		StartCoroutine (WaitForRequestChallenge (www));
	}
	
	IEnumerator WaitForRequestChallenge (WWW www)
	{
		// Yielding the WWW resumes the coroutine once the request has finished.
		yield return www;
		// check for errors
		if (www.error == null) {
			JSONNode dataJson = JSON.Parse (www.text);
			// If success is false, this coroutine makes no panel call.
			if (dataJson ["success"].AsBool == true) {
				// An empty array still opens the panel with true but no list, and challenges is
				// left as it was.
				if (dataJson ["data"] ["challenges"].Count == 0) {
					isThereChallenge = false;
					HUDController.instance.ActivatePanelListDefi (true, null);
				} else {
					isThereChallenge = true;
					challenges.Clear ();
					challenges = new List<Challenge> (LoadChallengeFromServer (dataJson ["data"] ["challenges"]));
					
					HUDController.instance.ActivatePanelListDefi (true, challenges);
					
				}
			}
		} else {
			isThereChallenge = false;
			HUDController.instance.ActivatePanelListDefi (true, null);
		}
		
	}
	
	List<Challenge> LoadChallengeFromServer (JSONNode data)
	{
		List<Challenge> tempList = new List<Challenge> ();
		for (int i = 0; i < data.Count; i++) {
			// Each parsed challenge is added through Challenge's constructor that takes a
			// Challenge.
			tempList.Add (new Challenge (LoadChallenge (data [i])));
		}
		
		return	tempList;
	}
	
	Challenge LoadChallenge (JSONNode data)
	{

		 
		// Numeric fields go through int.Parse, so a missing or non-numeric value throws; text
		// fields keep the raw value.
		return new Challenge () {
			IdChallenge = int.Parse (data ["challenge_id"].Value.ToString ()),
			Id1 = data ["p1id"].Value.ToString (),
			Id2 = data ["p2id"].Value.ToString (),
			Id_Cat = int.Parse (data ["category_id"].Value.ToString ()),	
			Id_Quiz = int.Parse (data ["quiz_id"].Value.ToString ()),
			Challenger_id = data ["challenger_id"].Value.ToString (),
			P1_score = int.Parse (data ["p1_score"].Value.ToString ()),
			P2_score = int.Parse (data ["p2_score"].Value.ToString ()),
			Status = data ["status"].Value.ToString (),
			Bid = int.Parse (data ["bid"].Value.ToString ()),
			Plateform = data ["platform"].Value.ToString (),
			Name_id1 = data ["p1_name"].Value.ToString (),
			Name_id2 = data ["p2_name"].Value.ToString (),
			Id1_wins = int.Parse (data ["p1_wins"].Value.ToString ()),
			Id2_wins = int.Parse (data ["p2_wins"].Value.ToString ()),
			Img_id1 = data ["img_profile_id1"].Value.ToString (),
			Img_id2 = data ["img_profile_id2"].Value.ToString ()
					

		};

		
	}
	
	public void AskToStartChallenge (Challenge challengeToRequest)
	{
		
		Dictionary<string, string> post = new Dictionary<string, string> ();
		post.Add ("type", "CREATE_CHALLENGE");
		post.Add ("data", "{\"challenge\":" + challengeToRequest.ToJSON () + "}");
		post.Add ("token", token);
		
		WWWForm form = new WWWForm ();
		foreach (KeyValuePair<string, string> post_arg in post) {
			
			form.AddField (post_arg.Key, post_arg.Value);
		}
		
		WWW www = new WWW (urlChallengePost, form);
		
		StartCoroutine (WaitForRequestStartChallenge (www));
	}
	
	IEnumerator WaitForRequestStartChallenge (WWW www)
	{
		yield return www;
		// check for errors
		if (www.error == null) {
			JSONNode dataJson = JSON.Parse (www.text);
			if (dataJson ["success"].AsBool == true) {
				// The returned challenge is added to the cache without checking for an entry with
				// the same id.
				Challenge ResponseServer = new Challenge (LoadChallenge (dataJson ["data"] ["challenge"]));
				challenges.Add (ResponseServer);
				// With has_new false the challenge starts; otherwise the error popup depends on
				// whether the current user is the challenger on that challenge's platform, and
				// only the other case gets the challenge.
				if (dataJson ["data"] ["has_new"].AsBool == false) {
				
					StartChallenge (ResponseServer);
				} else {
					if (ResponseServer.isUserChallenger (userManScript.UserMan.retrievePlatformID (ResponseServer.Plateform))) {
					
						HUDController.instance.ActivatePopupErreurDefi (true, null);
					
					} else {
						HUDController.instance.ActivatePopupErreurDefi (false, ResponseServer);
					}
				}
				
			}
		} else {
			// On a network error the multiplayer view is told there is no challenge.
			isThereChallenge = false;
			GUIScript.ActivateDefiMulti (isThereChallenge);
		}
		
	}
	
	public void CreateChallenge (InfoFriendChallenge friendInfo)
	{
		// Copies the current user into a new challenge with the friend's info; the server reply is
		// handled in WaitForRequestStartChallenge.
		User user1 = new User (userManScript.UserMan);
		
		Challenge challengeToRequest = new Challenge ();
		challengeToRequest.CreateChallenge (user1, friendInfo); 
		AskToStartChallenge (challengeToRequest);	
		
	}
	
	public void CreateChallenge (Challenge challengeToRequest)
	{
		
		AskToStartChallenge (challengeToRequest);	
	}
	
	public void StartChallenge (Challenge challenge)
	{
		
		HUDController.instance.ActivatePopupLancerDefi (challenge);
	}
	
	public void EndChallenge (Challenge tempChallenge)
	{
		
		// Removes the cached entry with the same id before adding a new one, so this path keeps
		// one entry per id.
		if (challenges.Exists (o => o.IdChallenge == tempChallenge.IdChallenge)) {
			challenges.Remove (challenges.Find (o => o.IdChallenge == tempChallenge.IdChallenge));
		}
		challenges.Add (new Challenge (tempChallenge));
		sendResult (tempChallenge);
	}
	
	public void sendResult (Challenge challenge)
	{
		// A challenger's result marks the challenge pending and sends an update; the other
		// player's result marks it done and sends an accept.
		bool isYouChallenger = challenge.isUserChallenger (userManScript.UserMan.retrievePlatformID (challenge.Plateform));
		
		if (isYouChallenger) {
			challenge.Status = "pending";
			UpdateChallenge (challenge);
		} else {
		
			challenge.Status = "done";
			AcceptChallenge (challenge);
			
		}
	}
	
	public void UpdateChallenge (Challenge challenge)
	{
		Dictionary<string, string> post = new Dictionary<string, string> ();
		post.Add ("type", "UPDATE_CHALLENGE");
		post.Add ("data", "{\"challenge\":" + challenge.ToJSON () + "}");
		post.Add ("token", token);
		
		WWWForm form = new WWWForm ();
		foreach (KeyValuePair<string, string> post_arg in post) {
			
			form.AddField (post_arg.Key, post_arg.Value);
		}
		
		WWW www = new WWW (urlChallengePost, form);
		
		StartCoroutine (WaitForRequestUpdateChallenge (www, challenge));
	}
	
	IEnumerator WaitForRequestUpdateChallenge (WWW www, Challenge challenge)
	{
		yield return www;
		// check for errors
		if (www.error == null) {
			JSONNode dataJson = JSON.Parse (www.text);
			if (dataJson ["success"].AsBool == true) {
				
				
				
			} else {
				// A reply with success false sends the same request again, with no retry count; a
				// network error ends without retrying.
				UpdateChallenge (challenge);
			}
		}
		
	}
	
	public void AcceptChallenge (Challenge challenge)
	{
		Dictionary<string, string> post = new Dictionary<string, string> ();
		post.Add ("type", "ACCEPT_CHALLENGE");
		post.Add ("data", "{\"challenge\":" + challenge.ToJSON () + "}");
		post.Add ("token", token);
		
		WWWForm form = new WWWForm ();
		foreach (KeyValuePair<string, string> post_arg in post) {
			
			form.AddField (post_arg.Key, post_arg.Value);
		}
		
		WWW www = new WWW (urlChallengePost, form);
		
		StartCoroutine (WaitForRequestAcceptChallenge (www, challenge));
	}
	
	IEnumerator WaitForRequestAcceptChallenge (WWW www, Challenge challenge)
	{
		yield return www;
		// check for errors
		if (www.error == null) {
			JSONNode dataJson = JSON.Parse (www.text);
			if (dataJson ["success"].AsBool == true) {
				
			} else {
				// Same retry rule as UpdateChallenge: only a reply with success false is re-sent.
				AcceptChallenge (challenge);
			}
		}
		
	}
	
	public void ViewChallenge (Challenge challenge)
	{
		Dictionary<string, string> post = new Dictionary<string, string> ();
		post.Add ("type", "VIEW_CHALLENGE");
		post.Add ("data", "{\"challenge\":" + challenge.ToJSON () + "}");
		post.Add ("token", token);
		
		WWWForm form = new WWWForm ();
		foreach (KeyValuePair<string, string> post_arg in post) {
			
			form.AddField (post_arg.Key, post_arg.Value);
		}
		
		WWW www = new WWW (urlChallengePost, form);
		
		StartCoroutine (WaitForRequestViewChallenge (www, challenge));
	}
	
	IEnumerator WaitForRequestViewChallenge (WWW www, Challenge challenge)
	{
		yield return www;
		// check for errors
		if (www.error == null) {
			JSONNode dataJson = JSON.Parse (www.text);
			if (dataJson ["success"].AsBool == true) {
				if (dataJson ["data"] ["has_new"].AsBool) {
				}
				
			} else {
				// Re-sent when success is false, like the update and accept calls.
				ViewChallenge (challenge);
			}
		}
		
		
	}
	
	public void Defier (Challenge ActualChallenge)
	{
		// The challenge's Defier gets the current user, and the challenge is then sent as a new
		// CREATE_CHALLENGE request.
		ActualChallenge.Defier (userManScript.UserMan); 
		CreateChallenge (ActualChallenge);
	}
}
