/*
 * Drives a portrait NGUI menu for a quiz game by switching whole screens on and off. Most public
 * Activate and Affiche methods turn on the objects of one screen and call SetActive(false) on the
 * objects of the other screens they list. Start finds the quiz, user, challenge and friends
 * controllers by tag and shows the loading panel; the first ActivateMenuGeneral after that fills
 * the categories and the profile, then hides the panel. Some screens build scrolling lists from
 * prefabs: category and friend bands are kept and refilled by id, while bought-category and
 * challenge bands are destroyed and rebuilt on each call. Data comes from UserManager's UserMan,
 * the challenge list and the category controller, and is handed to components such as
 * ResultController and RemplirPopupBuy to fill each panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

/// <summary>
/// Each screen method names every panel it hides. A panel added to the scene must therefore be
/// switched off in each of those methods, or it stays visible when another screen opens.
/// </summary>
public class GUIController : MonoBehaviour 
{	
	#region Variables
	/// <summary>
	/// Found by tag in Start, together with the next three controllers. Until Start has run all
	/// four are null, so any method here that uses them fails if it is called earlier.
	/// </summary>
	private QuizController quizzController;
	private UserManager userMan;
    private FriendsController friendController;
	private ChallengeController challengeControllerScript;
    /// <summary>
    /// Ids of friends that already have a band under pannelListFriends. fillFriendPannel checks
    /// this list so a friend seen on an earlier call is not instantiated again. Nothing in this
    /// class removes ids or bands.
    /// </summary>
    private List<string> friendsListId = new List<string>();
    /// <summary>
    /// Ids of categories that already have a band under PannelCategorie. It pairs with savedCat,
    /// which holds the FillCat of each such band, so ActivateChoixCategorie can refill a band
    /// instead of creating another.
    /// </summary>
    private List<int> idExistingCat = new List<int>();
    /// <summary>
    /// Entries are added in the same order as idExistingCat, but lookups go through FillCat.id_cat
    /// rather than by position.
    /// </summary>
    private List<FillCat> savedCat = new List<FillCat>();
	private List<int> idExistingDefi = new List<int>();
    public SoundController soundControllerScript;
    /// <summary>
    /// Challenge bands built by the last BandChallenge call. They are destroyed and the list is
    /// cleared at the start of the next call, and also by ActivateDefiMulti when there is no
    /// challenge.
    /// </summary>
    private List<GameObject> BandChallengeList = new List<GameObject>();
    /// <summary>
    /// Bands of the category buy list. ActivateChoixCategorieBuy destroys all of them and rebuilds
    /// from scratch each time, unlike the owned-category bands, which are kept between visits.
    /// </summary>
    private List<GameObject> GOCat = new List<GameObject>();
    /// <summary>
    /// Nine slots filled by ActivatePopupBuy: 0 to 2, 3 to 5 and 6 to 8 hold the three pack sizes
    /// of Try, Bonus and Gold, and titlePopupBuyContent below uses the same layout. A category
    /// purchase rewrites only slot 0.
    /// </summary>
    private string[] messagePopupBuyContent = new string[9];
    private string[] titlePopupBuyContent = new string[9];

    /// <summary>
    /// Main menu root and its background. BGMenuPrincipal is turned on by the main menu, mode
    /// choice and options screens, and off by most other screens.
    /// </summary>
    [SerializeField]
    public GameObject rootMenuGeneral, BGMenuPrincipal;

    [SerializeField]
    public GameObject rootChoixMode;
    [SerializeField]
    public GameObject footerChoixMode;

    /// <summary>
    /// Challenge list screen: its root, footer and the scroll camera used by the challenge bands.
    /// </summary>
    [SerializeField]
    public GameObject rootDefiMulti;
    [SerializeField]
    public GameObject footerDefiMulti;
    [SerializeField]
    public GameObject ScondaryCameraDefiMulti;

    /// <summary>
    /// Friends screen: pannelListFriends is the UIGrid parent of the friend bands, and
    /// secondaryCameraFriends carries the UIDraggableCamera those bands drag.
    /// </summary>
    [SerializeField]
    public GameObject pannelListFriends, RootFriends, FooterFriends, TOPFriends, secondaryCameraFriends;

    [SerializeField]
    public GameObject rootChoixCategorie;
    [SerializeField]
    public GameObject footerChoixCategorie;
    /// <summary>
    /// Carries the UIDraggableCamera given to every category band built in ActivateChoixCategorie.
    /// </summary>
    [SerializeField]
    public GameObject ScondaryCameraChoixCategorie;
    [SerializeField]
    public GameObject rootOption;
    [SerializeField]
    public GameObject footerOption;

    /// <summary>
    /// Challenge result screen; rootResultDefi also carries the ResultController used by
    /// ActivateResultDefi.
    /// </summary>
    [SerializeField]
    public GameObject rootResultDefi, BGResultDefi;

    /// <summary>
    /// Question screen objects. ActivateEcranQuestion turns these on and then hands control to the
    /// quiz controller.
    /// </summary>
    [SerializeField]
    public GameObject rootEcranQuestion, RootTopEcranQuestion, footerEcranQuestion, BGMenuQuestion;

    [SerializeField]
    public GameObject rootAccesClassement;

    [SerializeField]
    public GameObject footerAccesClassement, SecondaryAccesClassement;

    /// <summary>
    /// Prefab cloned once per new category id, and the grid it is parented to.
    /// </summary>
    [SerializeField]
    public GameObject PrefabCategorie, PannelCategorie;

    /// <summary>
    /// Prefab cloned for each challenge that BandChallenge shows, and its grid parent.
    /// </summary>
    [SerializeField]
    public GameObject PrefabChallenge, PannelChallenge;

    /// <summary>
    /// Practice result panel; it carries the ResultController that ActivateResultPractice fills.
    /// </summary>
    [SerializeField]
    public GameObject PanelResultPractice;

    [SerializeField]
    public GameObject PrefabFriendsBand;

    /// <summary>
    /// Loading overlay, shown by ActivateLoadingScene and hidden by DesactivateLoadingScene.
    /// Several screen methods also hide it directly with SetActive(false).
    /// </summary>
    [SerializeField]
    public GameObject PannelLoading;
    /// <summary>
    /// Shared background turned on by the shop, bonus, gold, profile, bid and friends screens, the
    /// category buy list and the popups. The remaining screens turn it off.
    /// </summary>
    [SerializeField]
    public GameObject BgScreen;
    [SerializeField]
    public GameObject pannelBid;

    /// <summary>
    /// Gold label of the try screen, written by ActivateTryScreen.
    /// </summary>
    [SerializeField]
    public UILabel LabelGoldTry;
    /// <summary>
    /// The try screen has its own background, BGPannelTry, and turns BgScreen off.
    /// </summary>
    [SerializeField]
    public GameObject pannelTry, topPannelTry, footerPannelTry, BGPannelTry;

    [SerializeField]
    public GameObject pannelProfile, topPannelProfile, footerPannelProfile;

    [SerializeField]
    public UILabel LabelGoldBoutique;
    [SerializeField]
    public GameObject pannelBoutique, topPannelBoutique, footerPannelBoutique;


    [SerializeField]
    public UILabel LabelGoldBonus;
    [SerializeField]
    public GameObject pannelBonus, topPannelBonus, footerPannelBonus;

    [SerializeField]
    public UILabel LabelGoldGold;
    [SerializeField]
    public GameObject pannelGold, topPannelGold, footerPannelGold;

    [SerializeField]
    public GameObject PopupResultDefi;

    [SerializeField]
    public GameObject PopupConflitDefi;

  
    [SerializeField]
    public GameObject PopupSound;

    /// <summary>
    /// How-to-play and credits share this panel and scroll camera. AffichePanelCommentJouerCredit
    /// picks which sub panel and which title to show.
    /// </summary>
    [SerializeField]
    public GameObject pannelCommentjouerCredits, SecondaryCameraCommentjouerCredits;
    [SerializeField]
    public UILabel LabelTitleCommentjouerCredits, LabelTextCameraCommentjouerCredits;

    [SerializeField]
    public UILabel LabelGoldBuyCat;

    /// <summary>
    /// Set true in Start and cleared by the first ActivateMenuGeneral, which runs initProfile only
    /// that once.
    /// </summary>
    private bool firstLaunche;

    /// <summary>
    /// Challenge screen header labels, written from UserMan by ActivateDefiMulti each time that
    /// screen opens.
    /// </summary>
    [SerializeField]
    public UILabel LabelGoldChallenge;

    [SerializeField]
    public UILabel LabelBonusChallenge;

    [SerializeField]
    public UILabel LabelScoreChallenge;

    [SerializeField]
    public UILabel LabelTryChallenge;

    /// <summary>
    /// Category screen header labels, written from UserMan by ActivateChoixCategorie.
    /// </summary>
    [SerializeField]
    public UILabel LabelGoldCat;

    [SerializeField]
    public UILabel LabelBonusCat;

    [SerializeField]
    public UILabel LabelScoreCat;

    [SerializeField]
    public UILabel LabelTryCat;

    /// <summary>
    /// Assigned in the inspector rather than found by tag. It supplies the owned category list at
    /// first launch and the not-owned list for the buy screen.
    /// </summary>
    [SerializeField]
    public CategoriesController catController;

    /// <summary>
    /// Scroll camera of the category buy list; its UIDraggableCamera is given to each buy band.
    /// </summary>
    [SerializeField]
    public GameObject ScondaryCameraChoixCategorieBuy;

    [SerializeField]
    public GameObject prefabCatBuy;

    [SerializeField]
    public GameObject RootPanelCatBuy;

    [SerializeField]
    public GameObject panelCatBuy;

    [SerializeField]
    public GameObject FooterCatBuy;

    [SerializeField]
    public GameObject TopCatBuy;

    /// <summary>
    /// Shown when the buy list ends up with no band.
    /// </summary>
    [SerializeField]
    public GameObject SpriteAucuneCat;

    /// <summary>
    /// Shown when ActivateDefiMulti is told there is no challenge. An empty challenge list passed
    /// with thereIsChallenge true leaves it hidden.
    /// </summary>
    [SerializeField]
    public GameObject SpriteAucunChallenge;

    /// <summary>
    /// Profile corner of the main menu, filled by ActivateProfileMenuGeneral; none of the screen
    /// methods hide or show it.
    /// </summary>
    [SerializeField]
    public GameObject PlayerProfileMenuGeneral;

    [SerializeField]
    public UILabel playerNameMenuGeneral;
    [SerializeField]
    public UILabel playerGoldMenuGeneral;
    [SerializeField]
    public UILabel playerScoreMenuGeneral;

    /// <summary>
    /// The downloaded profile picture is added under this object as a UITexture widget.
    /// </summary>
    [SerializeField]
    public GameObject PicHolderMenuGeneral;

    /// <summary>
    /// Sub panels inside pannelCommentjouerCredits; only AffichePanelCommentJouerCredit switches
    /// them.
    /// </summary>
    [SerializeField]
    public GameObject PanelCommentJouer, PanelCredit;

    /// <summary>
    /// Confirmation popup filled through RemplirPopupBuy in ActivatePopupBuy.
    /// </summary>
    [SerializeField]
    public GameObject popupBuy;
	#endregion
	
	// Use this for initialization
	void Start () 
	{
        // The loading panel stays up until initProfile hides it during the first
        // ActivateMenuGeneral.
        ActivateLoadingScene();
        Screen.orientation = ScreenOrientation.Portrait;
		// FindGameObjectWithTag returns null when no object carries the tag, so a missing tagged
		// object makes GetComponent throw here and leaves the later controllers unassigned.
		quizzController = GameObject.FindGameObjectWithTag("QuizController").GetComponent<QuizController>();
		userMan = GameObject.FindGameObjectWithTag("UserManager").GetComponent<UserManager>();
		challengeControllerScript = GameObject.FindGameObjectWithTag("ChallengeController").GetComponent<ChallengeController>();
		friendController = GameObject.FindGameObjectWithTag("FriendsController").GetComponent<FriendsController>();
        // Marks that the next ActivateMenuGeneral should run the one-time profile setup.
        firstLaunche = true;
	}

    /// <summary>
    /// Shows the main menu and hides the other screen objects it lists. The profile corner and the
    /// how-to-play sub panels are left as they are. On the first call after Start it also fills the
    /// categories and the profile.
    /// </summary>
    public void ActivateMenuGeneral()
    {
        BGMenuPrincipal.SetActive(true);
        rootMenuGeneral.SetActive(true);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);

        BGResultDefi.SetActive(false);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        BGMenuQuestion.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
        TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);
		
		rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);
        
        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);

        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
        SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        popupBuy.SetActive(false);

        PopupResultDefi.SetActive(false);

        PopupConflitDefi.SetActive(false);

        BgScreen.SetActive(false);

        // Hides the loading overlay even on the first call; initProfile below hides it again once
        // its work is done.
        PannelLoading.SetActive(false);
        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        // firstLaunche is cleared before initProfile runs, so the setup is not started a second
        // time. If this method runs before Start, firstLaunche is still false and the setup is
        // skipped on that call.
        if (firstLaunche)
        {
            firstLaunche = false;
            initProfile();
        }
    }

    /// <summary>
    /// Fills the category list, then the profile, then hides the loading overlay that Start showed.
    /// Runs only once, from the first ActivateMenuGeneral after Start.
    /// </summary>
    private void initProfile()
    {
        catController.RemplirListCategories();
        userMan.setProfileInfo();
        DesactivateLoadingScene();
    }

    /// <summary>
    /// Shows the mode choice screen over the main menu background and hides the rest, including the
    /// main menu root.
    /// </summary>
    public void ActivateChoixMode()
    {

        footerChoixMode.SetActive(true);
        BGMenuPrincipal.SetActive(true);
        rootChoixMode.SetActive(true);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        BGMenuQuestion.SetActive(false);

        BGResultDefi.SetActive(false);

        PannelLoading.SetActive(false);
        BgScreen.SetActive(false);

		pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
		TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);
		
		rootMenuGeneral.SetActive(false);

        rootOption.SetActive(false);
        footerOption.SetActive(false);
		
        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);
		
        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);
		
        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);
		
		 PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
		SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        PopupResultDefi.SetActive(false);

        PopupConflitDefi.SetActive(false);

        popupBuy.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);
    }

    /// <summary>
    /// Shows the options screen with its footer over the main menu background, hiding the main menu
    /// root and the mode choice screen.
    /// </summary>
    public void ActivateOption()
    {
        BGMenuPrincipal.SetActive(true);
        rootOption.SetActive(true);
        footerOption.SetActive(true);

        BGMenuQuestion.SetActive(false);

        BGResultDefi.SetActive(false);

        pannelBid.SetActive(false);

        PannelLoading.SetActive(false);
        BgScreen.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
		TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);
		
		rootMenuGeneral.SetActive(false);
		rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);
		
        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);
		
        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);
		
        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);
		
		PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
		SecondaryAccesClassement.SetActive(false);
		
        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        popupBuy.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        PopupResultDefi.SetActive(false);

        PopupConflitDefi.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the shop list of categories the user does not own, shows it with the user's gold
    /// and hides the other screens. Old bands are destroyed on each call, so the list matches the
    /// latest not-owned result.
    /// </summary>
    public void ActivateChoixCategorieBuy()
    {
        // Saves the user's categories before the not-owned list is read. The buy list is
        // catController.ListCatNotOwned, rebuilt from the owned and free categories just after.
        userMan.saveUserCat();
        LabelGoldBuyCat.text = userMan.UserMan.Gold.ToString();

        // The result is copied into a new list, so the loop below reads a snapshot and not the
        // list the category controller keeps.
        List<ListCat> tempUserCat = new List<ListCat>(catController.RemplirListCategoriesNotOwned(userMan.UserMan._ListCategorie_Owned, userMan.UserMan._ListCategorie));
        // The scroll camera is off while the bands are rebuilt and is turned on again once the
        // grid is filled.
        ScondaryCameraChoixCategorieBuy.SetActive(false);

        // Old bands are destroyed by count before the list is cleared. Unity's Destroy removes
        // them at the end of the frame, not immediately.
        int nbr = GOCat.Count;
        for (int i = 0; i < nbr; i++)
        {
            GameObject catbuy = GOCat[i];
            Destroy(catbuy);
        }

        GOCat.Clear();

        for (int i = 0; i < tempUserCat.Count; i++)
        {
            // Each band is parented to panelCatBuy, placed at its origin and given the buy camera
            // to drag; the UIGrid then lays them out. Its scale is set to 1 on x and y and 0 on z.
            GameObject catBuyObject = Instantiate(prefabCatBuy, prefabCatBuy.transform.position, Quaternion.identity) as GameObject;
            catBuyObject.transform.parent = this.panelCatBuy.transform;
            catBuyObject.transform.localPosition = Vector3.zero;
            catBuyObject.GetComponent<UIDragCamera>().draggableCamera = this.ScondaryCameraChoixCategorieBuy.GetComponent<UIDraggableCamera>();
            catBuyObject.transform.localScale = new Vector3(1f, 1f, 0f); 

            // The band receives the ListCat it displays and sets itself up from it.
            catBuyObject.GetComponent<FillCatBuy>().fillCatBuy(tempUserCat[i]);

            GOCat.Add(catBuyObject);
        }

        // repositionNow asks the UIGrid to lay out its children on its next update rather than at
        // once.
        panelCatBuy.GetComponent<UIGrid>().repositionNow = true;

        // Example: if the not-owned list comes back empty, no band is made, GOCat stays at count 0
        // and the "no category" sprite is shown.
        if (GOCat.Count == 0)
        {
            SpriteAucuneCat.SetActive(true);
        }
        else
        {
            SpriteAucuneCat.SetActive(false);
        }

        // Hides a loading overlay that an earlier method may have left on; this method never shows
        // it itself.
        DesactivateLoadingScene();

        ScondaryCameraChoixCategorieBuy.SetActive(true);
        panelCatBuy.SetActive(true);
        FooterCatBuy.SetActive(true);
        TopCatBuy.SetActive(true);
        BgScreen.SetActive(true);

        footerChoixCategorie.SetActive(false);

        BGMenuQuestion.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);

        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);
        BGMenuPrincipal.SetActive(false);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        BGResultDefi.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
        TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);

        rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);

        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);

        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
        SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

       
        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        popupBuy.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        PopupResultDefi.SetActive(false);

        PopupConflitDefi.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);
    }

    /// <summary>
    /// Shows the category choice screen for a solo quiz or a challenge and fills one band per user
    /// category. isChallenge, the user's Try count and challenge go to each band's fillCat, so the
    /// same bands are refilled when the mode changes.
    /// </summary>
    public void ActivateChoixCategorie(bool isChallenge, Challenge challenge = null) {
        LabelGoldCat.text = userMan.UserMan.Gold.ToString();
        LabelBonusCat.text = userMan.UserMan._NbrBonus.ToString();
        LabelScoreCat.text = userMan.UserMan._Score.ToString();
        LabelTryCat.text = userMan.UserMan.Try.ToString();

        List<ListCat> tempUserCat = new List<ListCat>();

        // saveUserCat runs only when the cached UserCat list is empty, so the first visit fills it
        // and later visits reuse it.
        if (userMan.UserCat.Count == 0)
        {
            userMan.saveUserCat();
        }

        // tempUserCat now refers to userMan.UserCat itself; the empty list created above is
        // dropped.
        tempUserCat = userMan.UserCat;
        ScondaryCameraChoixCategorie.SetActive(false);

		for(int i = 0; i < tempUserCat.Count; i++){
            // A category id seen for the first time gets a new band, while an id already in
            // idExistingCat has its stored FillCat refilled. Example: visits with categories {1,2}
            // and then {1,2,3} create bands 1 and 2, then refill 1 and 2 and create only band 3.
            if (idExistingCat.FindAll(o => o == tempUserCat[i].Id).Count == 0)
            {
                idExistingCat.Add(tempUserCat[i].Id);
                GameObject catObject = Instantiate(PrefabCategorie, PannelCategorie.transform.position, Quaternion.identity) as GameObject;
                catObject.transform.parent = this.PannelCategorie.transform;
                catObject.transform.localPosition = Vector3.zero;
                catObject.GetComponent<UIDragCamera>().draggableCamera = this.ScondaryCameraChoixCategorie.GetComponent<UIDraggableCamera>();
                catObject.transform.localScale = new Vector3(1f, 1f, 0f); 

                catObject.GetComponent<FillCat>().fillCat(tempUserCat[i], isChallenge, userMan.UserMan.Try, challenge);
                savedCat.Add(catObject.GetComponent<FillCat>());

            }
            else
            {
                // The band is found by FillCat.id_cat, so this relies on fillCat having stored the
                // category Id in that field when the band was created.
                savedCat.Find(o => o.id_cat == tempUserCat[i].Id).fillCat(tempUserCat[i], isChallenge, userMan.UserMan.Try, challenge);
            }
		}

		// Lays out new and existing bands on the grid's next update.
		PannelCategorie.GetComponent<UIGrid>().repositionNow = true;

        DesactivateLoadingScene();
		footerChoixCategorie.SetActive(true);

        // The category screen uses the question background rather than the main menu one.
        BGMenuQuestion.SetActive(true);
		
        rootChoixCategorie.SetActive(true);
        ScondaryCameraChoixCategorie.SetActive(true);

        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);
        BGMenuPrincipal.SetActive(false);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        BGResultDefi.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
		TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);
		
		rootMenuGeneral.SetActive(false);
		rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);
		
        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);
		
        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);
		
		PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
		SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

       
        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        popupBuy.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        PopupResultDefi.SetActive(false);

        PopupConflitDefi.SetActive(false);

        BgScreen.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);
        SecondaryCameraCommentjouerCredits.SetActive(false);
    }


    /// <summary>
    /// Only toggles the overlay; the current screen is neither shown nor hidden.
    /// </summary>
    public void ActivateLoadingScene()
    {
         PannelLoading.SetActive(true);
    }

    public void DesactivateLoadingScene()
    {
        PannelLoading.SetActive(false);
    }
	
	/// <summary>
	/// Hides every listed screen, including the friends screen itself, and shows the loading
	/// overlay over BgScreen. The friends list appears only when fillFriendPannel runs, which turns
	/// it on and hides loading again.
	/// </summary>
	public void ActivateFriendsPannel(){ 
        ActivateLoadingScene();

        BGMenuQuestion.SetActive(false);
        BGMenuPrincipal.SetActive(false);
        BGResultDefi.SetActive(false);

        rootMenuGeneral.SetActive(false);
		rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        rootOption.SetActive(false);
        footerOption.SetActive(false);
		
        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);
		
        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);
		
        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);
		
		PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
		SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);
		
        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        PopupResultDefi.SetActive(false);

        PopupConflitDefi.SetActive(false);
		
        secondaryCameraFriends.SetActive(false);
		pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
		TOPFriends.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);

        popupBuy.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);

        BgScreen.SetActive(true);
	}
	
	/// <summary>
	/// Adds bands for friends not shown yet, then turns the friends screen on. It does not hide
	/// other screens, so on its own it relies on ActivateFriendsPannel having hidden them.
	/// </summary>
	public void fillFriendPannel(){
        
		pannelListFriends.SetActive(true);
		int nbrFriends = 0;
        // At most the first 100 entries of friendController.listFriend are read. With 130 friends,
        // indices 0 to 99 are checked and the rest never get a band; with none, the loop is
        // skipped and the screen opens empty.
        nbrFriends = Mathf.Clamp(friendController.listFriend.Count, 0, 100);

		for (int i = 0; i < nbrFriends; i++)
        {
            // A friend already in friendsListId keeps the band made earlier and is not refilled,
            // so this method does not show changed data for a known friend.
            if (friendsListId.FindAll(o => o == friendController.listFriend[i].Id).Count == 0)
            {
                GameObject friendsObject = Instantiate(PrefabFriendsBand, PrefabFriendsBand.transform.position, Quaternion.identity) as GameObject;
                friendsObject.transform.parent = this.pannelListFriends.transform;
                friendsObject.transform.localPosition = Vector3.zero;
                friendsObject.GetComponent<UIDragCamera>().draggableCamera = this.secondaryCameraFriends.GetComponent<UIDraggableCamera>();
                friendsObject.transform.localScale = new Vector3(1f, 1f, 0f); 

                friendsObject.GetComponent<FriendsBandFacebook>().fillFriendsBand(friendController.listFriend[i]);
                friendsListId.Add(friendController.listFriend[i].Id);
            }
		}

        pannelListFriends.GetComponent<UIGrid>().repositionNow = true;
        RootFriends.SetActive(true);
        FooterFriends.SetActive(true);
		TOPFriends.SetActive(true);
        
     
        secondaryCameraFriends.SetActive(true);
        DesactivateLoadingScene();
	}

    /// <summary>
    /// Shows the bet panel for challenge over BgScreen and hides the other listed screens.
    /// BGMenuPrincipal and BGResultDefi are not touched, so they keep their previous state.
    /// </summary>
    public void ActivateBidScreen(Challenge challenge)
    {
        pannelBid.SetActive(true);
        BgScreen.SetActive(true);

        PannelLoading.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);

        FooterFriends.SetActive(false);
        TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);

        rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);

        rootOption.SetActive(false);
        footerOption.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);

        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
        SecondaryAccesClassement.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        popupBuy.SetActive(false);

        BGMenuQuestion.SetActive(false);

        PopupResultDefi.SetActive(false);
        PopupConflitDefi.SetActive(false);

        // initDefiPopup runs last, when pannelBid is already active, and receives the challenge
        // and the user's UserMan.
        pannelBid.GetComponent<RemplirPannelPopupBet>().initDefiPopup(challenge, userMan.UserMan);
    }
	
	/// <summary>
	/// Starts loading the challenge list: the friends scroll camera is turned off and the loading
	/// overlay shown. The overlay stays until a method that hides it runs, such as
	/// ActivateDefiMulti.
	/// </summary>
	public void AskForChallenge()
    {
        secondaryCameraFriends.SetActive(false);
        ActivateLoadingScene();
        challengeControllerScript.AfficheChallenges();
    }

    /// <summary>
    /// Adds a UITexture to TextureObject that draws tex with an unlit transparent material. The
    /// widget is sized to 35x35; the texture keeps its pixels.
    /// </summary>
    private void AppliquerTexture(Texture2D tex, GameObject TextureObject)
    {
        UITexture widget = NGUITools.AddWidget<UITexture>(TextureObject);
        widget.material = new Material(Shader.Find("Unlit/Transparent Colored"));
        widget.material.mainTexture = tex;
        widget.MakePixelPerfect();
        widget.width = 35;
        widget.height = 35;
    }

    /// <summary>
    /// Downloads the image at linkPicture with WWW; yield return www waits across frames until the
    /// request finishes. On any error the coroutine stops and TextureObject is left unchanged.
    /// </summary>
    private IEnumerator YieldTextureAppliquer(string linkPicture, GameObject TextureObject)
    {
        WWW www = new WWW(linkPicture);
        yield return www;
        if (www.error != null) yield break;

        Texture2D tex = www.texture;
        AppliquerTexture(tex, TextureObject);

    }

	/// <summary>
	/// Rebuilds the challenge bands from challengeControllerScript.challenges: all previous bands
	/// are destroyed, then one band is made for each challenge that passes the status filter below.
	/// </summary>
	public void BandChallenge(){

        int nbrDefi = BandChallengeList.Count;
        for (int i = 0; i < nbrDefi; i++)
        {
            GameObject bandDefi = BandChallengeList[i];
            Destroy(bandDefi);
        }

        BandChallengeList.Clear();

		List <Challenge> temporaryChallenges = new List <Challenge>();
		temporaryChallenges = challengeControllerScript.challenges;
		for(int i = 0; i < temporaryChallenges.Count; i++){
            // Filter: "viewed" and "create" are never shown. "done" is shown only when the user is
            // the challenger, checked with the user's id on that challenge's platform, and any
            // other status is shown. Example: a "done" challenge the user received is skipped,
            // while one the user sent appears.
            if ((temporaryChallenges[i].Status != "viewed")
                && (temporaryChallenges[i].Status != "create"))
            {
                if ((temporaryChallenges[i].Status != "done")
                    || (temporaryChallenges[i].isUserChallenger(userMan.UserMan.retrievePlatformID(temporaryChallenges[i].Plateform))))
                {

                    idExistingDefi.Add(temporaryChallenges[i].IdChallenge);
                    GameObject challengeObject = Instantiate(PrefabChallenge, PannelChallenge.transform.position, Quaternion.identity) as GameObject;
                    challengeObject.transform.parent = this.PannelChallenge.transform;
                    challengeObject.transform.localPosition = Vector3.zero;

                    // GetComponentsInChildren searches the whole band, so nested sprites are moved
                    // too; each keeps its x and y and gets local z of -300.
                    UISprite[] childrenSprite = challengeObject.GetComponentsInChildren<UISprite>();
                    foreach (UISprite child in childrenSprite)
                    {
                        child.gameObject.transform.localPosition = new Vector3(child.gameObject.transform.localPosition.x, child.gameObject.transform.localPosition.y, -300);
                    }

                    // Dragging a band scrolls the challenge list camera.
                    challengeObject.GetComponent<UIDragCamera>().draggableCamera = this.ScondaryCameraDefiMulti.GetComponent<UIDraggableCamera>();
                    challengeObject.transform.localScale = new Vector3(1f, 1f, 0f); 

                    // FillBand gets the challenge, the user's id on that challenge's platform and
                    // the user's win count.
                    challengeObject.GetComponent<FillChallengeBand>().FillBand(temporaryChallenges[i], userMan.UserMan.retrievePlatformID(temporaryChallenges[i].Plateform), userMan.UserMan._Wins);

                    BandChallengeList.Add(challengeObject);
                }
            }
		}
		// Lays out the new bands on the grid's next update.
		PannelChallenge.GetComponent<UIGrid>().repositionNow = true;
	}
	
	/// <summary>
	/// Shows the challenge screen with the user's gold, bonus, score and try counts, then ends by
	/// hiding the loading overlay that AskForChallenge or an earlier step may have shown.
	/// </summary>
	public void ActivateDefiMulti(bool thereIsChallenge){
		LabelGoldChallenge.text = userMan.UserMan.Gold.ToString();
		LabelBonusChallenge.text = userMan.UserMan._NbrBonus.ToString();
		LabelScoreChallenge.text = userMan.UserMan._Score.ToString();
		LabelTryChallenge.text = userMan.UserMan.Try.ToString();

        BGMenuQuestion.SetActive(true);
		
		// Only this branch rebuilds the bands. The other branch destroys those of an earlier call.
		if(thereIsChallenge){
			SpriteAucunChallenge.SetActive(false);
			rootDefiMulti.SetActive(true);
			ScondaryCameraDefiMulti.SetActive(true);
			// Runs after the root and scroll camera are on, so the new bands are created under an
			// active grid.
			BandChallenge();
		}
		else{
			SpriteAucunChallenge.SetActive(true);
            foreach (GameObject bandDefi in BandChallengeList) Destroy(bandDefi);
            BandChallengeList.Clear();
            ScondaryCameraDefiMulti.SetActive(true);
            rootDefiMulti.SetActive(true);
		}
		footerDefiMulti.SetActive(true);

        BGMenuPrincipal.SetActive(false);

        BGResultDefi.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
		TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);
		
		rootMenuGeneral.SetActive(false);
		rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);
		
        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);
		
        PopupResultDefi.SetActive(false);

        PopupConflitDefi.SetActive(false);
		
        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);
		
        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);
		
		 PanelResultPractice.SetActive(false);
		
        rootAccesClassement.SetActive(false);
		SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        footerChoixCategorie.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);
		
        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        BgScreen.SetActive(false);

        popupBuy.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);
		
		DesactivateLoadingScene();
	}

    /// <summary>
    /// Fills the profile corner of the main menu and starts downloading the profile picture. The
    /// gold and score labels change at once, while the picture appears only after the download
    /// finishes in a later frame. playerNameMenuGeneral is not written here.
    /// </summary>
    public void ActivateProfileMenuGeneral()
    {
        PlayerProfileMenuGeneral.SetActive(true);
        string linkPicture = string.Empty; 
        linkPicture = userMan.UserMan.LinkImgProfile;
        playerGoldMenuGeneral.text = userMan.UserMan.Gold.ToString();
        playerScoreMenuGeneral.text = userMan.UserMan._Score.ToString();

        StartCoroutine(YieldTextureAppliquer(linkPicture, PicHolderMenuGeneral));
    }

	/// <summary>
	/// Opens the question screen and starts play. id_cat is used only for a solo quiz; in a
	/// challenge the quiz is chosen from the Challenge passed on.
	/// </summary>
	public void ActivateEcranQuestion(int id_cat, bool isChallenge, Challenge challenge = null)
	{
        BGMenuQuestion.SetActive(true);

		rootEcranQuestion.SetActive(true);
		footerEcranQuestion.SetActive(true);
        RootTopEcranQuestion.SetActive(true);

		BGMenuPrincipal.SetActive(false);

        BGResultDefi.SetActive(false);

        PannelLoading.SetActive(false);
        BgScreen.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
		TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);
		
		rootMenuGeneral.SetActive(false);
		rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);
		
        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);
		
        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);
        pannelGold.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);
		
        rootResultDefi.SetActive(false);
		
		 PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
		SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);
		
        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        PopupResultDefi.SetActive(false);
        PopupConflitDefi.SetActive(false);
        popupBuy.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);

        // Dispatch: a non-challenge starts a quiz on id_cat. A challenge with no Challenge object,
        // or one where the user is the challenger, goes to StartChallenge, and a challenge the
        // user received goes to RespondToChallenge. The null test comes first, so
        // retrievePlatformID is never called on a null challenge.
        if (!isChallenge)
            quizzController.StartQuiz(id_cat);
        else if (challenge == null || challenge.isUserChallenger(userMan.UserMan.retrievePlatformID(challenge.Plateform)))
            quizzController.StartChallenge(challenge);
        else
            quizzController.RespondToChallenge(challenge);

        // These three footers are hidden after the quiz controller is called, so if that call
        // turns any of them on it is hidden again.
        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerAccesClassement.SetActive(false);

	}
	
	/// <summary>
	/// Shows the challenge result screen: stores the played category and quiz on the matching
	/// challenge, then lets ResultController fill the panel with the answers and score.
	/// </summary>
	public void ActivateResultDefi(int nbrPartie, List<AnswerPlayer> listAnswerQuiz, int idChallenge, int score, int idCat, int idQUiz)
	{
        ActivateLoadingScene();
		
		BGResultDefi.SetActive(true);
        rootResultDefi.SetActive(true);

        // The entry in challengeControllerScript.challenges is changed in place, so the controller
        // sees the new Id_Cat and Id_Quiz. idChallenge must match a challenge in that list.
        challengeControllerScript.challenges.Find(o => o.IdChallenge == idChallenge).Id_Cat = idCat;
        challengeControllerScript.challenges.Find(o => o.IdChallenge == idChallenge).Id_Quiz = idQUiz;

        // The same challenge is looked up again and passed to FillPanelDefi with UserMan and the
        // score.
        rootResultDefi.GetComponent<ResultController>().FillPanelDefi(listAnswerQuiz, challengeControllerScript.challenges.Find(o => o.IdChallenge == idChallenge), userMan.UserMan, score);
        BGMenuPrincipal.SetActive(false);

        BGMenuQuestion.SetActive(false);

        rootMenuGeneral.SetActive(false);
		rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);
		
        rootOption.SetActive(false);
        footerOption.SetActive(false);
		
        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);
		
        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);
		
        rootEcranQuestion.SetActive(false);

        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
		SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);
		TOPFriends.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        secondaryCameraFriends.SetActive(false);
		
        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);
		
        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        PopupResultDefi.SetActive(false);

        PopupConflitDefi.SetActive(false);

        BgScreen.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);
        popupBuy.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);
		
		DesactivateLoadingScene();
	}
	
	/// <summary>
	/// Shows the practice result panel, which ResultController fills with the answers, the user,
	/// the score and the category score. BGMenuPrincipal is not touched here.
	/// </summary>
	public void ActivateResultPractice(int nbrPartie, List<AnswerPlayer> listAnswerQuiz, int score, int scoreCat)
	{
        ActivateLoadingScene();
		
		PanelResultPractice.SetActive(true);
		BGResultDefi.SetActive(true);
		PanelResultPractice.GetComponent<ResultController>().FillPanel(listAnswerQuiz, userMan.UserMan, score, scoreCat);

		rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);
		
        rootOption.SetActive(false);
        footerOption.SetActive(false);
		
        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);
		
        rootDefiMulti.SetActive(false);
        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        ScondaryCameraDefiMulti.SetActive(false);
		
        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        BGMenuQuestion.SetActive(false);

        rootAccesClassement.SetActive(false);
		SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        PannelLoading.SetActive(false);
        BgScreen.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
		TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);
		
        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);
		
        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        PopupResultDefi.SetActive(false);

        PopupConflitDefi.SetActive(false);
	
        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);
        popupBuy.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);
		
		DesactivateLoadingScene();
	}

	/// <summary>
	/// Hides every listed screen and turns none on, leaving BGMenuPrincipal and BGResultDefi as
	/// they were.
	/// </summary>
	public void ActivateAccesCat(){
		rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);
		
        rootOption.SetActive(false);
        footerOption.SetActive(false);
		
        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);
		
        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);
		
        rootEcranQuestion.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        rootResultDefi.SetActive(false);
		
        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
		SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        PannelLoading.SetActive(false);
        BgScreen.SetActive(false);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
		TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        PopupResultDefi.SetActive(false);

        PopupConflitDefi.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);
        popupBuy.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);

        BGMenuQuestion.SetActive(false);
	}

    /// <summary>
    /// Shows the ranking screen with its scroll camera and footer over the question background.
    /// </summary>
    public void ActivateAccesClassement()
    {
        BGMenuQuestion.SetActive(true);
        rootAccesClassement.SetActive(true);
		SecondaryAccesClassement.SetActive(true);
        footerAccesClassement.SetActive(true);

        BGMenuPrincipal.SetActive(false);

        BGResultDefi.SetActive(false);

        rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);

        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);

        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        PanelResultPractice.SetActive(false);

        pannelBid.SetActive(false);

        PannelLoading.SetActive(false);
        BgScreen.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
        TOPFriends.SetActive(false);
        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        secondaryCameraFriends.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);
        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        PopupResultDefi.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        PopupConflitDefi.SetActive(false);
        popupBuy.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);
    }

    /// <summary>
    /// Shows the shop over BgScreen with the user's current gold in its label.
    /// </summary>
    public void ActivateBoutique()
    {
        pannelBoutique.SetActive(true);
        topPannelBoutique.SetActive(true);
        footerPannelBoutique.SetActive(true);
        BgScreen.SetActive(true);

        LabelGoldBoutique.text = userMan.UserMan.Gold.ToString();

        BGMenuPrincipal.SetActive(false);

        BGMenuQuestion.SetActive(false);

        BGResultDefi.SetActive(false);

        rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);

        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);

        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
        SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        PannelLoading.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);
        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
        TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);
        popupBuy.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        PopupResultDefi.SetActive(false);

        PopupConflitDefi.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);
    }

    /// <summary>
    /// Shows the try shop with its own background BGPannelTry and the user's gold. Unlike the shop,
    /// bonus and gold screens, it turns BgScreen off.
    /// </summary>
    public void ActivateTryScreen()
    {
        pannelTry.SetActive(true);
        topPannelTry.SetActive(true);
        footerPannelTry.SetActive(true);
        BGPannelTry.SetActive(true);
        LabelGoldTry.text = userMan.UserMan.Gold.ToString();

        BGMenuPrincipal.SetActive(false);

        BGMenuQuestion.SetActive(false);

        BGResultDefi.SetActive(false);

        rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);

        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);

        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
        SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        PannelLoading.SetActive(false);
        BgScreen.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
        TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);
        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        PopupResultDefi.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);
        popupBuy.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);

        PopupConflitDefi.SetActive(false);
    }

    /// <summary>
    /// Shows the profile screen over BgScreen. The panel is active before initPanel receives
    /// profileUser and UserMan.
    /// </summary>
    public void ActivateProfileScreen()
    {
        pannelProfile.SetActive(true);
        topPannelProfile.SetActive(true);
        footerPannelProfile.SetActive(true);
        BgScreen.SetActive(true);

        pannelProfile.GetComponent<RemplirPanelProfile>().initPanel(userMan.profileUser, userMan.UserMan);

        BGMenuPrincipal.SetActive(false);

        BGMenuQuestion.SetActive(false);

        BGResultDefi.SetActive(false);

        rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);

        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);

        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
        SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        PannelLoading.SetActive(false);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);
        TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);
        popupBuy.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);

        PopupResultDefi.SetActive(false);
        PopupConflitDefi.SetActive(false);
    }

    /// <summary>
    /// Shows the bonus shop over BgScreen with the user's gold in its label.
    /// </summary>
    public void ActivateBonusScreen()
    {
        pannelBonus.SetActive(true);
        topPannelBonus.SetActive(true);
        footerPannelBonus.SetActive(true);
        BgScreen.SetActive(true);

        LabelGoldBonus.text = userMan.UserMan.Gold.ToString();

        BGMenuPrincipal.SetActive(false);

        BGMenuQuestion.SetActive(false);

        BGResultDefi.SetActive(false);

        rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);

        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);

        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
        SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        PannelLoading.SetActive(false);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
        TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        PopupResultDefi.SetActive(false);

        PopupConflitDefi.SetActive(false);
        popupBuy.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);
    }

    /// <summary>
    /// Shows the challenge result popup: loading is shown, the popup is filled by
    /// RemplirPannelPopupResult for actualChallenge, then loading is hidden and BgScreen turned on
    /// last.
    /// </summary>
    public void AffichePopupResultDefi(Challenge actualChallenge)
    {
        ActivateLoadingScene();
        PopupResultDefi.SetActive(true);
        
        BGMenuPrincipal.SetActive(false);

        BGMenuQuestion.SetActive(false);

        BGResultDefi.SetActive(false);

        rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);

        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);

        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
       
        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
        TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        PopupSound.SetActive(false);
        popupBuy.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);

        PopupConflitDefi.SetActive(false);

        PopupResultDefi.GetComponent<RemplirPannelPopupResult>().RemplirPannel(actualChallenge, userMan.UserMan);
        DesactivateLoadingScene();
        BgScreen.SetActive(true);
    }

    /// <summary>
    /// Shows either the how-to-play or the credits text in a shared panel. Both sub panels are
    /// turned off first, so exactly one is on afterwards, whatever was shown before. Example: true
    /// shows PanelCommentJouer titled "Comment Jouer ?", false shows PanelCredit titled "Credits".
    /// </summary>
    public void AffichePanelCommentJouerCredit(bool CommentjouerScreen)
    {
        PanelCommentJouer.SetActive(false);
        PanelCredit.SetActive(false);

        if (CommentjouerScreen)
        {
            PanelCommentJouer.SetActive(true);
            LabelTitleCommentjouerCredits.text = "Comment Jouer ?";
        }
        else
        {
            PanelCredit.SetActive(true);
            LabelTitleCommentjouerCredits.text = "Credits";
        }

        // The profile footer is reused here; pannelProfile and topPannelProfile are hidden below,
        // but this footer is not.
        footerPannelProfile.SetActive(true);

        pannelCommentjouerCredits.SetActive(true);
        SecondaryCameraCommentjouerCredits.SetActive(true);

        BGMenuQuestion.SetActive(true);

        PopupSound.SetActive(false);

        PopupResultDefi.SetActive(false);

        BGMenuPrincipal.SetActive(false);

        BGResultDefi.SetActive(false);

        rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);

        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);

        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
        SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
        TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        PopupConflitDefi.SetActive(false);

        BgScreen.SetActive(false);
        popupBuy.SetActive(false);
    }

    /// <summary>
    /// Shows the sound popup over BgScreen and hides the other listed screens. PannelLoading is not
    /// touched.
    /// </summary>
    public void AffichePopupSoundManager()
    {
        PopupSound.SetActive(true);

        PopupResultDefi.SetActive(false);

        BGMenuPrincipal.SetActive(false);

        BGMenuQuestion.SetActive(false);

        BGResultDefi.SetActive(false);

        rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);

        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);

        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
        SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        SecondaryCameraCommentjouerCredits.SetActive(false);

        PopupConflitDefi.SetActive(false);
        popupBuy.SetActive(false);

        BgScreen.SetActive(true);
    }

    /// <summary>
    /// Shows the gold shop over BgScreen with the user's gold in its label.
    /// </summary>
    public void AfficheGoldScreen()
    {
        pannelGold.SetActive(true);
        topPannelGold.SetActive(true);
        footerPannelGold.SetActive(true);
        BgScreen.SetActive(true);

        LabelGoldGold.text = userMan.UserMan.Gold.ToString();

        PopupSound.SetActive(false);

        PopupResultDefi.SetActive(false);

        BGMenuPrincipal.SetActive(false);

        BGMenuQuestion.SetActive(false);

        BGResultDefi.SetActive(false);

        rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);

        rootOption.SetActive(false);
        footerOption.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);

        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
        SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
        TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);
        SecondaryCameraCommentjouerCredits.SetActive(false);

        PopupConflitDefi.SetActive(false);
        popupBuy.SetActive(false);
    }
	
	/// <summary>
	/// Opens the purchase confirmation popup for a pack or for a category, fills it through
	/// RemplirPopupBuy, and hides the other listed screens while leaving the popup and BgScreen on.
	/// </summary>
	public void ActivatePopupBuy(typePack type, int idPack, ListCat categorie = null)
	{
        if (type != typePack.categorie)
        {
            titlePopupBuyContent[0] = " Pack 10 Try ";
            titlePopupBuyContent[1] = " Pack 25 Try ";
            titlePopupBuyContent[2] = " Pack 50 Try ";

            titlePopupBuyContent[3] = " Pack 10 Bonus ";
            titlePopupBuyContent[4] = " Pack 25 Bonus ";
            titlePopupBuyContent[5] = " Pack 50 Bonus ";

            titlePopupBuyContent[6] = " Pack 10 Gold ";
            titlePopupBuyContent[7] = " Pack 25 Gold ";
            titlePopupBuyContent[8] = " Pack 50 Gold ";

            messagePopupBuyContent[0] = "Vous allez acheter un Pack 10 Try ";
            messagePopupBuyContent[1] = "Vous allez acheter un Pack 25 Try ";
            messagePopupBuyContent[2] = "Vous allez acheter un Pack 50 Try ";

            messagePopupBuyContent[3] = "Vous allez acheter un Pack 10 Bonus "; 
            messagePopupBuyContent[4] = "Vous allez acheter un Pack 25 Bonus ";
            messagePopupBuyContent[5] = "Vous allez acheter un Pack 50 Bonus ";

            messagePopupBuyContent[6] = "Vous allez acheter un Pack 10 Gold ";
            messagePopupBuyContent[7] = "Vous allez acheter un Pack 25 Gold ";
            messagePopupBuyContent[8] = "Vous allez acheter un Pack 50 Gold ";

            // Index into the nine texts: Gold adds 6, Bonus adds 3, and any other type uses idPack
            // as is, landing on the Try texts. Example: Gold with idPack 1 gives 7, " Pack 25 Gold
            // "; Bonus with idPack 2 gives 5. idPack must be 0 to 2, or the index falls into
            // another type's texts or past the array, which throws IndexOutOfRangeException.
            int index = idPack;

            switch (type)
            { 
                case typePack.Gold: index = index + 6; break;
                case typePack.Bonus: index = index + 3; break;
                default: break;
            }

            popupBuy.SetActive(true);
            BgScreen.SetActive(true);
            // RemplirPopup gets the raw idPack, not the computed index.
            popupBuy.GetComponent<RemplirPopupBuy>().RemplirPopup(titlePopupBuyContent[index], messagePopupBuyContent[index], type, idPack, userMan.UserMan);
           
        }
        else
        {
            // Only slot 0 is rewritten. categorie must not be null here, since its Name is read.
            titlePopupBuyContent[0] = "Achat Catégorie  ";

            messagePopupBuyContent[0] = "Vous allez acheter la catégorie : " + categorie.Name;


            popupBuy.SetActive(true);
            BgScreen.SetActive(true);
            popupBuy.GetComponent<RemplirPopupBuy>().RemplirPopupBuyCat(titlePopupBuyContent[0], messagePopupBuyContent[0], categorie, userMan.UserMan);
        }

        // popupBuy and BgScreen, turned on above, are not in the list below, so they stay on while
        // the other listed panels are hidden.
        pannelGold.SetActive(false);
        topPannelGold.SetActive(false);
        footerPannelGold.SetActive(false);

        PopupSound.SetActive(false);

        PopupResultDefi.SetActive(false);

        BGMenuPrincipal.SetActive(false);

        BGMenuQuestion.SetActive(false);

        BGResultDefi.SetActive(false);

        rootMenuGeneral.SetActive(false);
        rootChoixMode.SetActive(false);
        footerChoixMode.SetActive(false);

        rootOption.SetActive(false);

        ScondaryCameraChoixCategorieBuy.SetActive(false);
        panelCatBuy.SetActive(false);
        FooterCatBuy.SetActive(false);
        TopCatBuy.SetActive(false);

        footerOption.SetActive(false);

        rootChoixCategorie.SetActive(false);
        ScondaryCameraChoixCategorie.SetActive(false);

        rootDefiMulti.SetActive(false);
        ScondaryCameraDefiMulti.SetActive(false);

        rootEcranQuestion.SetActive(false);

        rootResultDefi.SetActive(false);

        PanelResultPractice.SetActive(false);

        rootAccesClassement.SetActive(false);
        SecondaryAccesClassement.SetActive(false);

        pannelBid.SetActive(false);

        pannelListFriends.SetActive(false);
        RootFriends.SetActive(false);
        FooterFriends.SetActive(false);
        TOPFriends.SetActive(false);
        secondaryCameraFriends.SetActive(false);

        footerChoixCategorie.SetActive(false);
        footerDefiMulti.SetActive(false);
        footerEcranQuestion.SetActive(false);
        RootTopEcranQuestion.SetActive(false);
        footerAccesClassement.SetActive(false);

        pannelTry.SetActive(false);
        topPannelTry.SetActive(false);
        footerPannelTry.SetActive(false);
        BGPannelTry.SetActive(false);

        pannelProfile.SetActive(false);
        topPannelProfile.SetActive(false);
        footerPannelProfile.SetActive(false);

        pannelBoutique.SetActive(false);
        topPannelBoutique.SetActive(false);
        footerPannelBoutique.SetActive(false);

        pannelBonus.SetActive(false);
        topPannelBonus.SetActive(false);
        footerPannelBonus.SetActive(false);

        pannelCommentjouerCredits.SetActive(false);

        SecondaryCameraCommentjouerCredits.SetActive(false);

        PopupConflitDefi.SetActive(false);
	}
}
