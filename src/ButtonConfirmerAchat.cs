/*
 * Confirms a purchase picked in the buy popup and applies it to the User passed in. One of two
 * setup methods picks the mode: remplirButtonAchat for a typed pack and popup index, or
 * remplirButtonAchatCat for a category. isCat tells OnClick which one to handle. A purchase takes
 * Gold, grants the item and switches screens, and too little gold opens the gold screen instead.
 */
using UnityEngine;

public class ButtonConfirmerAchat : MonoBehaviour {

	typePack type;
	int idPopup;
	User userMan;
	ListCat categorie;
	bool isCat = false;

	public GUIController hudScript;
	
	void Start () {
	}

	public void remplirButtonAchat(typePack _type, int _idPopup, User _userMan)
	{
		// Resets the mode so that a button reused after a category setup handles the typed pack.
		isCat = false;

		type = _type;
		idPopup = _idPopup;
		userMan = _userMan;
	}
	
	public void remplirButtonAchatCat(ListCat cat, User _userMan)
	{
		isCat = true;
		categorie = new ListCat(cat);
		userMan = _userMan;
	}

	void OnClick()
	{

		if (isCat)
		{
			// The comparison is strict: with Gold at 10 and Price at 10, the purchase is refused
			// and the gold screen shows.
			if (userMan.Gold > categorie.Price)
			{
				userMan.Gold = userMan.Gold - categorie.Price;
				userMan._ListCategorie_Owned.Add(new ListCat(categorie));

				hudScript.ActivateLoadingScene();
				hudScript.ActivateChoixCategorieBuy();
			}
			else
			{
				hudScript.AfficheGoldScreen();
			}
		}
		else
		{
		switch (type)
		{
			// Gold packs 0, 1 and 2 add 10, 25 or 50 gold without deducting anything. Any other id
			// does nothing.
			case typePack.Gold :
				switch (idPopup)
				{
					case 0 :
						userMan.Gold = userMan.Gold + 10;
						hudScript.AfficheGoldScreen();
						break;
					case 1 :
						userMan.Gold = userMan.Gold + 25;
						hudScript.AfficheGoldScreen();
						break;
					case 2 :
						userMan.Gold = userMan.Gold + 50;
						hudScript.AfficheGoldScreen();
						break;
					default :
						break;
				}
				break;
			// Bonus packs 0, 1 and 2 cost 5, 8 or 15 gold and give 10, 25 or 50 bonuses. Gold must
			// exceed the cost, so exactly 5 gold cannot buy pack 0.
			case typePack.Bonus :
				switch (idPopup)
				{
					case 0 :
						if (userMan.Gold > 5)
						{
							userMan.Gold = userMan.Gold - 5;
							userMan._NbrBonus = userMan._NbrBonus + 10;
							hudScript.ActivateBonusScreen();
						}
						else
						{
							hudScript.AfficheGoldScreen();
						}
						break;
					case 1 :
						if (userMan.Gold > 8)
						{
							userMan.Gold = userMan.Gold - 8;
							userMan._NbrBonus = userMan._NbrBonus + 25;
							hudScript.ActivateBonusScreen();
						}
						else
						{
							hudScript.AfficheGoldScreen();
						}
						break;
					case 2 :
						if (userMan.Gold > 15)
						{
							userMan.Gold = userMan.Gold - 15;
							userMan._NbrBonus = userMan._NbrBonus + 50;
							hudScript.ActivateBonusScreen();
						}
						else
						{
							hudScript.AfficheGoldScreen();
						}
						break;
					default :
						break;
				}
				break;
			// Try packs use the same costs and amounts as bonus packs, but the amount is added to
			// Try instead.
			case typePack.Try :
				switch (idPopup)
				{
					case 0 :
						if (userMan.Gold > 5)
						{
							userMan.Gold = userMan.Gold - 5;
							userMan.Try = userMan.Try + 10;
							hudScript.ActivateTryScreen();
						}
						else
						{
							hudScript.AfficheGoldScreen();
						}
						break;
					case 1 :
						if (userMan.Gold > 8)
						{
							userMan.Gold = userMan.Gold - 8;
							userMan.Try = userMan.Try + 25;
							hudScript.ActivateTryScreen();
						}
						else
						{
							hudScript.AfficheGoldScreen();
						}
						break;
					case 2 :
						if (userMan.Gold > 15)
						{
							userMan.Gold = userMan.Gold - 15;
							userMan.Try = userMan.Try + 50;
							hudScript.ActivateTryScreen();
						}
						else
						{
							hudScript.AfficheGoldScreen();
						}
						break;
					default :
						break;
				}
				break;
			default :
				break;
		}
		}
	}

}
