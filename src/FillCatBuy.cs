using UnityEngine;

/// <summary>
/// Remplir les catégories en mode achat.
/// </summary>
public class FillCatBuy : MonoBehaviour {
	public UILabel labelName;
	public UILabel labelPrice;
	private ListCat tempCat;
	
	private GUIController ControllerInterface;
	void Start () {
	
	}
	
	/// <summary>
	/// Lors du click d'une catégorie on active le popup pour effectuer l'achat.
	/// </summary>
	void OnClick(){
		ControllerInterface = GameObject.FindGameObjectWithTag("GUIController").GetComponent<GUIController>();
		// The amount passed is 0 for a category pack; the popup receives the copied category taken
		// in fillCatBuy.
		ControllerInterface.ActivatePopupBuy(typePack.categorie,0,tempCat);
		
	}
	
	/// <summary>
	/// This must be called before the first click, because OnClick relies on tempCat being set.
	/// </summary>
	public void fillCatBuy(ListCat _Cat){
		tempCat = new ListCat(_Cat);
		labelName.text = _Cat.Name;
		labelPrice.text = _Cat.Price.ToString();
	}
}
