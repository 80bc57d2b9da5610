/*
 * Shows the Facebook friend list in pages of 50 buttons. RemplirFBPanel copies the list, resets to
 * page 0, and creates or reuses buttons. RemplirFBPanelNextPrevious moves one page and refills the
 * same first 50 buttons, so paging never creates new ones. startIndex and stopIndex bound the
 * friends on screen, and pageID counts the page.
 */
using UnityEngine;
using System.Collections.Generic;


public class RemplirPanelFacebookFriend : MonoBehaviour {

	public GameObject PrefabButtonFacebook;
	public GameObject ScrollViewPannel;

	public GameObject ButtonNext;
	public GameObject ButtonPrevious;



	private int startIndex = 0;
	private int stopIndex = 0;
	private int pageID = 0; 

	public UIScrollBar scroll;

	public List<GameObject>  listcomponentFriends;

	private List<InfoFriendChallenge> friendsList;

	public ScriptLoadingInGame scriptLoading;
	
	public void RemplirFBPanel( List<InfoFriendChallenge> _friendsList ){

		friendsList = new List<InfoFriendChallenge>( _friendsList );

		startIndex = 0;
		stopIndex = 0;
		pageID= 0;

		

		startIndex = stopIndex;

		// A list of more than 50 friends gets a first page of 50 and a Next button. A list of 30
		// friends gives one page of 30 with both buttons hidden.
		if( friendsList.Count > stopIndex + 50 ){
			stopIndex = startIndex + 50;

			ButtonNext.SetActive(true);
			ButtonPrevious.SetActive(false);
		} else {
			stopIndex = friendsList.Count;

			ButtonNext.SetActive(false);
			ButtonPrevious.SetActive(false);

		}


		// Buttons are created when there are fewer than the first page needs, in place of the old
		// ones; otherwise they are reused and those past the page are hidden.
		if( listcomponentFriends == null ||  listcomponentFriends.Count < stopIndex){

			if( listcomponentFriends != null) foreach( GameObject oldButton in listcomponentFriends) Destroy( oldButton );
			listcomponentFriends = new List<GameObject>();
		
			for (int i = startIndex ; i< stopIndex ; i++){
				
				GameObject fbButtonFriend = ( Instantiate(PrefabButtonFacebook,ScrollViewPannel.transform.position,Quaternion.identity)) as GameObject;
				
				fbButtonFriend.transform.parent = ScrollViewPannel.transform;
				fbButtonFriend.transform.localPosition = Vector3.zero;
				fbButtonFriend.transform.localScale = new Vector3(1f,1f,0);
				fbButtonFriend.name = "_friend "+i;
				fbButtonFriend.GetComponent<UIDragScrollView>().scrollView = ScrollViewPannel.GetComponent<UIScrollView>();

				listcomponentFriends.Add( 	fbButtonFriend );

				
				fbButtonFriend.GetComponent<RemplirButtonFBFriend>().RemplirButton( 	friendsList[i]		 );
				
				
				
			}			
			
		} else {

			for (int i = startIndex ; i< stopIndex ; i++){

				listcomponentFriends[i].SetActive(true);
			
				listcomponentFriends[i].GetComponent<RemplirButtonFBFriend>().RemplirButton(friendsList[i] );

			}
			for (int i = stopIndex ; i< listcomponentFriends.Count ; i++){
				listcomponentFriends[i].SetActive(false);
			}

		}

		scroll.value =0;
		ScrollViewPannel.GetComponent<UIGrid>().Reposition();

		scriptLoading.ForceStopLoadingQuest();

	}

	public void RemplirFBPanelNextPrevious( bool next ){

		if(next){
			pageID++;
			startIndex = stopIndex;

			// With 120 friends, the first Next shows friends 50..99 with both buttons. The second
			// Next shows 100..119 and hides Next.
			if( friendsList.Count > stopIndex + 50 ){
				stopIndex = startIndex + 50;
				
				ButtonNext.SetActive(true);
				ButtonPrevious.SetActive(true);
			} else {
				stopIndex = friendsList.Count;
				
				ButtonNext.SetActive(false);
				ButtonPrevious.SetActive(true);
				
			}


		} else {
			pageID--;

			// Back on page 0 the range is reset to 0..49. Paging back only happens after a list of
			// more than 50, so the first page is full.
			if(pageID == 0){
				startIndex = 0;
				stopIndex = startIndex + 50;
				
				ButtonNext.SetActive(true);
				ButtonPrevious.SetActive(false);
			} else {


				stopIndex = startIndex ;
				startIndex = stopIndex -50;
				
				ButtonNext.SetActive(true);
				ButtonPrevious.SetActive(true);
				
			}
		

		}

		// Every page uses button slots 0..49: friend i goes in slot i - 50 * pageID, and slots
		// past stopIndex are hidden. On the last page of 120 friends, slots 20..49 are hidden.
		// This needs at least 50 buttons, which the first page of a longer list creates.
		for (int i = startIndex ; i< startIndex+50 ; i++){
						
			if( i< stopIndex){

				listcomponentFriends[i-50*pageID].SetActive(true);

				listcomponentFriends[i-50*pageID].GetComponent<RemplirButtonFBFriend>().RemplirButton( friendsList[i] );
			}
			else {

				listcomponentFriends[i-50*pageID].SetActive(false);
				
			}
							
							
							
		}		


		scroll.value =0;
		ScrollViewPannel.GetComponent<UIGrid>().Reposition();

	}
}
