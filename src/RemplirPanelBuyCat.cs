/*
 * Builds the list of categories the user does not own yet and shows one ButtonBuyCat per category
 * in a scroll view, or an error container when there are none. Rows are pooled in listcomponent:
 * existing rows are refilled, missing rows are instantiated from the prefab and surplus rows are
 * hidden. UIGrid.Reposition then lays out the rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class RemplirPanelBuyCat : MonoBehaviour {
	
	private CategoriesController CatController;
	private UserManager userMan;
	private List<ListCat> listCatToBuy = new List<ListCat>();
	public GameObject prefabsBandCat;
	public GameObject containerCat;
	public UIScrollView ScrollViewPannel;
	public GameObject containerErreurCat;
	List<GameObject> listcomponent = new List<GameObject>();
    // Use this for initialization

    void Start()
    {
        // Looked up again in RemplirPanel if still null, so the panel can be filled before Start
        // runs.
        CatController = GameObject.FindGameObjectWithTag("CategoriesController").GetComponent<CategoriesController>();
        userMan = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
    }

	public void RemplirPanel () {
		
		listCatToBuy.Clear();
		
		if(CatController==null)
		{
			CatController = GameObject.FindGameObjectWithTag("CategoriesController").GetComponent<CategoriesController>();
		}
		
		if(userMan==null)
		{
			userMan = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
		}
		
		listCatToBuy = new List<ListCat>(CatController.RemplirListCategoriesNotOwned(userMan.UserMan._ListCategorie_Owned, userMan.UserMan._ListCategorie));
		
		if(listCatToBuy.Count>0)
		{
			containerCat.SetActive(true);
			containerErreurCat.SetActive(false);
			if(listcomponent == null)
			{
				listcomponent = new List<GameObject>();
			}
			
			// Sorted ascending by Index, so row i shows the category with the i-th smallest Index.
			listCatToBuy.Sort((ListCat a, ListCat b) => a.Index.CompareTo(b.Index) );
			if(listCatToBuy.Count>listcomponent.Count)
			{
				for(int i = 0; i < listCatToBuy.Count ; i++)
				{
					if(i < listcomponent.Count)
					{
						listcomponent[i].SetActive(true);
						listcomponent[i].GetComponent<ButtonBuyCat>().setButton(listCatToBuy[i].Name, listCatToBuy[i].Id, listCatToBuy[i].Price, (i%4), listCatToBuy[i].Index);
					}
					else
					{
						// New rows are parented to the scroll view at local origin, and the grid
						// places them on Reposition. UIDragScrollView is pointed at the scroll
						// view so that dragging a row scrolls the list.
						GameObject go = Instantiate(prefabsBandCat, ScrollViewPannel.transform.position, Quaternion.identity) as GameObject;
						go.transform.parent = ScrollViewPannel.transform;
						go.transform.localPosition = Vector3.zero;
						go.transform.localScale = new Vector3(1.22f, 1.22f, 0f);
						go.GetComponent<ButtonBuyCat>().setButton(listCatToBuy[i].Name, listCatToBuy[i].Id, listCatToBuy[i].Price, (i%4), listCatToBuy[i].Index);
						go.GetComponent<UIDragScrollView>().scrollView = ScrollViewPannel.GetComponent<UIScrollView>();
						listcomponent.Add(go);
					}
					
					// Names are zero-padded: i=3 gives object03 and i=12 gives object12, so name
					// order matches row order up to 100 rows. This replaces the CatToBuy name that
					// setButton set.
					if(i<10)
					{
					 	listcomponent[i].name = "object0"+i; 
					}
					else
					{
						listcomponent[i].name = "object"+i;
					}
				}
			}
			else
			{
				for(int i = 0; i < listcomponent.Count ; i++)
				{
					if(i < listCatToBuy.Count)
					{
						listcomponent[i].SetActive(true);
						listcomponent[i].GetComponent<ButtonBuyCat>().setButton(listCatToBuy[i].Name, listCatToBuy[i].Id, listCatToBuy[i].Price, (i%4), listCatToBuy[i].Index);
						if(i<10)
						{
						 	listcomponent[i].name = "object0"+i; 
						}
						else
						{
							listcomponent[i].name = "object"+i;
						}
					}
					else
					{
						listcomponent[i].SetActive(false);
					}
				}
			}
			
			ScrollViewPannel.GetComponent<UIGrid>().Reposition();
		}
		else
		{
			containerCat.SetActive(false);
			containerErreurCat.SetActive(true);
		}
		
	}
}
