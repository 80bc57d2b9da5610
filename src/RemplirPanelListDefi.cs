/*
 * Fills the challenge list screen. It shows the user's gold, bonus, score and tries, then either
 * rebuilds one button per challenge or shows an error message. A null list means no challenges
 * could be listed, and isConnected chooses between a connection error and an empty-list text. The
 * loading indicator is stopped on both paths.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class RemplirPanelListDefi : MonoBehaviour {
	
	public UILabel LabelGoldCat;
	public UILabel LabelBonusCat;
	public UILabel LabelScoreCat;
	public UILabel LabelTryCat;

	public GameObject PrefabListDefi;
	public GameObject ScrollViewPannel;

	public GameObject containerChallenge;
	public GameObject containerChallengeError;

	public UILabel labelError;

	private List<GameObject>  listcomponent;
	
	public ScriptLoadingInGame scriptLoading;
	
	private UserManager userMan;


	void Start () {
		userMan = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
	}
	
	public void RemplirListPanel( bool isConnected , List<Challenge> ChallengeList ) {

		// Covers a call that comes before Start.
		if( userMan == null){
			userMan = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
		}

		LabelGoldCat.text = ""+userMan.UserMan.Gold;
		LabelBonusCat.text = ""+userMan.UserMan._NbrBonus;
		LabelScoreCat.text = ""+userMan.UserMan._Score;
		LabelTryCat.text = ""+userMan.UserMan.Try;



		if( ChallengeList != null ) {
		
			containerChallenge.SetActive(true);
			containerChallengeError.SetActive(false);

			if( listcomponent == null)
				listcomponent = new List<GameObject>();
			else {

					// Every button from the last call is destroyed before the new ones are made,
					// so rows never pile up.
					while(listcomponent.Count > 0) {

						GameObject tempCompo = listcomponent[0];
						listcomponent.RemoveAt(0);
						UnityEngine.Object.Destroy(tempCompo);
					}

				}

			for (int i = 0; i< ChallengeList.Count; i++){

				// Challenges whose status is "create" get no row. A non-null list with only those,
				// or an empty list, shows an empty container and no error text.
				if( ChallengeList[i].Status != "create"){

					GameObject DefiObj = ( Instantiate(PrefabListDefi,ScrollViewPannel.transform.position,Quaternion.identity)) as GameObject;
				
					
					DefiObj.transform.parent = ScrollViewPannel.transform;
					DefiObj.transform.localPosition = Vector3.zero;
					DefiObj.transform.localScale = new Vector3(0.84f,0.84f,0);
					DefiObj.GetComponent<RemplirButtonDefi>().RemplirButton( ChallengeList[i]);
				
					DefiObj.GetComponent<UIDragScrollView>().scrollView = ScrollViewPannel.GetComponent<UIScrollView>();
					listcomponent.Add(DefiObj);
				}
			}
			
			ScrollViewPannel.GetComponent<UIGrid>().Reposition();
		

		} else {

			containerChallenge.SetActive(false);
			containerChallengeError.SetActive(true);

			if( !isConnected){
				labelError.text = "Erreur de connexion";
			}else{
				labelError.text = "Aucun Challenge";
			}
		
		}

		scriptLoading.ForceStopLoadingQuest();
	}
}
