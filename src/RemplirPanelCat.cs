/*
 * Builds the category list of the solo screen from UserManager.UserCat and shows the user's gold,
 * bonus, score and tries above it. Each call adds a button for every category id not seen before
 * and refills the buttons already made. It then repositions the grid.
 */
using UnityEngine;
using System.Collections.Generic;
public class RemplirPanelCat : MonoBehaviour {
	
	public UILabel LabelGoldCat;
	public UILabel LabelBonusCat;
	public UILabel LabelScoreCat;
	public UILabel LabelTryCat;

	public GameObject prefabCat;
	public GameObject scrollViewPanel;

	private UserManager userMan;

	private List<int> idExistingCat = new List<int>();

	private List<RemplirButtonCat> savedCat = new List<RemplirButtonCat>();

	void Start () {
		userMan = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();

	
	}



	public void RemplirScrollViewCat(){

		// The panel may be filled before Start has run, so the lookup is repeated here.
		if( userMan == null){
			userMan = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
		}

		LabelGoldCat.text = ""+userMan.UserMan.Gold;
		LabelBonusCat.text = ""+userMan.UserMan._NbrBonus;
		LabelScoreCat.text = ""+userMan.UserMan._Score;
		LabelTryCat.text = ""+userMan.UserMan.Try;

		GameObject catObj;
		List<ListCat> tempUserCat = new List<ListCat>();

		// With no categories yet, saveUserCat is called before the list is copied.
		if(userMan.UserCat.Count == 0){
			userMan.saveUserCat();
		}

		tempUserCat = new List<ListCat>( userMan.UserCat );

		for(int i = 0; i<tempUserCat.Count; i++){

			// idExistingCat and savedCat grow together, one entry per id, so a known id always has
			// a saved button to refill. Buttons whose ids later leave UserCat stay as they are.
			if( idExistingCat.FindAll( delegate(int o) { return o == tempUserCat[i].Id ; } ).Count == 0 ){
				
				idExistingCat.Add( tempUserCat[i].Id );

				catObj = ( Instantiate(prefabCat,scrollViewPanel.transform.position,Quaternion.identity)) as GameObject;

				catObj.transform.parent = scrollViewPanel.transform;
				catObj.transform.localPosition = Vector3.zero;
				catObj.transform.localScale = new Vector3(1f,1f,0);

				catObj.GetComponent<RemplirButtonCat>().RemplirButton( tempUserCat[i].Name, tempUserCat[i].Id , tempUserCat[i].Index);

				catObj.GetComponent<UIDragScrollView>().scrollView = scrollViewPanel.GetComponent<UIScrollView>();

				savedCat.Add( catObj.GetComponent<RemplirButtonCat>() );
			}
			else{

				savedCat.Find( delegate(RemplirButtonCat o) { return o.idCat == tempUserCat[i].Id ; } ).RemplirButton( tempUserCat[i].Name, tempUserCat[i].Id , tempUserCat[i].Index );

			}


		}






		scrollViewPanel.GetComponent<UIGrid>().Reposition();
	}
}
