/*
 * Fills the buy popup's title and text and sets up its two buttons. The OK button's
 * ButtonConfirmerAchat gets the pack or category to buy, and the other button's ButtonRetourAchat
 * gets the type to return to. The category variant always passes typePack.categorie for that
 * return.
 */
using UnityEngine;

public class RemplirPopupBuy : MonoBehaviour {

	public UILabel titlePopup;

	public UILabel TextPopup;

	public GameObject ButtonOkPopup;

	public GameObject ButtonAnnulerPopup;
	
	public void RemplirPopup (string title, string text, typePack type, int idPopup, User userMan) {
		titlePopup.text = title;
		TextPopup.text = text;
		ButtonOkPopup.GetComponent<ButtonConfirmerAchat>().remplirButtonAchat(type, idPopup, userMan);
		ButtonAnnulerPopup.GetComponent<ButtonRetourAchat>().initButton(type);
	}
	
	public void RemplirPopupBuyCat (string title, string text, ListCat cat,User userMan) {
		titlePopup.text = title;
		TextPopup.text = text;
		ButtonOkPopup.GetComponent<ButtonConfirmerAchat>().remplirButtonAchatCat(cat,userMan);
		ButtonAnnulerPopup.GetComponent<ButtonRetourAchat>().initButton(typePack.categorie);
	}
}
