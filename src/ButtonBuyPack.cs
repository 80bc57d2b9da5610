/*
 * When clicked, opens the buy popup for the pack type and id set in the inspector.
 */
using UnityEngine;

public class ButtonBuyPack : MonoBehaviour {

	public typePack type;
	public int idPack;

	public GUIController hudScript;

	void OnClick()
	{
		hudScript.ActivatePopupBuy(type, idPack, null);
	}
}
