/*
 * Keeps one persistent object that syncs the local quiz and user JSON files with a web back end
 * and hands the player data to UserManager. On start it copies any missing file into the
 * persistent data folder from a bundled resource and builds the endpoint URLs. It then pings a
 * host for up to five seconds. CheckAll either loads the local user when offline or runs the
 * version check; that check may rewrite the quiz file and then pushes the user. Requests post
 * type, data and token form fields through WWW, and coroutines handle the replies. An error or a
 * false success sets Connected false and re-enters CheckAll. StartConnexion lets StopLoading fire
 * only on the first path that finishes the startup load.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using SimpleJSON;


public class ConnectionController : MonoBehaviour {
               
	/// <summary>
	/// Raised when the first startup load ends; the StartConnexion checks keep it from firing more
	/// than once.
	/// </summary>
	public delegate void EventStopLoadingBar();
	public event EventStopLoadingBar StopLoading;

	public UserManager userMan;

	//Server version
	private int nVersion;


	//Save files path
	private string urlPathFileQuiz;
	private string urlPathFileUser;

	private bool updated;

	//Url String
	string urlCategorie = string.Empty;
	string urlPlayer = string.Empty;
	string urlLeaderboard = string.Empty;
	string urlLeaderboardFriends = string.Empty;
	public string token = "YOUR_API_TOKEN";
	public string pingAddress = "203.0.113.10";
	public string serverUrl = "https://quiz.planet-server.example";


	/// <summary>
	/// Result of the latest ping or request; CheckAll uses it to choose the offline or online path.
	/// </summary>
	private bool Connected;

	/// <summary>
	/// True until StopLoading has been raised once.
	/// </summary>
	private bool StartConnexion;


	/// <summary>
	/// Static, so the first instance survives scene loads and any later copy destroys itself in
	/// Awake.
	/// </summary>
	private static bool createdGC = false;
	void Awake() {
		if (!createdGC) {
			DontDestroyOnLoad(gameObject);
			createdGC = true;
		}else{
			Destroy(gameObject);
		}
	}


	void Start(){
		StartConnexion = true;

		// The other methods rebuild these same paths from persistentDataPath instead of reading
		// these fields.
		urlPathFileQuiz = Application.persistentDataPath + "/bdq.txt";
		urlPathFileUser = Application.persistentDataPath + "/bdu.txt";


		// Seeding from the bundled resources gives an offline first run readable files for
		// CheckAll.
		if(!File.Exists(urlPathFileQuiz)){
			TextAsset jsonFile = (TextAsset)Resources.Load("Quiz",typeof(TextAsset));

			File.WriteAllText(urlPathFileQuiz,jsonFile.text);
		}

		if(!File.Exists(urlPathFileUser)){
			TextAsset jsonFile = (TextAsset)Resources.Load("User",typeof(TextAsset));
			File.WriteAllText(urlPathFileUser,jsonFile.text);
		}

		urlCategorie = serverUrl + "/index.php/unity/categories/update";
		urlPlayer = serverUrl + "/index.php/unity/player/push";
		urlLeaderboard = serverUrl + "/index.php/unity/player/leaderboard";
		urlLeaderboardFriends = serverUrl + "/index.php/unity/player/friends/leaderboard";

		StartCoroutine(CheckConnection());
	}

	/// <summary>
	/// Polls at each end of frame. If the ping finishes first, Connected is set true; if more than
	/// five seconds pass since level load, it is set false. Either way CheckAll runs once and the
	/// coroutine ends.
	/// </summary>
	IEnumerator CheckConnection(){
		float startTime = Time.timeSinceLevelLoad;
		
		Ping connexionTest = new Ping(pingAddress);
		
		while(true){
			if(connexionTest.isDone == true){
				Connected = true;
				CheckAll();
				yield break;
			}else if(Time.timeSinceLevelLoad - startTime > 5){
				Connected = false;
				CheckAll();
				yield break;
			}else{
				yield return new WaitForEndOfFrame();
			}
		}
	}

	void initalisation(){
		//initialize File by Default load
		if(File.Exists(urlPathFileQuiz)){
			TextAsset jsonFile = (TextAsset)Resources.Load("Quiz",typeof(TextAsset));

			WriteFileQuiz(jsonFile.text);
		}
		
		if(!File.Exists(urlPathFileUser)){
			TextAsset jsonFile = (TextAsset)Resources.Load("User",typeof(TextAsset));
			WriteFileUser(jsonFile.text);
		}
	}

	/// <summary>
	/// Offline, the data.user node of bdu.txt goes straight to userMan and loading stops. Online,
	/// the chain continues through VersionUpdate, WaitForRequestVersion and UserUpdate.
	/// </summary>
	void CheckAll(){
		if(!Connected){
			//Load dbU 
			string dataInFile = string.Empty;
			dataInFile = File.ReadAllText(Application.persistentDataPath + "/bdu.txt");
			
			JSONNode dataFileJson = JSON.Parse(dataInFile);

			userMan.setUserInfo(dataFileJson["data"]["user"]);
            if (StartConnexion)
            {
				StartConnexion = false;

				StopLoading();
            }
		}else{
			VersionUpdate();
		}
	}

	#region Category Process (Contact Back-office to get Quizz Categories)

	void VersionUpdate(){

		string dataInFile = string.Empty;
		dataInFile = File.ReadAllText(Application.persistentDataPath + "/bdq.txt");
		
		JSONNode dataFileJson = JSON.Parse(dataInFile);

		nVersion = dataFileJson["data"]["version"].AsInt;

		Dictionary<string,string> param = new Dictionary<string,string>();
		param.Add("type","DM_UNITY_GET");
	
		// The data field is JSON built by hand; a local version of 3 gives {"version":3}.
		param.Add("data","{\"version\":" + nVersion + "}");
		param.Add("token",token);

		WWWForm form = new WWWForm();
		foreach (KeyValuePair<string, string> post_arg in param){
			form.AddField(post_arg.Key,post_arg.Value);
		}

		// A WWW created with a form sends a POST to the categories endpoint.
		WWW www = new WWW(urlCategorie,form);

		StartCoroutine(WaitForRequestVersion(www));

		
	}

	/// <summary>
	/// On success with a different version, the whole reply text replaces bdq.txt. The reply must
	/// therefore keep the data.version layout that VersionUpdate reads on the next run.
	/// </summary>
	IEnumerator WaitForRequestVersion(WWW www){
		yield return www;
		// check for errors
		if (www.error == null)
		{
			//Check in file the version
			
			string dataInFile = string.Empty;
			dataInFile = File.ReadAllText(Application.persistentDataPath + "/bdq.txt");
			
			JSONNode dataResponseJson = JSON.Parse(www.text);
			JSONNode dataFileJson = JSON.Parse(dataInFile);

			if(dataResponseJson["success"].AsBool == true){
				
				
				if(nVersion != dataResponseJson["data"]["version"].AsInt){
					//We're not in sync
					//Replace Files

					nVersion = dataResponseJson["data"]["version"].AsInt;

					WriteFileQuiz(www.text);
				}

				// The user sync runs only after a successful version reply. When success is false
				// it falls back as on a network error.
				UserUpdate();
			}else{
				Connected = false;
				CheckAll();
			}
		}else{
			
			Connected = false;
			CheckAll();
		}
		
	}

	void WriteFileQuiz(string text){
		File.WriteAllText(urlPathFileQuiz,text);
	}
	/// <summary>
	/// Both branches write the text, but only overwriting an existing file ends the startup
	/// loading.
	/// </summary>
	void WriteFileUser(string text){
		if(File.Exists(urlPathFileUser)){
			File.WriteAllText(urlPathFileUser,text);

            if (StartConnexion)
            {
                StartConnexion = false;

                StopLoading();
            }
		}else{
			File.WriteAllText(urlPathFileUser,text);
		}
	}

	#endregion

	#region User Process (Do a score change every move)

	/// <summary>
	/// Check the connection for 5 seconds before contacting the server
	/// </summary>
	/// <returns>The connexion to change user info.</returns>
	/// <param name="userToRequest">User to request.</param>
	public IEnumerator CheckConnexionToUpdateUserInfo(User userToRequest){
		float startTime = Time.timeSinceLevelLoad;
		
		Ping connexionTest = new Ping(pingAddress);
		
		while(true){
			if(connexionTest.isDone == true){
				if(Connected == false){
					Connected = true;
					CheckAll();
				}else{
					UpdateUserInfo(userToRequest);
				}
				yield break;
			}else if(Time.timeSinceLevelLoad - startTime > 5){
				Connected = false;
				yield break;
			}else{
				yield return new WaitForEndOfFrame();
			}
		}
	}

	/// <summary>
	/// An empty _Id_fb reloads the user from bdu.txt. Any other value is posted as user JSON to the
	/// player endpoint, and WaitForRequestUserInfo handles the reply.
	/// </summary>
	public void UpdateUserInfo(User userToRequest){
		if(userToRequest._Id_fb == string.Empty){
			
			string dataInFile = string.Empty;
			JSONNode dataFileJson = JSON.Parse(dataInFile);

			dataInFile = File.ReadAllText(Application.persistentDataPath + "/bdu.txt");
			
			dataFileJson = JSON.Parse(dataInFile);
			
			userMan.setUserInfo(dataFileJson["data"]["user"]);


            if (StartConnexion)
            {
                StartConnexion = false;

                StopLoading();
            }
		}else{
			Dictionary<string,string> param = new Dictionary<string,string>();
			param.Add("type","DM_UNITY_GET");

			param.Add("data","{\"user\":" + userToRequest.ToJson().ToString() + "}");
			
			param.Add("token",token);
			
			WWWForm form = new WWWForm();
			foreach (KeyValuePair<string, string> post_arg in param){
				form.AddField(post_arg.Key,post_arg.Value);
			}
			
			WWW www = new WWW(urlPlayer,form);
			
			StartCoroutine(WaitForRequestUserInfo(www));
		}
	}

	/// <summary>
	/// Builds a User from the local data.user node plus the quiz file text. Only a user with a
	/// non-empty _Id_fb is pushed; otherwise the local user is loaded and loading stops.
	/// </summary>
	void UserUpdate(){
		//Check in file the version
		
		string dataInFile = string.Empty;
		dataInFile = File.ReadAllText(Application.persistentDataPath + "/bdu.txt");
		
		JSONNode dataFileJson = JSON.Parse(dataInFile);


		User userBeingPlayed = new User();


		string dataInFileQuiz = string.Empty;

		dataInFileQuiz = File.ReadAllText(Application.persistentDataPath + "/bdq.txt");

		userBeingPlayed.RetrieveInfo(dataFileJson["data"]["user"],dataInFileQuiz);

		if(userBeingPlayed._Id_fb != string.Empty){
			var param = new Dictionary<string, string>();
			
			param.Add("type","DM_UNITY_GET");
			
			param.Add("data","{\"user\":" + userBeingPlayed.ToJson().ToString() + "}");

			param.Add("token",token);
			
			WWWForm form = new WWWForm();
			foreach (KeyValuePair<string, string> post_arg in param){
				form.AddField(post_arg.Key,post_arg.Value);
			}
			
			WWW www = new WWW(urlPlayer,form);
			
			StartCoroutine(WaitForRequestUserInfo(www));
		}else{
			JSONNode dataFileJson2 = JSON.Parse(dataInFile);

			dataInFile = File.ReadAllText(Application.persistentDataPath + "/bdu.txt");
			
			dataFileJson = JSON.Parse(dataInFile);
			
			userMan.setUserInfo(dataFileJson["data"]["user"]);


            if (StartConnexion)
            {
                StartConnexion = false;

                StopLoading();
            }
		}
	}

	/// <summary>
	/// The reply replaces bdu.txt only when its user id differs from the stored one. The file is
	/// then read again, so userMan always gets the file contents, whether or not they were just
	/// written.
	/// </summary>
	IEnumerator WaitForRequestUserInfo(WWW www){
		yield return www;
		
		// check for errors
		if (www.error == null)
		{
			//Check in file the version

			string dataInFile = string.Empty;
			dataInFile = File.ReadAllText(Application.persistentDataPath + "/bdu.txt");
			
			JSONNode dataFileJson = JSON.Parse(dataInFile);
			
			JSONNode dataResponseJson = JSON.Parse(www.text);

			if(dataResponseJson["success"].AsBool == true){

				// Ids are compared as strings; an id missing on both sides compares equal and
				// leaves the file untouched.
				if(dataFileJson["data"]["user"]["id"].Value.ToString() != dataResponseJson["data"]["user"]["id"].Value.ToString()){
					WriteFileUser(www.text);
				}

				dataInFile = File.ReadAllText(Application.persistentDataPath + "/bdu.txt");
				dataFileJson = JSON.Parse(dataInFile);
				userMan.setUserInfo(dataFileJson["data"]["user"]);
                if (StartConnexion)
                {
					StartConnexion = false;

					StopLoading();
                }
			}else{
				// A refused push falls back as on a network error: the local user is loaded.
				Connected = false;
				CheckAll();
			}
		}else{
			Connected = false;
			CheckAll();
		}
	}
	#endregion

	#region Leaderboard Process (if any focus on the LeaderBoardController Script
	/// <summary>
	/// Check the connection for 5 seconds before contacting the server
	/// </summary>
	/// <returns></returns>
	public IEnumerator CheckConnexionToLoadLeaderBoard(bool isClassementGeneral){
		float startTime = Time.timeSinceLevelLoad;
		
		Ping connexionTest = new Ping(pingAddress);
		
		while(true){
			if(connexionTest.isDone == true){
				if(Connected == false){
					Connected = true;
					CheckAll();
				}
				LaodLeaderboard(isClassementGeneral);

				yield break;
			}else if(Time.timeSinceLevelLoad - startTime > 5){
				Connected = false;
				GameObject.FindGameObjectWithTag("LeaderBoardController").GetComponent<LeaderBoardController>().NoConnexion(isClassementGeneral);
				
				yield break;
			}else{
				yield return new WaitForEndOfFrame();
			}
		}
	}

	/// <summary>
	/// The general board asks for 20 entries. The friends board also sends the player's server id,
	/// and an id of -1 goes straight to NoConnexion without a request.
	/// </summary>
	public void LaodLeaderboard(bool isClassementGeneral){
		if(isClassementGeneral){
			Dictionary<string,string> param = new Dictionary<string,string>();
			
			param.Add("type","DM_UNITY_GET");
			
			param.Add("limit","20");

			param.Add("token",token);
			
			WWWForm form = new WWWForm();
			foreach (KeyValuePair<string, string> post_arg in param){
				form.AddField(post_arg.Key,post_arg.Value);
			}
			
			WWW www = new WWW(urlLeaderboard,form);
			
			StartCoroutine(WaitForRequestLeaderboard(www,isClassementGeneral));
		}else{
			if(userMan.UserMan.Id != -1){
				Dictionary<string,string> param = new Dictionary<string,string>();
				
				param.Add("type","DM_UNITY_GET");
				
				param.Add("limit","20");

				param.Add("id",userMan.UserMan.Id.ToString());

				param.Add("token",token);
				
				WWWForm form = new WWWForm();
				foreach (KeyValuePair<string, string> post_arg in param){
					form.AddField(post_arg.Key,post_arg.Value);
				}
				
				WWW www = new WWW(urlLeaderboardFriends,form);
				
				StartCoroutine(WaitForRequestLeaderboard(www,isClassementGeneral));
			}else{
				GameObject.FindGameObjectWithTag("LeaderBoardController").GetComponent<LeaderBoardController>().NoConnexion(isClassementGeneral);
			}
		}
	}

	/// <summary>
	/// A parsed, non-empty reply goes to SaveLeaderboard. An empty reply or a network error shows
	/// the error panel.
	/// </summary>
	IEnumerator WaitForRequestLeaderboard(WWW www, bool isClassementGeneral ){
		yield return www;
		
		
		// check for errors
		if (www.error == null)
		{
			JSONNode dataResponseJson = JSON.Parse(www.text);

			if(dataResponseJson != null && dataResponseJson.Count > 0){
				GameObject.FindGameObjectWithTag("LeaderBoardController").GetComponent<LeaderBoardController>().SaveLeaderboard(dataResponseJson,isClassementGeneral);
			}else{
				GameObject.FindGameObjectWithTag("LeaderBoardController").GetComponent<LeaderBoardController>().NoConnexion(isClassementGeneral);
			}
		}else{
			GameObject.FindGameObjectWithTag("LeaderBoardController").GetComponent<LeaderBoardController>().NoConnexion(isClassementGeneral);
		}
	}
	#endregion

	#region User Acount Change
	//Change the user account
	public void ChangeUser(JSONNode dataUser){
		//Load the file & replace User by FB user

		TextAsset jsonFile = (TextAsset)Resources.Load("User",typeof(TextAsset));
		
		JSONNode nodeUser = JSON.Parse(jsonFile.text);

		nodeUser["data"]["user"]["fbid"] = dataUser["id"].Value.ToString();
		nodeUser["data"]["user"]["name"] = dataUser["name"].Value.ToString();
		nodeUser["data"]["user"]["email"] = dataUser["email"].Value.ToString();
		nodeUser["data"]["user"]["img_profile"] = dataUser["picture"]["data"]["url"].Value.ToString();

        // ToString writes the node as JSON text; the implicit string conversion gives only its value.
        File.WriteAllText(urlPathFileUser, nodeUser.ToString());

		StartCoroutine(WaitBeforeChangeUser());
	}

	/// <summary>
	/// Check the connection for 5 seconds before contacting the server
	/// </summary>
	/// <returns>The connexion to change user info.</returns>
	public IEnumerator WaitBeforeChangeUser(){
		float startTime = Time.timeSinceLevelLoad;
		
		Ping connexionTest = new Ping(pingAddress);
		
		while(true){
			if(connexionTest.isDone == true){
				if(Connected == false){
					Connected = true;
					CheckAll();
				}else{
					UserUpdate();
				}
				yield break;
			}else if(Time.timeSinceLevelLoad - startTime > 5){
				Connected = false;

				yield break;
			}else{
				yield return new WaitForEndOfFrame();
			}
		}
	}
	#endregion
}
