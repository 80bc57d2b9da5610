/*
 * Keeps one billing object alive across scenes, starts Unibiller and turns its purchase events
 * into HUD popups or calls to BuyController. On success, the purchased product id selects one of
 * three packs from the configuration entry with Id 3. That pack's ValuePack is then passed to
 * BuyController.BuyMoneyWithValue.
 */
using UnityEngine;

public class UnibillController : MonoBehaviour {

    bool initBiller;
    ItemConfig MoneyItem = new ItemConfig();

    /// <summary>
    /// Static, so it persists across scene loads: the first instance keeps itself with
    /// DontDestroyOnLoad, and any later instance destroys its own GameObject.
    /// </summary>
    private static bool createdGC = false;

    void Awake()
    {
		if(!createdGC)
		{
			DontDestroyOnLoad(gameObject);
			createdGC = true;
		}
		else
		{
			Destroy(gameObject);
		}
    }
    // Use this for initialization
    void Start () {
        initBiller = false;
        Unibiller.onBillerReady += OnUnibillInitialised;

        Unibiller.onPurchaseComplete += SuccessTransaction;
        Unibiller.onPurchaseCancelled += CanceledTransaction;
        Unibiller.onPurchaseFailed += FailTransaction;

        
        Unibiller.Initialise();

	
	}
    void OnUnibillInitialised(UnibillState obj)
    {
        initBiller = true;
    }

    private void RemplirListMoney(ItemConfig _MoneyItem)
    {
        MoneyItem = new ItemConfig (_MoneyItem);
    }


    private void CanceledTransaction(PurchasableItem obj)
    {
		// Cancelled and failed purchases show the same error popup.
		HUDController.instance.ActivatePopupErreurBuy(string.Empty,true,false);

    }

    private void FailTransaction(PurchasableItem obj)
    {
		HUDController.instance.ActivatePopupErreurBuy(string.Empty,true,false);
    }

    private void SuccessTransaction(PurchasableItem obj)
    {
        RemplirListMoney(BuyController.instance.configPrice.ListConfig.Find(o => o.Id == 3));
        int valuePiece = 0;
        // The three product ids map to ListPack indices 0, 1 and 2, so ListPack needs at least
        // three entries; any other id passes 0.
        switch (obj.Id)
        {
            case "com.melvifen.planet.001":
                valuePiece = MoneyItem.ListPack[0].ValuePack;
                break;

            case "com.melvifen.planet.002":
                valuePiece = MoneyItem.ListPack[1].ValuePack;
                break;

            case "com.melvifen.planet.003":
                valuePiece = MoneyItem.ListPack[2].ValuePack;
                break;

            default:
                valuePiece = 0;
                break;

        }

        BuyController.instance.BuyMoneyWithValue(valuePiece);


    }


}
