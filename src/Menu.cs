/*
 * Drives the main menu screen. Start restores saved settings and the player name from PlayerPrefs
 * and may schedule a promo popup. OnEnable and OnDisable add and remove the currency, Google Play
 * Games and Facebook event handlers that keep the gold, diamond and login labels current. The
 * public click handlers are wired to UI buttons: most play a button sound and open a page through
 * UIManager, or save the typed name and load the next scene through SceneLoader. The PlayerPrefs
 * keys playerName and showHelpGame, and the first-login key, act as persistent flags that decide
 * which branch a handler takes.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using Facebook.MiniJSON;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.Analytics;

public class Menu : MonoBehaviour
{
    public Text GoldCoins, Diamonds;

    /// <summary>
    /// Plays the click sound for most handlers below.
    /// </summary>
    public smallSounds smallSound;
    public Text GSignText;
    public Text fbLoginText;
    public Text lgrewtxt;
    public Transform goldbtn;
    public Transform diamondbtn;
    public SharkSelection ss;
    public GameObject MultiplayerUi;
    public Text mul_disptext;
    public GameObject PromoCodePopup;
    public GameObject PromoCodeBtn;
    public Text PromoTextEnter;
    public Text internetstatus;
    /// <summary>
    /// UserName is read on the multiplayer paths, UserNameGuest by the guest OK button, and
    /// UserNameSaved shows the saved name.
    /// </summary>
    public Text UserName, UserNameSaved, UserNameGuest;
    public GameObject enternameYourName;
    public Text playerNametext;

    public static int selectedThemeNumber = 1;

    public GameObject Subscription_Page;

    /// <summary>
    /// Set in Awake so other scripts can reach the menu; if several menus awake, the last one
    /// assigned wins.
    /// </summary>
    public static Menu Instance;

    /// <summary>
    /// Static, so a value set elsewhere survives until this menu enables. OnEnable shows RatePopUp
    /// only when this equals Gameplay and the server config agrees.
    /// </summary>
    public static RatePopUpPlacement ratePopUpPlacement = RatePopUpPlacement.None;

    public GameObject subscriptionBtn;

    /// <summary>
    /// The full menu button group, activated by ShowMenu_NeededBtns on enable and after the login
    /// or guest buttons.
    /// </summary>
    public GameObject MenuAllBtns;
    public GameObject MenuLoginBtns;
    private void Awake()
    {
        Instance = this;
    }

    public static bool shownUpdatePopup = false;

    /// <summary>
    /// Static counter that survives scene reloads. Start increments it, so every third menu start
    /// (counts 3, 6, 9, ...) schedules the promo popup.
    /// </summary>
    public static int menuIAP_popupCount = 0;

    private void Start()
    {
        menuIAP_popupCount++;

        // Restores the saved master volume before any menu sound plays.
        AudioListener.volume = PlayerPrefs.GetFloat("gameVolume");

        // Resets the selected shark to index 0 of the selection list on each menu start.
        SharkSelection.SelectedShark = ss.GetShark(0);
        // Blood mode is stored as the string "true"; any other stored value turns it off.
        if (PlayerPrefs.GetString("bloodMode") == "true")
        {
            GameManagers.Blood_Mode = true;
        }
        else
        {
            GameManagers.Blood_Mode = false;
        }



        // The stored literal "false" marks that no name has been saved yet. Otherwise the saved
        // name fills both labels, and the UITextObserver on UserNameSaved is disabled before its
        // text is set.
        if (PlayerPrefs.GetString("playerName") == "false")
        {
            UserNameSaved.text = "Enter your name..";
            playerNametext.text = "Player";
        }
        else
        {
            UserNameSaved.transform.GetComponent<UITextObserver>().enabled = false;
            UserNameSaved.text = PlayerPrefs.GetString("playerName");
            playerNametext.text = PlayerPrefs.GetString("playerName");
        }

        // Without internet, offline subscription benefits are granted through the bridge manager.
        if (!PluginManager.Instance.isInternetAvailable)
        {
            BridgeManager_Caltavo.Instance.Give_OfflineSubscriptionBenifit();
        }

        if (menuIAP_popupCount % 3 == 0)
        {
            // Delayed by 1.5 s through Invoke so the menu is on screen first. showIAPpromoPopup
            // does nothing if the ads handler is absent.
            Invoke("showIAPpromoPopup", 1.5f);
        }

        if (AnalyticsHandler_CaltaVo.Instance)
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage(AnalyticsHandler_CaltaVo.Page.Menu_Page);
        }
        // Creates the weapon flag with "false" only when it is absent, so a value saved earlier is
        // never overwritten.
        if (!PlayerPrefs.HasKey("SwardWeaponReadyToUse"))
        {
            PlayerPrefs.SetString("SwardWeaponReadyToUse", "false");
        }
        if (AnalyticsHandler_CaltaVo.Instance)
        {
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Reached Menu Page");
        }

        DailyBonus.CheckToShowPopup();
    }

    /// <summary>
    /// The Twitter, Facebook and Guest buttons do not sign in here. Each only stores MenuPageBtns
    /// as "true" and shows the full menu button group.
    /// </summary>
    public void TwitterBtnClick()
    {
        print("11111111");
        PlayerPrefs.SetString("MenuPageBtns", "true");
        ShowMenu_NeededBtns();

    }
    public void FacebookBtnClick()
    {
        print("11111111");
        PlayerPrefs.SetString("MenuPageBtns", "true");
        ShowMenu_NeededBtns();

    }
    public void GuestBtnClick()
    {
        print("11111111");
        PlayerPrefs.SetString("MenuPageBtns", "true");
        ShowMenu_NeededBtns();

    }
    /// <summary>
    /// Opens the privacy policy page in the external browser.
    /// </summary>
    public void PrivacyBtnClick()
    {
        print("11111111");
        Application.OpenURL("https://studio.example/privacypolicy.html");

    }
    public void AgreementBtnClick()
    {
        print("11111111");
    }
    /// <summary>
    /// Each call grants 1000 gold and 10 diamonds, then shows the bonus page.
    /// </summary>
    public void ShowSuperFanPage()
    {
        GameDataHandler.Instance.AddGold(1000);
        GameDataHandler.Instance.AddDiamonds(10);
        UIManager.instance.ShowPage(PageType.tempBonus,ShowType.Alone);
    }

    /// <summary>
    /// Shows the subscription page and fills the three price labels. If the subscription flag in
    /// game data is already set, the menu's subscription button is hidden instead.
    /// </summary>
    public void ShowSubsriptionPopUp()
    {
        if (GameDataHandler.Instance.GameData.GameOpenedCount % 1 == 0)
        {
            

            if (!GameDataHandler.Instance.GameData.IsSubscription50Purchased)
            {
                UIManager.instance.ShowPage(PageType.subscription, ShowType.Alone);
                // Product indices 25, 24 and 23 map onto SubscriptionPrices entries 0, 1 and 2, so
                // that list needs at least three entries.
                PluginManager.Instance.SetProductText(25, SubscriptionPrices[0], PluginManager.InAppPriceType.Subscription);
                PluginManager.Instance.SetProductText(24, SubscriptionPrices[1], PluginManager.InAppPriceType.Subscription);
                PluginManager.Instance.SetProductText(23, SubscriptionPrices[2], PluginManager.InAppPriceType.Subscription);
            }
            else
            {
                subscriptionBtn.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Opens the subscription page without the price-label setup done in ShowSubsriptionPopUp.
    /// </summary>
    public void DiamondMembershipBtn()
    {
        UIManager.instance.ShowPage(PageType.subscription, ShowType.Alone);
    }

    private void showIAPpromoPopup()
    {
        if (UnityAdsHandler_CaltaVo.Instance)
        {
            UnityAdsHandler_CaltaVo.Instance.ShowPromo(PromoPlacement.Menu);
        }
    }

    /// <summary>
    /// Price labels for the subscription page, filled in ShowSubsriptionPopUp.
    /// </summary>
    public List<Text> SubscriptionPrices;



    /// <summary>
    /// The three plan handlers share the three lists on SubscriptionDetailsObject, so each clears
    /// them before refilling; otherwise entries from a previously opened plan would remain.
    /// BenfitTextArrangement holds slot indices, BenfitTextDisables the slots to hide and
    /// BenifitTexts the localized lines. Weekly uses slots 0 and 1 and hides slots 2 and 3.
    /// </summary>
    public void OnWeeklySubScriptionClick()
    {
        SubscriptionDetailsObject.BenfitTextArrangement.Clear();
        SubscriptionDetailsObject.BenfitTextArrangement.Add(0);
        SubscriptionDetailsObject.BenfitTextArrangement.Add(1);

        SubscriptionDetailsObject.BenfitTextDisables.Clear();
        SubscriptionDetailsObject.BenfitTextDisables.Add(2);
        SubscriptionDetailsObject.BenfitTextDisables.Add(3);
        SubscriptionDetailsObject.BenifitTexts.Clear();
        SubscriptionDetailsObject.BenifitTexts.Add(LanguageHandler.GetCurrentLanguageText("350 Gold Per Week"));
        SubscriptionDetailsObject.BenifitTexts.Add(LanguageHandler.GetCurrentLanguageText("14 Diamonds Per Week"));
        SubscriptionDetailsObject.ShowPopUp(1);
    }
    /// <summary>
    /// Monthly uses slots 0 to 2, hides slot 3 and adds the remove-ads line as its third text.
    /// </summary>
    public void OnMonthlySubScriptionClick()
    {
        SubscriptionDetailsObject.BenfitTextArrangement.Clear();
        SubscriptionDetailsObject.BenfitTextArrangement.Add(0);
        SubscriptionDetailsObject.BenfitTextArrangement.Add(1);
        SubscriptionDetailsObject.BenfitTextArrangement.Add(2);

        SubscriptionDetailsObject.BenfitTextDisables.Clear();
        SubscriptionDetailsObject.BenfitTextDisables.Add(3);
        SubscriptionDetailsObject.BenifitTexts.Clear();
        SubscriptionDetailsObject.BenifitTexts.Add(LanguageHandler.GetCurrentLanguageText("1500 Gold Per Month"));
        SubscriptionDetailsObject.BenifitTexts.Add(LanguageHandler.GetCurrentLanguageText("60 Diamond Per Month"));
        SubscriptionDetailsObject.BenifitTexts.Add(LanguageHandler.GetCurrentLanguageText("Remove Ads"));
        SubscriptionDetailsObject.ShowPopUp(2);
    }
    /// <summary>
    /// Yearly lists slot 3 first, then 0, 1 and 2, and supplies four texts. The disable list is
    /// cleared and left empty, so no slot is hidden.
    /// </summary>
    public void OnYearlySubScriptionClick()
    {
        SubscriptionDetailsObject.BenfitTextArrangement.Clear();
        SubscriptionDetailsObject.BenfitTextArrangement.Add(3);
        SubscriptionDetailsObject.BenfitTextArrangement.Add(0);
        SubscriptionDetailsObject.BenfitTextArrangement.Add(1);
        SubscriptionDetailsObject.BenfitTextArrangement.Add(2);

        SubscriptionDetailsObject.BenfitTextDisables.Clear();
        SubscriptionDetailsObject.BenifitTexts.Clear();
        SubscriptionDetailsObject.BenifitTexts.Add(LanguageHandler.GetCurrentLanguageText("Unlock Zombie Shark"));
        SubscriptionDetailsObject.BenifitTexts.Add(LanguageHandler.GetCurrentLanguageText("18000 Gold Per Year"));
        SubscriptionDetailsObject.BenifitTexts.Add(LanguageHandler.GetCurrentLanguageText("720 Diamonds Per Year"));
        SubscriptionDetailsObject.BenifitTexts.Add(LanguageHandler.GetCurrentLanguageText("Remove Ads"));
        SubscriptionDetailsObject.ShowPopUp(3);
    }



    /// <summary>
    /// Shows the promo page, then animates the popup growing from half scale to its current scale
    /// over 0.5 s with an overshooting ease.
    /// </summary>
    public void openPromoCodePopup()
    {
        UIManager.instance.ShowPage(PageType.promoCodePopup,ShowType.Alone);
        iTween.ScaleFrom(PromoCodePopup.gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack));
    }

    /// <summary>
    /// Only deactivates the popup object; unlike openPromoCodePopup, no UIManager call is made
    /// here.
    /// </summary>
    public void ClosePromoCodePopup()
    {
        PromoCodePopup.gameObject.SetActive(false);
    }

    public SubscriptionDetails SubscriptionDetailsObject;
   
    public GameObject RatePopUp;


    public GameObject bgFishes;

    /// <summary>
    /// Name field of the settings name popup, read by onSettingsEnterNameClick.
    /// </summary>
    public Text playerNameSettingsTxt;
    public Text promoMsgTxt;

    /// <summary>
    /// Looks for the typed code in the server's promo list, lowercasing both sides so case is
    /// ignored; for example, "Summer" matches a stored "SUMMER". It hands the first match's code,
    /// data and expiry to the bridge manager and stops. With no match, or no server data loaded,
    /// nothing happens.
    /// </summary>
    public void PromoCodeBtnClick()
    {
        if (ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null)
        {
            for (int i = 0; i < ServerDataHandler.Instance.BaseData.GamePromo.Count; i++)
            {
                if (PromoTextEnter.text.ToLower().Equals(ServerDataHandler.Instance.BaseData.GamePromo[i].Promocode.ToLower()))
                {
                    BridgeManager_Caltavo.Instance.OnPromoCallBack(ServerDataHandler.Instance.BaseData.GamePromo[i].Promocode, ServerDataHandler.Instance.BaseData.GamePromo[i].Data, ServerDataHandler.Instance.BaseData.GamePromo[i].PromoCodeExpityDate);
                    break;
                }
            }
        }
    }

    public void HideCurrentNow()
    {
        UIManager.instance.HideCurrentPage();
    }
    /// <summary>
    /// False for 0.8 s after an Escape press, so one press is handled once and rapid repeats are
    /// ignored.
    /// </summary>
    bool escBtnEnable = true;

    /// <summary>
    /// Escape behaviour follows the server's exitPageAdType. In both back-button modes an open page
    /// is closed first, and an exit page appears only when no page is open. In the ad mode, the
    /// game exit page is used when an exit texture exists. Any other mode shows the exit page only
    /// when offline.
    /// </summary>
    void Update()
    {
        if (escBtnEnable)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                if (ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null && ServerDataHandler.Instance.BaseData.exitPageAdType.Equals(ExitType.BACK_BUTTON_WITH_OUT_AD))
                {
                    if (UIManager.instance.CurrentPage.Count > 0)
                    {
                        UIManager.instance.HideCurrentPage();
                    }
                    else
                    {
                        UIManager.instance.ShowPage(PageType.exitPage, ShowType.Alone);
                    }
                }
                else if (ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null && ServerDataHandler.Instance.BaseData.exitPageAdType.Equals(ExitType.BACK_BUTTON_WITH_AD))
                {
                    if (UIManager.instance.CurrentPage.Count > 0)
                    {
                        UIManager.instance.HideCurrentPage();
                    }
                    else if (PluginManager.Instance.gameExitTexture)
                    {
                        UIManager.instance.ShowPage(PageType.exitPageGame, ShowType.Alone);
                    }
                    else
                    {
                        UIManager.instance.ShowPage(PageType.exitPage, ShowType.Alone);
                    }
                }
                else
                {
                    if (!PluginManager.Instance.isInternetAvailable)
                    {
                        UIManager.instance.ShowPage(PageType.exitPage, ShowType.Alone);
                    }

                }
                // Blocks Escape until resetEscBtn runs 0.8 s later.
                escBtnEnable = false;
                Invoke("resetEscBtn", 0.8f);


            }
        }
    }
    void resetEscBtn()
    {
        escBtnEnable = true;
    }

    /// <summary>
    /// Same label and first-login reward logic as OnEnable, callable on demand without re-enabling
    /// the menu.
    /// </summary>
    public void UpdateDynTexts()
    {
        if (GooglePlayGamesHandler.Instance && GooglePlayGamesHandler.Instance.isSignIn)
        {
            GSignText.text = LanguageHandler.GetCurrentLanguageText("signout");
        }
        else
        {
            GSignText.text = LanguageHandler.GetCurrentLanguageText("signin");
        }

        if (FB.IsLoggedIn)
        {
            fbLoginText.text = LanguageHandler.GetCurrentLanguageText("logout");
            lgrewtxt.gameObject.SetActive(false);
            // The first-login key is a once-only flag shared by this method, OnEnable and
            // LoginEventHandler. Whichever sees a Facebook login first sets it and grants 100
            // gold; the others then skip the grant.
            if (!PlayerPrefs.HasKey("DHSharkFBFirstLogin"))
            {
                PlayerPrefs.SetString("DHSharkFBFirstLogin", "Loginsuccess");

                GameDataHandler.Instance.AddGold(100);
                if (PluginManager.Instance)
                {
                    PluginManager.Instance.GameRelatedToast("Gold Added Successfully");
                }
            }
        }
        else
        {
            fbLoginText.text = LanguageHandler.GetCurrentLanguageText("login");
            // When logged out, the login-reward label shows only while the first-login reward has
            // not been claimed.
            if (PlayerPrefs.HasKey("DHSharkFBFirstLogin"))
            {
                lgrewtxt.gameObject.SetActive(false);
            }
            else
            {
                lgrewtxt.gameObject.SetActive(true);
            }
        }
    }

    public void ShowMenu_NeededBtns()
    {
       MenuAllBtns.gameObject.SetActive(true);
    }


    /// <summary>
    /// Unity calls OnEnable before Start, so this runs ahead of Start's setup and again on each
    /// reactivation. It reads GameDataHandler.Instance directly, so that instance must already
    /// exist.
    /// </summary>
    void OnEnable()
    {
        ShowMenu_NeededBtns();
        // The rate popup shows only if all of these hold: the static placement is Gameplay, the
        // server's rate settings also name Gameplay and are enabled, and the player has not rated.
        if(ratePopUpPlacement == RatePopUpPlacement.Gameplay && ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null && ServerDataHandler.Instance.BaseData.RatePopUp.ratePopUpPlacement == RatePopUpPlacement.Gameplay && GameDataHandler.Instance && GameDataHandler.Instance.GameData != null && !GameDataHandler.Instance.GameData.isRated && ServerDataHandler.Instance.BaseData.RatePopUp.isEnabled)
        {
            RatePopUp.SetActive(true);
        }
        GoldCoins.text = GameDataHandler.Instance.GetGold() + "";
        Diamonds.text = GameDataHandler.Instance.GetDiamond() + "";
        // Each handler added here is removed in OnDisable. Without that pairing, every re-enable
        // would add another copy of the handler, and events would keep updating a disabled menu.
        GameDataHandler.Instance.coinsupdated += UpdateHandler;
        GooglePlayGamesHandler.PlayGamesSignInEvent += CheckSignIn;
        FacebookHandler_CaltaVo.LoginEvent += LoginEventHandler;
        if (GooglePlayGamesHandler.Instance && GooglePlayGamesHandler.Instance.isSignIn)
        {
            GSignText.text = LanguageHandler.GetCurrentLanguageText("signout");
        }
        else
        {
            GSignText.text = LanguageHandler.GetCurrentLanguageText("signin");
        }

        if (FB.IsLoggedIn)
        {
            fbLoginText.text = LanguageHandler.GetCurrentLanguageText("logout");
            lgrewtxt.gameObject.SetActive(false);
            if (!PlayerPrefs.HasKey("DHSharkFBFirstLogin"))
            {
                PlayerPrefs.SetString("DHSharkFBFirstLogin", "Loginsuccess");

                GameDataHandler.Instance.AddGold(100);
                if (PluginManager.Instance)
                {
                    PluginManager.Instance.GameRelatedToast("Gold Added Successfully");
                }
            }
        }
        else
        {
            fbLoginText.text = LanguageHandler.GetCurrentLanguageText("login");
            if (PlayerPrefs.HasKey("DHSharkFBFirstLogin"))
            {
                lgrewtxt.gameObject.SetActive(false);
            }
            else
            {
                lgrewtxt.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Facebook login callback. It sets the button text and runs the once-only 100-gold grant, then
    /// refreshes the currency labels through UpdateHandler so the grant is visible.
    /// </summary>
    void LoginEventHandler(bool isLoggedIn)
    {
        if (isLoggedIn)
        {
            fbLoginText.text = LanguageHandler.GetCurrentLanguageText("logout");
            if (!PlayerPrefs.HasKey("DHSharkFBFirstLogin"))
            {
                PlayerPrefs.SetString("DHSharkFBFirstLogin", "Loginsuccess");

                GameDataHandler.Instance.AddGold(100);
                if (PluginManager.Instance)
                {
                    PluginManager.Instance.GameRelatedToast("Gold Added Successfully");
                }
            }
            // On login the key is always set by this point, because it is set just above when
            // missing, so this branch hides the reward label.
            if (PlayerPrefs.HasKey("DHSharkFBFirstLogin"))
            {
                lgrewtxt.gameObject.SetActive(false);
            }
            else
            {
                lgrewtxt.gameObject.SetActive(true);
            }
        }
        else
        {
            fbLoginText.text = LanguageHandler.GetCurrentLanguageText("login");
            lgrewtxt.gameObject.SetActive(false);
        }
        UpdateHandler();
    }

    /// <summary>
    /// Google Play Games sign-in callback; it only swaps the label between the signout and signin
    /// texts.
    /// </summary>
    void CheckSignIn(bool signedIn)
    {
        if (signedIn)
        {
            GSignText.text = LanguageHandler.GetCurrentLanguageText("signout");
        }
        else
        {
            GSignText.text = LanguageHandler.GetCurrentLanguageText("signin");
        }
    }

    /// <summary>
    /// Removes the three handlers added in OnEnable.
    /// </summary>
    void OnDisable()
    {

        GameDataHandler.Instance.coinsupdated -= UpdateHandler;
        GooglePlayGamesHandler.PlayGamesSignInEvent -= CheckSignIn;
        FacebookHandler_CaltaVo.LoginEvent -= LoginEventHandler;
    }

    /// <summary>
    /// Rewrites both currency labels from the current game data; coinsupdated triggers it while the
    /// menu is enabled.
    /// </summary>
    void UpdateHandler()
    {
        GoldCoins.text = GameDataHandler.Instance.GetGold() + "";
        Diamonds.text = GameDataHandler.Instance.GetDiamond() + "";
    }


    public void openEnterNamePopup()
    {
        UIManager.instance.ShowPage(PageType.enterSettingsNamePopup, ShowType.Alone);
    }

    /// <summary>
    /// When offline, shows a connection message that SwitchInterStatusMessage hides 2 s later,
    /// instead of opening the page. When online, opens the name popup and fills the labels the same
    /// way as Start.
    /// </summary>
    public void OpenNamePopup()
    {

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            internetstatus.gameObject.SetActive(true);
            internetstatus.text = "Please Check Internet Connection";
            Invoke("SwitchInterStatusMessage", 2f);
        }
        else
        {
            UIManager.instance.ShowPage(PageType.EnterNamePopup,ShowType.Alone);
            smallSound.playButtonSound();
            if (PlayerPrefs.GetString("playerName") == "false")
            {
                UserNameSaved.text = "Enter your name..";
                playerNametext.text = "Player";
            }
            else
            {
                UserNameSaved.transform.GetComponent<UITextObserver>().enabled = false;
                UserNameSaved.text = PlayerPrefs.GetString("playerName");
                playerNametext.text = PlayerPrefs.GetString("playerName");
            }
            AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Multiplayer Button Clicked");
        }
    }



    /// <summary>
    /// Starts the network connection and loads the upgrade scene. multiplayerModeSaved is static,
    /// so the multiplayer choice outlives this menu.
    /// </summary>
    public void MultiplayerButtonClicked()
    {
        handSymbol.showHelpHand = true;
        internetstatus.text = "";
        multiplayerModeSaved = true;
        RPhotonController.singleton.Connect();
        smallSound.playButtonSound();
        SceneLoader.sceneloader.LoadNextScene("SharkUpgrade");
        GameManagers.IngameEntrancePlaying = false;
    }

    /// <summary>
    /// An empty name is rejected with a toast; a non-empty name is saved and shown, and the popup
    /// closes.
    /// </summary>
    public void onSettingsEnterNameClick()
    {
        if (playerNameSettingsTxt.text.Length > 0)
        {
            PlayerPrefs.SetString("playerName", playerNameSettingsTxt.text);
            playerNametext.text = PlayerPrefs.GetString("playerName");
            smallSound.playButtonSound();
            UIManager.instance.HideCurrentPage();
        }
        else if (PluginManager.Instance)
        {
            PluginManager.Instance.GameRelatedToast("Please Enter Your Name");
        }
    }

    /// <summary>
    /// Requests purchase of product index 14 as a normal-subscription price type.
    /// </summary>
    public void UnlockAllSharks_Btn()
    {
        PluginManager.Instance.PurchaseProduct(14, PluginManager.InAppPriceType.Normal_Subscription);
        AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Unlock all Sharks Button Clicked_Shark Menu Page");
    }

    void SwitchInterStatusMessage()
    {
        internetstatus.gameObject.SetActive(false);
    }

    /// <summary>
    /// Multiplayer entry with three cases, each needing a connection. On the very first play (no
    /// showHelpGame key), a typed name is required, the help-game flag is set and the beach scene
    /// loads. Later, if no name is saved yet, a typed name is required before the upgrade scene
    /// loads. If a name is saved, a typed name replaces it and an empty field keeps the saved one.
    /// </summary>
    public void OnMultiplayerClick()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            internetstatus.gameObject.SetActive(true);
            internetstatus.text = "Please Check Internet Connection";
            Invoke("SwitchInterStatusMessage", 2f);
        }
        else
        {
            if (!PlayerPrefs.HasKey("showHelpGame"))
            {
                if (UserName.text.Length > 0)
                {
                    PlayerPrefs.SetString("playerName", UserName.text);
                    internetstatus.text = "";
                    multiplayerModeSaved = true;
                    smallSound.playButtonSound();
                    Player.iAmInHelpGame = true;
                    RPhotonController.singleton.Connect();
                    // Recording the tutorial as shown sends the next click to the later branches.
                    PlayerPrefs.SetString("showHelpGame", "true");
                    SceneLoader.sceneloader.LoadNextScene("InGame_BrazilBeach");
                }
                else
                {
                    if (PluginManager.Instance)
                    {
                        PluginManager.Instance.GameRelatedToast("Please Enter Your Name");
                    }
                }
            }
            else
            {
                if (PlayerPrefs.GetString("playerName") == "false")
                {
                    if (UserName.text.Length > 0)
                    {
                        PlayerPrefs.SetString("playerName", UserName.text);
                        internetstatus.text = "";
                        multiplayerModeSaved = true;
                        smallSound.playButtonSound();
                        RPhotonController.singleton.Connect();
                        SceneLoader.sceneloader.LoadNextScene("SharkUpgrade");
                    }
                    else
                    {
                        if (PluginManager.Instance)
                        {
                            PluginManager.Instance.GameRelatedToast("Please Enter Your Name");
                        }
                    }
                }
                else
                {
                    if (UserName.text.Length > 0)
                    {
                        PlayerPrefs.SetString("playerName", UserName.text);
                        internetstatus.text = "";
                        multiplayerModeSaved = true;
                        smallSound.playButtonSound();
                        RPhotonController.singleton.Connect();
                        SceneLoader.sceneloader.LoadNextScene("SharkUpgrade");
                    }
                    else
                    {
                        internetstatus.text = "";
                        multiplayerModeSaved = true;
                        smallSound.playButtonSound();
                        RPhotonController.singleton.Connect();
                        SceneLoader.sceneloader.LoadNextScene("SharkUpgrade");
                    }
                }

                // Runs on the non-tutorial paths after any inner branch, including the branch
                // where the name was missing and no scene loaded.
                GameManagers.IngameEntrancePlaying = false;
            }

        }
    }

    /// <summary>
    /// Guest confirmation: requires a name, then closes the page, saves the name and shows the full
    /// menu buttons, like the login buttons above.
    /// </summary>
    public void OnGuestOKClick()
    {
        if (UserNameGuest.text.Length > 0)
        {
            UIManager.instance.HideCurrentPage();
            PlayerPrefs.SetString("playerName", UserNameGuest.text);
            smallSound.playButtonSound();
            PlayerPrefs.SetString("MenuPageBtns", "true");
            ShowMenu_NeededBtns();
        }
        else
        {
            if (PluginManager.Instance)
            {
                PluginManager.Instance.GameRelatedToast("Please Enter Your Name");
            }
        }
    }

    /// <summary>
    /// Single-player start. On first play it starts the analytics tutorial, flags the help game and
    /// loads the beach scene, then records showHelpGame so later plays load the upgrade scene
    /// instead.
    /// </summary>
    public void OnPlayClick()
    {
        multiplayerModeSaved = false;
        smallSound.playButtonSound();
        

        if (!PlayerPrefs.HasKey("showHelpGame"))
        {
            if (!PlayerPrefs.HasKey("showHelpGame"))
            {
                UnityEngine.Analytics.TutorialManager.Start("Tutorial1",true);
                Player.iAmInHelpGame = true;
                SceneLoader.sceneloader.LoadNextScene("InGame_BrazilBeach");

                PlayerPrefs.SetString("showHelpGame", "true");
            }
        }
        else
        {
            Player.iAmInHelpGame = false;
            SceneLoader.sceneloader.LoadNextScene("SharkUpgrade");
        }

        // Theme keys get defaults of 0 unlocked and theme 1 selected, only if they are absent.
        if (!PlayerPrefs.HasKey("TotalThemesUnlocked"))
        {
            PlayerPrefs.SetInt("TotalThemesUnlocked", 0);
        }
        if (!PlayerPrefs.HasKey("SelectedTheme"))
        {
            PlayerPrefs.SetInt("SelectedTheme", 1);
        }



        // Hides the background fish objects.
        bgFishes.gameObject.SetActive(false);

        AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Single player Button Clicked");
    }

    public void OnRateClick()
    {
        UIManager.instance.ShowPage(PageType.Rate, ShowType.Alone);
        smallSound.playButtonSound();
    }

    public void OnSettingsClick()
    {
        UIManager.instance.ShowPage(PageType.Settings, ShowType.Alone);
        smallSound.playButtonSound();
    }

    public void OnStoreClick()
    {
        UIManager.instance.ShowPage(PageType.Store, ShowType.Alone);
        smallSound.playButtonSound();
    }

    /// <summary>
    /// When the Facebook SDK is initialized, the button toggles between login and logout based on
    /// the handler's sign-in state. Otherwise it only initializes the SDK, so a second tap is
    /// needed to log in.
    /// </summary>
    public void OnFConnectClick()
    {
        if (FB.IsInitialized)
        {
            if (FacebookHandler_CaltaVo.Instance && !FacebookHandler_CaltaVo.Instance.isSignIn)
            {
                FacebookHandler_CaltaVo.Instance.Login(FacebookHandler_CaltaVo.SignIn.NONE, null);
            }
            else if (FacebookHandler_CaltaVo.Instance && FacebookHandler_CaltaVo.Instance.isSignIn)
            {
                FacebookHandler_CaltaVo.Instance.LogOut();
            }
        }
        else
        {
            Debug.Log("called");
            FB.Init(delegate
            {
                Debug.Log("success");
            }
            );
        }
        smallSound.playButtonSound();
    }

    public void OnLanguageClick()
    {
        UIManager.instance.ShowPage(PageType.LanguageSelection,ShowType.Alone);
        smallSound.playButtonSound();
    }


    /// <summary>
    /// Counts taps. On the 50th tap it resets to 0 and grants 900000 gold and 900000 diamonds, so
    /// the next grant needs another 50 taps.
    /// </summary>
    private int CheatNumber = 0;
    public void OnCheatCodeClick()
    {
        CheatNumber++;
        if (CheatNumber == 50)
        {
            CheatNumber = 0;
            GameDataHandler.Instance.AddGold(900000);
            GameDataHandler.Instance.AddDiamonds(900000);
            if (PluginManager.Instance)
            {
                PluginManager.Instance.GameRelatedToast("Cheat Code Applied Successfully");
            }
        }
    }

    /// <summary>
    /// Static, so the value outlives this menu; the multiplayer paths set it true and OnPlayClick
    /// sets it false.
    /// </summary>
    public static bool multiplayerModeSaved = false;
    public void OnMoreGamesClick()
    {
        if (PluginManager.Instance)
        {
            PluginManager.Instance.MoreGames();
        }
        smallSound.playButtonSound();
    }

    /// <summary>
    /// Sets the static tab name before opening the shop; the diamond handler below uses "diamond".
    /// </summary>
    public void OnGoldClick()
    {
        Shop.opentab = "gold";
        UIManager.instance.ShowPage(PageType.Shop, ShowType.Alone);
        smallSound.playButtonSound();
    }

    public void OnDiamondsClick()
    {
        Shop.opentab = "diamond";
        UIManager.instance.ShowPage(PageType.Shop, ShowType.Alone);
        smallSound.playButtonSound();
    }

    /// <summary>
    /// Closes the shop page, then reopens the Menu page.
    /// </summary>
    public void OncloseShopCLick()
    {
        smallSound.playButtonSound();
        UIManager.instance.HideCurrentPage();
        UIManager.instance.ShowPage(PageType.Menu,ShowType.Alone);
    }

    public void OncloseNamePopup()
    {
        smallSound.playButtonSound();
        UIManager.instance.HideCurrentPage();
   }

    /// <summary>
    /// Both Google Play Games buttons call SignIn, passing LEADERBOARD or ACHEIVMENTS as the
    /// sign-in type. Nothing happens if the handler is absent.
    /// </summary>
    public void OnLBClick()
    {
        smallSound.playButtonSound();
        if (GooglePlayGamesHandler.Instance)
        {
            GooglePlayGamesHandler.Instance.SignIn(GooglePlayGamesHandler.SignInType.LEADERBOARD);
        }
    }

    public void OnAchClick()
    {
        smallSound.playButtonSound();
        if (GooglePlayGamesHandler.Instance)
        {
            GooglePlayGamesHandler.Instance.SignIn(GooglePlayGamesHandler.SignInType.ACHEIVMENTS);
        }
    }

    public void OnGPlusClick()
    {
        if (PluginManager.Instance)
        {
            PluginManager.Instance.GoogleSignIn();
        }
        smallSound.playButtonSound();
    }

    /// <summary>
    /// Only plays the button sound.
    /// </summary>
    public void OnDailyChallengeClick()
    {
        smallSound.playButtonSound();
    }
}
