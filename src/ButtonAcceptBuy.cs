/*
 * Confirms a purchase: SetButton must run before any click to store the item and pack ids and pick
 * the sound, then OnClick sends item 3 to a store purchase and others to BuyController.
 */
using UnityEngine;

public class ButtonAcceptBuy : MonoBehaviour {

	private int idItem;
	private int idPack;

	public AudioClip BuySound;
	public AudioClip ClickSound;

	public void SetButton(int _idItem, int _idPack) {
		idItem = _idItem;
		idPack = _idPack;
		
		if (idItem != 3) {
			gameObject.GetComponent<UIPlaySound>().audioClip = BuySound;
		}
		else {
			gameObject.GetComponent<UIPlaySound>().audioClip = ClickSound;
		}
	}

	void OnClick () {
		if (idItem != 3)  {
			BuyController.instance.BuyItem(idItem, idPack);
		}
		else {
			// The pack id is appended after "00", so pack 5 gives "com.melvifen.planet.005".
			Unibiller.initiatePurchase("com.melvifen.planet.00"+idPack);
		}
	}
}
