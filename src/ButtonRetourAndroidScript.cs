using UnityEngine;

public class ButtonRetourAndroidScript : MonoBehaviour {

	public bool postFlurry;
	public string Screen;

	void OnEnable(){
		this.gameObject.GetComponent<BoxCollider>().enabled=true;
		HUDController.instance.desactiveButtons +=DesactiveColliderButton;
		HUDController.instance.ReactiveButtons +=ReactiveColliderButton;
	}
	
	void OnDisable(){
		HUDController.instance.desactiveButtons -=DesactiveColliderButton;
		HUDController.instance.ReactiveButtons -=ReactiveColliderButton;
	}
	
	void DesactiveColliderButton(){
		this.gameObject.GetComponent<BoxCollider>().enabled=false;
	}
	
	void ReactiveColliderButton(){
		this.gameObject.GetComponent<BoxCollider>().enabled=true;
	}

	void OnClick(){
		if (postFlurry){
			FlurryController.instance.Log_Button_Press(Screen,"BACK");
		}
		HUDController.instance.RetourButton();
	}

#if UNITY_ANDROID
	void Update () {
		if (Application.platform == RuntimePlatform.Android  && Input.GetKeyDown(KeyCode.Escape)){
				if(Chartboost.CBBinding.onBackPressed())
					return;
				HUDController.instance.RetourButton();
		}
	}
#endif
}
