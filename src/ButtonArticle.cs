/*
 * Opens the stored article address with Application.OpenURL when clicked, and turns its collider
 * off or on as the HUD raises desactiveButtons or ReactiveButtons while the object is active.
 */
using UnityEngine;

public class ButtonArticle : MonoBehaviour {

    private string url;

    public void setButton(string articleUrl)
    {
        url = articleUrl;
    }

    void OnClick()
    {
        Application.OpenURL(url);
    }
	
	void OnEnable()
	{
		HUDController.instance.desactiveButtons += DesactiveColliderButton;
		HUDController.instance.ReactiveButtons += ReactiveColliderButton;
	}
	void OnDisable()
	{
		HUDController.instance.desactiveButtons -= DesactiveColliderButton;
		HUDController.instance.ReactiveButtons -= ReactiveColliderButton;
	}
	
	private void DesactiveColliderButton()
	{
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	private void ReactiveColliderButton()
	{
		gameObject.GetComponent<BoxCollider>().enabled = true;
	}
}
