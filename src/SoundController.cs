/*
 * Keeps the sound-effects setting in PlayerPrefs under FXOn, where a missing key turns effects on
 * and any value other than "true" turns them off. It plays the win, lose and purchase clips only
 * while the setting is on.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	
	 bool initFX;
	 public bool FXOn;
	 public UIToggle checkboxFX;
	
	public AudioClip MusicWin;
	public AudioClip MusicLoose;
	public AudioClip BuySound;
	
	public AudioSource AudioSourceFX;
	public void Start()
	{
		initSoundAndFX();
		// PlayFXBuy is registered for every completed Unibiller purchase.
		Unibiller.onPurchaseComplete += PlayFXBuy;
	}
	
	void Awake(){
		initFX = true;
	}
	public void initSoundAndFX(){
		

		if (PlayerPrefs.GetString("FXOn", "true") == "true") {
			FXOn = true;
		} else {
			FXOn = false;
		}
		
		checkboxFX.value = FXOn;
		
	}
	
	public void MuteStartFx(){
		// The first call after Awake only clears initFX, while later calls flip FXOn and store the
		// new value.
		if(initFX){
			initFX = false;
		}else{
			
			if(FXOn )
			{
				FXOn = false;
				PlayerPrefs.SetString("FXOn", "false");
				AudioSourceFX.GetComponent<AudioSource>().mute = false;
			}else{
				FXOn = true;
				PlayerPrefs.SetString("FXOn", "true");
				AudioSourceFX.GetComponent<AudioSource>().mute = false;
			}
		}
	}
	
	public void PlayMusic()
	{
	}
	
	public void PlayFX(bool Win)
	{
		if(FXOn){
			if(Win){
				AudioSourceFX.PlayOneShot(MusicWin);
			}else{
				AudioSourceFX.PlayOneShot(MusicLoose);
			}
		}
	}
	
	public void PlayFXBuy(PurchasableItem obj)
	{
		if(FXOn){
			AudioSourceFX.PlayOneShot(BuySound);
		}
	}
}
