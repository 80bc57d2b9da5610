/*
 * Loads every category from the saved config JSON into ListAllCat on Start. On request it builds
 * ListCatNotOwned by removing the categories the user owns or got for free. BuyController reads
 * ListCatNotOwned, so that list holds the result of the last RemplirListCategoriesNotOwned call.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;
using System.IO;

public class CategoriesController : MonoBehaviour
{
	public List<ListCat> ListAllCat = new List<ListCat> (); 
	public List<ListCat> ListCatNotOwned = new List<ListCat> ();
	// Use this for initialization
	void Start ()
	{
		RemplirListCategories ();

	}
	
	public void RemplirListCategories ()
	{
		string playerJsonString = string.Empty;
		playerJsonString = File.ReadAllText (Application.persistentDataPath + "/bdq.txt");
		JSONNode dataJson = JSON.Parse (playerJsonString);
		// Cleared first, so a second call replaces the list instead of adding duplicates.
		ListAllCat.Clear ();
		for (int i = 0; i < dataJson["data"]["categories"].Count; i++) {
			ListCat tempCat = new ListCat ();
			// int.Parse throws when id or price is missing or not a number, while index is read
			// with AsInt.
			tempCat.Id = int.Parse (dataJson["data"]["categories"] [i] ["id"].Value.ToString ());
			tempCat.Name = dataJson["data"]["categories"] [i] ["name"].Value.ToString ();
			tempCat.Price = int.Parse (dataJson["data"]["categories"] [i] ["price"].Value.ToString ());
			tempCat.Index = dataJson["data"]["categories"] [i] ["index"].AsInt;
			ListAllCat.Add (new ListCat (tempCat));
		}

	}
	
	public List<ListCat> RemplirListCategoriesNotOwned (List<ListCat> OwnedCat, List<ListCat> freeCat)
	{
		ListCatNotOwned.Clear ();
		for (int i = 0; i < this.ListAllCat.Count; i++) {
			// Matching is on Id only; a category found in either list is left out.
			if (!(OwnedCat.Exists (o => o.Id == ListAllCat [i].Id)) && !(freeCat.Exists (o => o.Id == ListAllCat [i].Id))) {
				ListCatNotOwned.Add (new ListCat (ListAllCat [i]));
			}
			
		}
		
		// Returns the field itself, not a copy, so a later call changes the list the caller holds.
		return(ListCatNotOwned);
	}
}
