/*
 * Fills one shared popup in three ways: a confirmation, an error or a success message. The
 * confirmation passes the item and pack ids to the ButtonAcceptBuy on the confirm button. Each
 * call sets the title and description and chooses which of ContainerPermissionToBuy and
 * containerErreurBuy is active.
 */
using UnityEngine;

public class RemplirPopupBuyController : MonoBehaviour {
	
	public UILabel titlePopup;
	public UILabel descriptionPopup;
	public GameObject ContainerPermissionToBuy;
	public GameObject containerErreurBuy;
	public GameObject buttonConfirmBuy;
	
	
	public void RemplirPopupPermissionToBuy(int idItem, int idPack, string namePack)
	{
		
		ContainerPermissionToBuy.SetActive(true);
		containerErreurBuy.SetActive(false);
		titlePopup.text = "Confirmation";
		descriptionPopup.text = "Vous allez acheter "+namePack;
		buttonConfirmBuy.GetComponent<ButtonAcceptBuy>().SetButton(idItem, idPack);
	}
	
	
	public void RemplirPopupErreurBuy(bool buyPiece, string namePack)
	{
		// false gives the not-enough-coins text naming namePack; true gives a generic
		// failed-transaction text that does not use namePack.
		if(!buyPiece)
		{
			titlePopup.text = "Attention";
			descriptionPopup.text = "Vous n'avez pas assez de pièces pour acheter "+namePack;
			ContainerPermissionToBuy.SetActive(false);
			containerErreurBuy.SetActive(true);
		}else
		{
			titlePopup.text = "Erreur transaction";
			descriptionPopup.text = "Votre transaction n'a pas pu être effectuée ";
			ContainerPermissionToBuy.SetActive(false);
			containerErreurBuy.SetActive(true);
		}
	}
	
	public void RemplirPopupSuccessTransaction(string namePack)
	{
		// An empty namePack selects the generic success text. Both cases show containerErreurBuy,
		// the same container the error popup uses.
		if(namePack!= "")
		{
			titlePopup.text = "Succes Achat";
			descriptionPopup.text = "Vous avez acheté "+namePack;
			ContainerPermissionToBuy.SetActive(false);
			containerErreurBuy.SetActive(true);
		}else
		{
			titlePopup.text = "Succes transaction";
			descriptionPopup.text = "Votre transaction a été effectuée avec success";
			ContainerPermissionToBuy.SetActive(false);
			containerErreurBuy.SetActive(true);
		}
	}
}
