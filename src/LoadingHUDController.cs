using UnityEngine;

public class LoadingHUDController : MonoBehaviour {

    public GameObject PannelLoading;

	// Use this for initialization
	void Start () {

        ActivateLoadingScene();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Starts loading as soon as the scene begins; the panel must carry ScriptLoadingScene.
    /// </summary>
    public void ActivateLoadingScene()
    {
        PannelLoading.SetActive(true);
        PannelLoading.GetComponent<ScriptLoadingScene>().StartLoadingScene();
    }
}
