/*
 * Animates a loading sprite, one frame every 0.4 s. It loads the scene at build index 1 once the
 * ConnectionController's StopLoading event has fired, at least 3 seconds have passed and a
 * 16-frame cycle has finished. The subscription made in Start is removed in OnDestroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScriptLoadingScene : MonoBehaviour {


	public UISprite spriteChargement;
	private bool stillProcessing=false;
	public LoadingHUDController loadingHudController;
	//Last time you just start to load
	private float timaStart=0f;

	// Use this for initialization
	void Start () {


		GameObject.FindGameObjectWithTag ("ConnectionController").GetComponent<ConnectionController> ().StopLoading += this.ForceStopLoading;


		spriteChargement.spriteName ="1";
	}
	
	#region Function Loading Scene
	public void StartLoadingScene(){
		timaStart=Time.timeSinceLevelLoad;
		stillProcessing=true;

		ChangePic (1);
	}
	
	private IEnumerator yieldChangePicture(int SpriteId){
		
		yield return new WaitForSeconds(0.4f);
		
		ChangePic (SpriteId);
	}
	
	private void ChangePic(int spriteID){
		
		// Uses the same stop rule as the in-game loader; with 0.4 s steps the earliest end is 15
		// steps, or 6 seconds, after StartLoadingScene.
		if(stillProcessing||Time.timeSinceLevelLoad-timaStart<=3f||spriteID<16){
			if(spriteID==16)
				spriteID=1;
			else
				spriteID ++;
			spriteChargement.spriteName = spriteID.ToString();
			StartCoroutine(yieldChangePicture(spriteID));
		}
		else{
			spriteChargement.spriteName ="1";
			StopLoadingScene();
		}
	}
	#endregion
	private void ForceStopLoading(){

		stillProcessing =false;
	}

	private void StopLoadingScene(){
		Application.LoadLevel (1);
	}

	private void OnDestroy(){
		//On desenregistre 
		GameObject.FindGameObjectWithTag ("ConnectionController").GetComponent<ConnectionController> ().StopLoading -= this.ForceStopLoading;
	}
	
}
