/*
 * Singleton that switches the game's screens and popups by toggling groups of GameObjects, and
 * tracks where the Back button leads. Each Activate method hides the screens it can be reached
 * from, shows its own group, and usually sets idRetourScreen, which RetourButton maps to the
 * method to call. Popups save the current Back id in tempidRetourScreen, take their own id and
 * raise desactiveButtons; their close methods restore the saved id and raise ReactiveButtons. The
 * isDesactive flag keeps those events to one per open or close. Only one Back id is saved, so
 * stacked popups all return to a single earlier screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class HUDController : MonoBehaviour {

    /// <summary>
    /// Background for full screens; panePopuplBG is the layer shown behind popups, turned on by the
    /// popup openers and off by their close methods.
    /// </summary>
    public GameObject panelBG;
    public GameObject panePopuplBG;

    /// <summary>
    /// Each group is shown and hidden as a whole. For the groups whose Activate method fills
    /// content, element 1 holds the filling component, so those arrays need at least two elements.
    /// </summary>
    public GameObject[] PanelClassementGénérale;
    public GameObject[] PanelCommentJouer;
    public GameObject[] PanelListDefi;
    public GameObject[] PanelMenu;
    public GameObject[] PanelModeJeu;
    public GameObject[] panelBoutique;
    public GameObject[] panelAchatCat;
    public GameObject[] panelListtCat;
    public GameObject[] panelJokers;
    public GameObject[] panelOptions;
    public GameObject[] panelTry;
    public GameObject[] panelBuyMoney;
    public GameObject[] panelProfil;
    public GameObject[] panelResultScreen;
    public GameObject[] panelQuestions;
    public GameObject[] panelLoadingScene;
    public GameObject[] panelFacebookFriends;

    public GameObject PopupAcceptDefi;
    public GameObject PopupSound;
    public GameObject PopupLancerDefi;
    public GameObject PopupErreurDefi;
    public GameObject panelResultDefi;
    public GameObject PopupBuyController;

    public UILabel titleCommentjouerCredit;
    public UILabel LabelButonRetourCommentJouer;
    public GameObject viewCredit;
    public GameObject viewCommentjouer;
    public UIScrollBar scrollBarCommentJouer;

    /// <summary>
    /// Set in Awake; other scripts reach this controller through it.
    /// </summary>
    public static HUDController instance;

    /// <summary>
    /// True while a popup or the loading panel has disabled the other buttons; it guards both
    /// events so each one fires only once per open and close.
    /// </summary>
    public bool isDesactive;

    /// <summary>
    /// Back target read by RetourButton: 0 does nothing, 1 menu, 2 options, 3 game modes, 4 shop, 5
    /// challenge list, 6 to 11 close a popup, 12 category list.
    /// </summary>
    private int idRetourScreen;
    /// <summary>
    /// Single saved Back id: popups copy idRetourScreen here when they open, and their close
    /// methods copy it back.
    /// </summary>
    public int tempidRetourScreen;

    public delegate void EventDesactiveButton();
    /// <summary>
    /// Raised when a popup or the loading panel opens, so that subscribed buttons can disable
    /// themselves; ReactiveButtons is raised on close.
    /// </summary>
    public event EventDesactiveButton desactiveButtons;
    public delegate void EventReactiveButton();
    public event EventReactiveButton ReactiveButtons;

    private ChallengeController challengeScript;
    /// <summary>
    /// Set by ActivatePopupResultDefi and read when that popup closes, to choose what gets
    /// refreshed.
    /// </summary>
    public bool isUserChallenger;

	// Use this for initialization

    void Awake(){
        // Awake runs before any Start, so other scripts can already use instance inside their own
        // Start.
        instance = this;
    }
	void Start () {
        isDesactive = false;
        // Looked up by tag. If no object carries the tag, the lookup returns null and the
        // GetComponent call fails.
        challengeScript = GameObject.FindGameObjectWithTag("ChallengeController").GetComponent<ChallengeController>();
        ActivateMenuScene();
	}
	
    /// <summary>
    /// Hides every panel group, both backgrounds and all popups; it leaves the Back id and
    /// isDesactive unchanged.
    /// </summary>
    public void DesactiveAll()
    {
        panelBG.SetActive(false);
        panePopuplBG.SetActive(false);
        for (int i = 0; i < PanelMenu.Length; i++)
        {
            PanelMenu[i].SetActive(false);
        }

        for (int i = 0; i < PanelClassementGénérale.Length; i++)
        {
            PanelClassementGénérale[i].SetActive(false);
        }

        for (int i = 0; i < PanelCommentJouer.Length; i++)
        {
            PanelCommentJouer[i].SetActive(false);
        }

        for (int i = 0; i < PanelListDefi.Length; i++)
        {
            PanelListDefi[i].SetActive(false);
        }

        for (int i = 0; i < PanelModeJeu.Length; i++)
        {
            PanelModeJeu[i].SetActive(false);
        }

        for (int i = 0; i < panelBoutique.Length; i++)
        {
            panelBoutique[i].SetActive(false);
        }

        for (int i = 0; i < panelAchatCat.Length; i++)
        {
            panelAchatCat[i].SetActive(false);
        }

        for (int i = 0; i < panelListtCat.Length; i++)
        {
            panelListtCat[i].SetActive(false);
        }

        for (int i = 0; i < panelJokers.Length; i++)
        {
            panelJokers[i].SetActive(false);
        }

        for (int i = 0; i < panelOptions.Length; i++)
        {
            panelOptions[i].SetActive(false);
        }

        for (int i = 0; i < panelTry.Length; i++)
        {
            panelTry[i].SetActive(false);
        }

        for (int i = 0; i < panelBuyMoney.Length; i++)
        {
            panelBuyMoney[i].SetActive(false);
        }

        for (int i = 0; i < panelProfil.Length; i++)
        {
            panelProfil[i].SetActive(false);
        }
       
        for (int i = 0; i < panelResultScreen.Length; i++)
        {
            panelResultScreen[i].SetActive(false);
        }

        for (int i = 0; i < panelQuestions.Length; i++)
        {
            panelQuestions[i].SetActive(false);
        }
        for (int i = 0; i < panelLoadingScene.Length; i++)
        {
            panelLoadingScene[i].SetActive(false);
        }
        for (int i = 0; i < panelFacebookFriends.Length; i++)
        {
            panelFacebookFriends[i].SetActive(false);
        }
        PopupSound.SetActive(false);
        PopupAcceptDefi.SetActive(false);
        PopupLancerDefi.SetActive(false);
        PopupErreurDefi.SetActive(false);
        panelResultDefi.SetActive(false);
        PopupBuyController.SetActive(false);
    }

    public void ActivateMenuScene()
    {
        // Id 0 means Back does nothing while the main menu is showing.
        idRetourScreen = 0;
        DesactiveAll();
        panelBG.SetActive(false);
        panePopuplBG.SetActive(false);
        for (int i = 0; i < PanelMenu.Length; i++)
        {
            PanelMenu[i].SetActive(true);
        }
        // Asks Chartboost for an interstitial at the main_screen_placement location each time the
        // menu is shown.
        Chartboost.CBBinding.showInterstitial("main_screen_placement");
    }

    public void DesactiveMenuScene()
    {
        for (int i = 0; i < PanelMenu.Length; i++)
        {
            PanelMenu[i].SetActive(false);
        }
    }

    public void ActivateClassementGenerale()
    {
        // Back from the leaderboard returns to the menu.
        idRetourScreen = 1;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        DesactiveMenuScene();
        for (int i = 0; i < PanelClassementGénérale.Length; i++)
        {
            PanelClassementGénérale[i].SetActive(true);
        }
    }

    public void DesactiveClassementGenerale()
    {
        for (int i = 0; i < PanelClassementGénérale.Length; i++)
        {
            PanelClassementGénérale[i].SetActive(false);
        }
    }

    /// <summary>
    /// One panel serves two pages: how to play when commentJouer is true, and the legal notice when
    /// it is false. Back id 2 returns to Options, which is closed here.
    /// </summary>
    public void ActivatePanelCommentJouer(bool commentJouer)
    {
        idRetourScreen = 2;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        DesactivePanelOptions();
        for (int i = 0; i < PanelCommentJouer.Length; i++)
        {
            PanelCommentJouer[i].SetActive(true);
        }

        if (commentJouer)
        {
            titleCommentjouerCredit.text = "COMMENT JOUER?";
            LabelButonRetourCommentJouer.text = "Retour";
            viewCredit.SetActive(false);
            viewCommentjouer.SetActive(true);
            // Reset to 0 so the scroll position from an earlier visit is not kept.
            scrollBarCommentJouer.value = 0;
        }
        else
        {
            titleCommentjouerCredit.text = "MENTIONS LÉGALES";
            LabelButonRetourCommentJouer.text = "Valider";
            viewCredit.SetActive(true);
            viewCommentjouer.SetActive(false);
            scrollBarCommentJouer.value = 0;
        }
    }

    public void DesactivePanelCommentJouer()
    {
        for (int i = 0; i < PanelCommentJouer.Length; i++)
        {
            PanelCommentJouer[i].SetActive(false);
        }
    }

    /// <summary>
    /// Back from the challenge list leads to game modes. challengeList may be null; it is passed on
    /// unchanged, together with isConnected, to the list filler.
    /// </summary>
    public void ActivatePanelListDefi(bool isConnected, List<Challenge> challengeList=null)
    {
        idRetourScreen = 3;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        DesactivePanelResult();
        DesactivePanelFacebookFriends();
        DesactivePanelModeJeu();
        for (int i = 0; i < PanelListDefi.Length; i++)
        {
            PanelListDefi[i].SetActive(true);
        }
        PanelListDefi[1].GetComponent<RemplirPanelListDefi>().RemplirListPanel(isConnected,challengeList);
    }

    public void DesactivePanelListDefi()
    {
        for (int i = 0; i < PanelListDefi.Length; i++)
        {
            PanelListDefi[i].SetActive(false);
        }
    }

    /// <summary>
    /// Closes every screen that leads here (category list, challenge list, results, menu); Back
    /// returns to the menu.
    /// </summary>
    public void ActivatePanelModeJeu()
    {
        idRetourScreen = 1;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        DesactivePanelListCat();
        DesactivePanelListDefi();
        DesactivePanelResult();
        DesactiveMenuScene();
        for (int i = 0; i < PanelModeJeu.Length; i++)
        {
            PanelModeJeu[i].SetActive(true);
        }
    }

    public void DesactivePanelModeJeu()
    {
        for (int i = 0; i < PanelModeJeu.Length; i++)
        {
            PanelModeJeu[i].SetActive(false);
        }
    }

    /// <summary>
    /// Closes all the shop subpanels, so returning here from any of them leaves only the shop
    /// visible; Back returns to the menu.
    /// </summary>
    public void ActivatepanelBoutique()
    {
        idRetourScreen = 1;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        DesactiveMenuScene();
        DesactivepanelAchatCat();
        DesactivePanelJokers();
        DesactivePanelBuyMoney();
        DesactivePanelTry();
        for (int i = 0; i < panelBoutique.Length; i++)
        {
            panelBoutique[i].SetActive(true);
        }


    }

    public void DesactivepanelBoutique()
    {
        for (int i = 0; i < panelBoutique.Length; i++)
        {
            panelBoutique[i].SetActive(false);
        }
    }

    /// <summary>
    /// When ReloadList is true the current Back id is kept, so refreshing the list does not change
    /// where Back leads. Otherwise Back returns to the category list (12) when fromListCat is true,
    /// or to the shop (4).
    /// </summary>
    public void ActivatepanelAchatCat(bool ReloadList, bool fromListCat = false)
    {
        if (!ReloadList)
        {
            if (fromListCat)
            {
                idRetourScreen = 12;
            }
            else
            {
                idRetourScreen = 4;
            }
        }
            panelBG.SetActive(true);
            panePopuplBG.SetActive(false);
            DesactivepanelBoutique();
            DesactivePanelListCat();
            for (int i = 0; i < panelAchatCat.Length; i++)
            {
                panelAchatCat[i].SetActive(true);
            }
            panelAchatCat[1].GetComponent<RemplirPanelBuyCat>().RemplirPanel();
    }

    public void DesactivepanelAchatCat()
    {
        for (int i = 0; i < panelAchatCat.Length; i++)
        {
            panelAchatCat[i].SetActive(false);
        }
    }

    /// <summary>
    /// Back from the category list leads to game modes.
    /// </summary>
    public void ActivatePanelListCat()
    {
        idRetourScreen = 3;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        DesactivepanelAchatCat();
        DesactivePanelModeJeu();
        for (int i = 0; i < panelListtCat.Length; i++)
        {
            panelListtCat[i].SetActive(true);
        }
        panelListtCat[1].GetComponent<RemplirPanelCat>().RemplirScrollViewCat();
    }

    public void DesactivePanelListCat()
    {
        for (int i = 0; i < panelListtCat.Length; i++)
        {
            panelListtCat[i].SetActive(false);
        }
    }

    /// <summary>
    /// Jokers, Try and BuyMoney all use Back id 4, which returns to the shop, and each has its
    /// element 1 fill its content after it is shown.
    /// </summary>
    public void ActivatePanelJokers()
    {
        idRetourScreen = 4;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        DesactivepanelBoutique();
        for (int i = 0; i < panelJokers.Length; i++)
        {
            panelJokers[i].SetActive(true);
        }
        panelJokers[1].GetComponent<RemplirPanelBuy>().RemplirPanel();
    }

    public void DesactivePanelJokers()
    {
        for (int i = 0; i < panelJokers.Length; i++)
        {
            panelJokers[i].SetActive(false);
        }
    }

    /// <summary>
    /// Also closes the sound popup, since this screen is its usual parent; Back returns to the
    /// menu.
    /// </summary>
    public void ActivatePanelOptions()
    {
        idRetourScreen = 1;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        PopupSound.SetActive(false);
        DesactiveMenuScene();
        DesactivePanelProfil();
        DesactivePanelCommentJouer();
        for (int i = 0; i < panelOptions.Length; i++)
        {
            panelOptions[i].SetActive(true);
        }

    }

    public void DesactivePanelOptions()
    {
        for (int i = 0; i < panelOptions.Length; i++)
        {
            panelOptions[i].SetActive(false);
        }
    }

    /// <summary>
    /// Also closes the challenge error popup, since this screen can be reached from that popup (for
    /// example after running out of tries). Its close method unblocks the buttons and restores the
    /// saved Back id, so it runs before Back is pointed at the shop.
    /// </summary>
    public void ActivatePanelTry()
    {
        DesactivePopupErreurDefi();
        idRetourScreen = 4;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        DesactivePanelModeJeu();
        DesactivepanelBoutique();
        for (int i = 0; i < panelTry.Length; i++)
        {
            panelTry[i].SetActive(true);
        }
        panelTry[1].GetComponent<RemplirPanelBuy>().RemplirPanel();
    }

    public void DesactivePanelTry()
    {
        for (int i = 0; i < panelTry.Length; i++)
        {
            panelTry[i].SetActive(false);
        }
    }

    /// <summary>
    /// Back id 5 makes RetourButton call ChallengeController.AfficheChallenges instead of switching
    /// panels here.
    /// </summary>
    public void ActivatePanelFacebookFriends(List<InfoFriendChallenge> friendList) { 
        idRetourScreen = 5;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        DesactivePanelListDefi();
        for (int i = 0; i < panelFacebookFriends.Length; i++)
        {
            panelFacebookFriends[i].SetActive(true);
        }
        // The filler gets its own copy of the list, so changes it makes do not touch the caller's
        // list; a null friendList makes the List constructor throw.
        panelFacebookFriends[1].GetComponent<RemplirPanelFacebookFriend>().RemplirFBPanel(new List<InfoFriendChallenge>(friendList));
    }

    public void DesactivePanelFacebookFriends()
    {
        for (int i = 0; i < panelFacebookFriends.Length; i++)
        {
            panelFacebookFriends[i].SetActive(false);
        }
    }

    public void ActivatePanelBuyMoney()
    {
        idRetourScreen = 4;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        DesactivepanelBoutique();
        for (int i = 0; i < panelBuyMoney.Length; i++)
        {
            panelBuyMoney[i].SetActive(true);
        }
        panelBuyMoney[1].GetComponent<RemplirPanelBuy>().RemplirPanel();
    }

    public void DesactivePanelBuyMoney()
    {
        for (int i = 0; i < panelBuyMoney.Length; i++)
        {
            panelBuyMoney[i].SetActive(false);
        }
    }

    /// <summary>
    /// Back from the profile returns to Options.
    /// </summary>
    public void ActivatePanelProfil()
    {
        idRetourScreen = 2;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        DesactivePanelOptions();
        for (int i = 0; i < panelProfil.Length; i++)
        {
            panelProfil[i].SetActive(true);
        }
        panelProfil[1].GetComponent<RemplirProfil>().RemplirPanel();
    }

    public void DesactivePanelProfil()
    {
        for (int i = 0; i < panelProfil.Length; i++)
        {
            panelProfil[i].SetActive(false);
        }
    }

    /// <summary>
    /// Id 0 makes Back do nothing during a quiz. The challenge popups and every screen a quiz can
    /// start from are closed first.
    /// </summary>
    public void ActivatePanelQuestions()
    {
        idRetourScreen = 0;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        PopupAcceptDefi.SetActive(false);
        PopupLancerDefi.SetActive(false);
        DesactivePanelListDefi();
        DesactivePanelListCat();
        DesactivePanelResult();
        DesactivePanelFacebookFriends();
        for (int i = 0; i < panelQuestions.Length; i++)
        {
            panelQuestions[i].SetActive(true);
        }
    }

    public void DesactivePanelQuestions()
    {
        for (int i = 0; i < panelQuestions.Length; i++)
        {
            panelQuestions[i].SetActive(false);
        }
    }


    /// <summary>
    /// Opens over the current screen without closing it. The current Back id is saved so closing
    /// returns to it; for example, opening from game modes saves 3, and Back then calls
    /// DesactivePopupAcceptDefi, which restores 3.
    /// </summary>
    public void ActivatePopupAcceptDefi(Challenge challenge)
    {
        if (!isDesactive)
        {
            isDesactive = true;
            if (desactiveButtons != null)
            {
                desactiveButtons();
                
            }
        }
        tempidRetourScreen = idRetourScreen;
        idRetourScreen = 6;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(true);
        PopupAcceptDefi.SetActive(true);
        PopupAcceptDefi.GetComponent<RemplirPopupDefiRecu>().RemplirPopup(challenge);
    }

    public void DesactivePopupAcceptDefi()
    {
        // Only a popup that set the flag raises ReactiveButtons, so closing an already closed
        // popup raises nothing.
        if (isDesactive)
        {
            isDesactive = false;
            if (desactiveButtons != null)
            {
                ReactiveButtons();
            }
        }
        idRetourScreen = tempidRetourScreen;
        panePopuplBG.SetActive(false);
        PopupAcceptDefi.SetActive(false);
    }

    public void ActivatePopupLancerDefi(Challenge challenge)
    {
        tempidRetourScreen = idRetourScreen;
        // A challenge can be launched straight from a challenge result, so that popup is closed
        // first. Its close step restores the saved Back id, so Back is pointed at this popup after
        // it.
        DesactivePopupResultDefi();
        idRetourScreen = 7;
        // The result popup close above clears isDesactive and raises ReactiveButtons, so this
        // check disables the buttons again for the new popup.
        if (!isDesactive)
        {
            isDesactive = true;
            if (desactiveButtons != null)
            {
                desactiveButtons();

            }
        }
        panelBG.SetActive(true);
        panePopuplBG.SetActive(true);
        PopupLancerDefi.SetActive(true);
        PopupLancerDefi.GetComponent<RemplirPopupLancerDefi>().RemplirPopup(challenge);
    }

    public void DesactivePopupLancerDefi()
    {
        if (isDesactive)
        {
            isDesactive = false;
            if (desactiveButtons != null)
            {
                ReactiveButtons();
            }
        }
        idRetourScreen = tempidRetourScreen;
        panePopuplBG.SetActive(false);
        PopupLancerDefi.SetActive(false);
    }

    /// <summary>
    /// Closes the accept and launch popups first, since this error can follow either one. Their
    /// close methods restore the saved Back id, so Back is pointed at this popup after them.
    /// </summary>
    public void ActivatePopupErreurDefi(bool enCour, Challenge challenge=null)
    {
        // Worked example: on game modes (id 3), tempidRetourScreen becomes 3, both closes restore
        // 3, then the id becomes 8. One Back press closes this popup and restores 3, and a second
        // opens game modes. The closes also clear isDesactive, which is why the buttons are
        // disabled again below.
        tempidRetourScreen = idRetourScreen;
        DesactivePopupAcceptDefi();
        DesactivePopupLancerDefi();
        idRetourScreen = 8;
        if (!isDesactive)
        {
            isDesactive = true;
            if (desactiveButtons != null)
            {
                desactiveButtons();

            }
        }
        panelBG.SetActive(true);
        panePopuplBG.SetActive(true);
        PopupErreurDefi.SetActive(true);
        PopupErreurDefi.GetComponent<RemplirPopupErreurDefi>().RemplirPopup(enCour, challenge);
    }

    /// <summary>
    /// Same sequence as ActivatePopupErreurDefi, but the shared error popup is filled with the
    /// friend-list message.
    /// </summary>
    public void ActivatePopupErreurFacebookFriends()
    {
        tempidRetourScreen = idRetourScreen;
        DesactivePopupAcceptDefi();
        DesactivePopupLancerDefi();
        idRetourScreen = 8;
        if (!isDesactive)
        {
            isDesactive = true;
            if (desactiveButtons != null)
            {
                desactiveButtons();

            }
        }
        panelBG.SetActive(true);
        panePopuplBG.SetActive(true);
        PopupErreurDefi.SetActive(true);
        PopupErreurDefi.GetComponent<RemplirPopupErreurDefi>().RemplirPopupErreurFBFriend();
    }

    /// <summary>
    /// Unlike the challenge error popup, this sets Back to 3, so RetourButton opens game modes
    /// directly instead of calling DesactivePopupErreurDefi.
    /// </summary>
    public void ActivatePopupErreurFacebookCat()
    {
        tempidRetourScreen = idRetourScreen;
        idRetourScreen = 3;
        if (!isDesactive)
        {
            isDesactive = true;
            if (desactiveButtons != null)
            {
                desactiveButtons();

            }
        }
        panelBG.SetActive(true);
        panePopuplBG.SetActive(true);
        PopupErreurDefi.SetActive(true);
        PopupErreurDefi.GetComponent<RemplirPopupErreurDefi>().RemplirPopupErreurConnectCat();
    }

    /// <summary>
    /// Back is set to 4 here, so RetourButton opens the shop.
    /// </summary>
    public void ActivatePopupErreurFacebookBuyCat()
    {
        tempidRetourScreen = idRetourScreen;
        idRetourScreen = 4;
        if (!isDesactive)
        {
            isDesactive = true;
            if (desactiveButtons != null)
            {
                desactiveButtons();

            }
        }
        panelBG.SetActive(true);
        panePopuplBG.SetActive(true);
        PopupErreurDefi.SetActive(true);
        PopupErreurDefi.GetComponent<RemplirPopupErreurDefi>().RemplirPopupErreurConnecBuytCat();
    }

    /// <summary>
    /// Back is set to 3, as in the category variant, so RetourButton opens game modes.
    /// </summary>
    public void ActivatePopupErreurNbrTry()
    {
        tempidRetourScreen = idRetourScreen;
        idRetourScreen = 3;
        if (!isDesactive)
        {
            isDesactive = true;
            if (desactiveButtons != null)
            {
                desactiveButtons();

            }
        }
        panelBG.SetActive(true);
        panePopuplBG.SetActive(true);
        PopupErreurDefi.SetActive(true);
        PopupErreurDefi.GetComponent<RemplirPopupErreurDefi>().RemplirPopupErreurTryMode();
    }

    /// <summary>
    /// Closes the error popup that every ActivatePopupErreur variant shares, and restores whatever
    /// Back id that variant saved.
    /// </summary>
    public void DesactivePopupErreurDefi()
    {
        if (isDesactive)
        {
            isDesactive = false;
            if (desactiveButtons != null)
            {
                ReactiveButtons();
            }
        }
        idRetourScreen = tempidRetourScreen;
        panePopuplBG.SetActive(false);
        PopupErreurDefi.SetActive(false);
    }

    /// <summary>
    /// The flag is stored in a field because the close method needs it later to decide what to
    /// refresh.
    /// </summary>
    public void ActivatePopupResultDefi(Challenge challenge,bool _isUserChallenger)
    {
        isUserChallenger = _isUserChallenger;
        tempidRetourScreen = idRetourScreen;
        idRetourScreen = 9;
        if (!isDesactive)
        {
            isDesactive = true;
            if (desactiveButtons != null)
            {
                desactiveButtons();

            }
        }
        panelBG.SetActive(true);
        panePopuplBG.SetActive(true);
        panelResultDefi.SetActive(true);
        panelResultDefi.GetComponent<RemplirPopupResultDefi>().RemplirResult(challenge,isUserChallenger);
    
    }
    public void DesactivePopupResultDefi()
    {
        if (isDesactive)
        {
            isDesactive = false;
            if (desactiveButtons != null)
            {
                ReactiveButtons();
            }
        }
        idRetourScreen = tempidRetourScreen;
        // When the player is not the challenger, the result panel is asked to change its button;
        // otherwise the challenge list is redisplayed through ChallengeController.
        if (!isUserChallenger)
        {
            panelResultScreen[1].GetComponent<RemplirPanelResult>().ChangeButton();
        }
        else
        {
            challengeScript.AfficheChallenges();
        }
        panePopuplBG.SetActive(false);
        panelResultDefi.SetActive(false);
    }

    /// <summary>
    /// Id 0 keeps Back inert while loading; the previous id is saved so DesactivePanelLoadingScene
    /// can restore it.
    /// </summary>
    public void ActivatePanelLoadingScene(int scene)
    {
        tempidRetourScreen = idRetourScreen;
        idRetourScreen = 0;
        for (int i = 0; i < panelLoadingScene.Length; i++)
        {
            panelLoadingScene[i].SetActive(true);
        }
        // Values 1 to 4 choose which loader the element 1 script starts; any other value shows the
        // panel without starting a loader.
        switch (scene)
        {
            case 1: panelLoadingScene[1].GetComponent<ScriptLoadingInGame>().ActivateLoaderBeforQuestion(); break;
            case 2: panelLoadingScene[1].GetComponent<ScriptLoadingInGame>().ActivateLoaderBeforClassement(); break;
            case 3: panelLoadingScene[1].GetComponent<ScriptLoadingInGame>().ActivateLoaderBeforListFriends(); break;
            case 4: panelLoadingScene[1].GetComponent<ScriptLoadingInGame>().ActivateLoaderBeforDefiList(); break;
            default:   break;
        }
        if (!isDesactive)
        {
            isDesactive = true;
            if (desactiveButtons != null)
            {
                desactiveButtons();
            }
        }
    }

    public void DesactivePanelLoadingScene()
    {
        if (isDesactive)
        {
            isDesactive = false;
            if (desactiveButtons != null)
            {
                ReactiveButtons();
            }
        }
        idRetourScreen = tempidRetourScreen;
        for (int i = 0; i < panelLoadingScene.Length; i++)
        {
            panelLoadingScene[i].SetActive(false);
        }
    }
    /// <summary>
    /// Back from the solo results leads to game modes. Apart from that id and the flag arguments,
    /// this matches ActivatePanelResultChallenge.
    /// </summary>
    public void ActivatePanelResultSolo(List<AnswerPlayer> listAnswerQuiz, int score, int scoreCat, int scoreTotal, int gold, int idCat)
    {
        idRetourScreen = 3;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        DesactivePanelQuestions();
        for (int i = 0; i < panelResultScreen.Length; i++)
        {
            panelResultScreen[i].SetActive(true);
            // The fill call sits inside the loop, so it runs once per array element, and each time
            // it targets element 1.
            if (panelResultScreen[1].GetComponent<RemplirPanelResult>() != null)
            {
                panelResultScreen[1].GetComponent<RemplirPanelResult>().RemplirPanelScore(listAnswerQuiz, score, scoreCat, scoreTotal, gold, idCat, false, true);
                
            }
        }
        
    }

    /// <summary>
    /// Back id 5 returns to the challenge list through ChallengeController. isUserChallenger
    /// defaults to true and challenge defaults to null.
    /// </summary>
    public void ActivatePanelResultChallenge(List<AnswerPlayer> listAnswerQuiz, int score, int scoreCat, int scoreTotal, int gold, int idCat, bool isUserChallenger = true, Challenge challenge= null)
    {
        idRetourScreen = 5;
        panelBG.SetActive(true);
        panePopuplBG.SetActive(false);
        DesactivePanelQuestions();
        for (int i = 0; i < panelResultScreen.Length; i++)
        {
            panelResultScreen[i].SetActive(true);
            if (panelResultScreen[1].GetComponent<RemplirPanelResult>() != null)
            {
                panelResultScreen[1].GetComponent<RemplirPanelResult>().RemplirPanelScore(listAnswerQuiz, score, scoreCat, scoreTotal, gold, idCat, true, isUserChallenger,challenge);

            }
        }

    }

    public void DesactivePanelResult()
    {
        for (int i = 0; i < panelResultScreen.Length; i++)
        {
            panelResultScreen[i].SetActive(false);
        }
    }

    /// <summary>
    /// Back id 10 makes RetourButton close this popup.
    /// </summary>
    public void ActivatePanelSound()
    {
        tempidRetourScreen = idRetourScreen;
        idRetourScreen = 10;
        if (!isDesactive)
        {
            isDesactive = true;
            if (desactiveButtons != null)
            {
                desactiveButtons();

            }
        }
        panelBG.SetActive(true);
        panePopuplBG.SetActive(true);
        PopupSound.SetActive(true);
    }
    public void DesactivatePanelSound()
    {
        if (isDesactive)
        {
            isDesactive = false;
            if (desactiveButtons != null)
            {
                ReactiveButtons();
            }
        }
        idRetourScreen = tempidRetourScreen;
        panePopuplBG.SetActive(false);
        PopupSound.SetActive(false);
    }

    /// <summary>
    /// Permission and error purchase popups share Back id 11 and the same popup object;
    /// DesactivatePopupBuy closes both.
    /// </summary>
    public void ActivatePopupPermissionBuy (int idItem, int idPack, string namePack)
    {
        tempidRetourScreen = idRetourScreen;
        idRetourScreen = 11;
        if (!isDesactive)
        {
            isDesactive = true;
            if (desactiveButtons != null)
            {
                desactiveButtons();

            }
        }
        panelBG.SetActive(true);
        panePopuplBG.SetActive(true);
        PopupBuyController.SetActive(true);
        PopupBuyController.GetComponent<RemplirPopupBuyController>().RemplirPopupPermissionToBuy(idItem, idPack, namePack);
    }

    public void ActivatePopupErreurBuy(string namePack, bool buyPiece =false, bool success = false)
    {
        // When buyPiece is true the saved id is not overwritten. For example, from the shop (4)
        // the permission popup saves 4 and sets 11; an error with buyPiece true keeps 4 saved, so
        // closing returns to the shop rather than to 11.
        if (!buyPiece)
        {
            tempidRetourScreen = idRetourScreen;
        }
        idRetourScreen = 11;
        if (!isDesactive)
        {
            isDesactive = true;
            if (desactiveButtons != null)
            {
                desactiveButtons();

            }
        }
        panelBG.SetActive(true);
        panePopuplBG.SetActive(true);
        PopupBuyController.SetActive(true);
        // The same popup shows either the success message or the error, depending on success.
        if (success)
        {
            PopupBuyController.GetComponent<RemplirPopupBuyController>().RemplirPopupSuccessTransaction(namePack);
        }
        else
        {
            PopupBuyController.GetComponent<RemplirPopupBuyController>().RemplirPopupErreurBuy(buyPiece, namePack);
        }
    }

    public void DesactivatePopupBuy()
    {
        if (isDesactive)
        {
            isDesactive = false;
            if (desactiveButtons != null)
            {
                ReactiveButtons();
            }
        }
        idRetourScreen = tempidRetourScreen;
        panePopuplBG.SetActive(false);
        PopupBuyController.SetActive(false);
    }

    public void RetourButton()
    {
        // Ids 0 and any unlisted value do nothing. Ids 6 to 11 close the open popup, which
        // restores the saved id, so a second Back press moves on to the screen underneath.
        switch (idRetourScreen)
        {
            case 1: ActivateMenuScene(); break;
            case 2: ActivatePanelOptions(); break;
            case 3: ActivatePanelModeJeu(); break;
            case 4: ActivatepanelBoutique(); break;
            // This case leaves panel switching to ChallengeController rather than calling a method
            // of this class.
            case 5: challengeScript.AfficheChallenges(); break;
            case 6: DesactivePopupAcceptDefi(); break;
            case 7: DesactivePopupLancerDefi(); break;
            case 8: DesactivePopupErreurDefi(); break;
            case 9: DesactivePopupResultDefi(); break;
            case 10: DesactivatePanelSound(); break;
            case 11: DesactivatePopupBuy(); break;
            case 12: ActivatePanelListCat(); break;
            default: break;
        }
    }

}
