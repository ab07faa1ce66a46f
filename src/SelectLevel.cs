/*
 * Drives the world selection screen, keeping the theme unlock flags, the chosen theme and the lock
 * and highlight visuals in step with PlayerPrefs and the game data. OnEnable subscribes IconClick
 * to icon selection events and calls CheckThemeLocks, which grants time- or mission-based unlocks
 * and then redraws every theme visual from the stored flags. The buy and unlock methods write the
 * same flags and call CheckThemeLocks again to redraw. Theme numbers are 1-based in the
 * SelectedTheme key and in icon events, while the particle, beach image and status arrays are
 * 0-based, so the code subtracts one when indexing. Diamond and gold labels are refreshed through
 * UpdateCoins after spends and page closes, and OnPlayClick loads the scene for the stored theme.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
public class SelectLevel : MonoBehaviour
{
    /// <summary>
    /// Static handle to the live instance, set in Awake, so other scripts can reach this screen
    /// without a scene lookup.
    /// </summary>
    public static SelectLevel mee;
    public GameObject LoadingPage;
    public smallSounds smallSound;
    public Text LoadingText;
    public GameObject BeachImages;
    public Transform PlaynLocks;
    /// <summary>
    /// One highlight object per theme, indexed by theme number minus one; CheckThemeLocks walks its
    /// whole length when picking the selected theme, so BeachImages needs at least as many
    /// children.
    /// </summary>
    public GameObject[] selectedTheme_Particle;

    /// <summary>
    /// Unlock and lock icons per theme, indexed by theme number minus one; CheckThemeLocks reads
    /// indices 0 to 4 directly, so both arrays need at least five entries and the lock array at
    /// least as many as the unlock array.
    /// </summary>
    public GameObject[] ThemeStatus_ImgUnlock;
    public GameObject[] ThemeStatus_ImgLock;
    public Sprite themeLock_Img;
    public Sprite themeUnLock_Img;
    public GameObject Buy_Antartica_Popup;
    public GameObject Buy_Bandra_Popup;

    public Image progressbar_2;
    public Image progressbar_3;

    private int currentbeach = 1;

    [Header("---------------------------------")]
    public Text FinalGoldTxt;
    public Text FinalDiamTxt;
    public GameObject blastParticle;
    public GameObject Antartica_Congrats;
    public GameObject Bandra_Congrats;

    /// <summary>
    /// Diamond prices; Antartica_BuyBtn charges element 0 and Bandra_BuyBtn element 1, so with the
    /// defaults a balance of 250 buys the first but sends the second to the shop.
    /// </summary>
    public int[] themePurchaseCost = { 200, 300, 400, 400 };
    public Text completedMissionsTxt1;
    public Text completedMissionsTxt2;

    public GameObject UnlockText_Obj;
    public GameObject AntarticaBuyBtn;
    /// <summary>
    /// Debounce flag for the Escape key, cleared after a press and set again by resetEscBtn 0.8
    /// seconds later so a held or repeated key triggers only one navigation.
    /// </summary>
    private bool escBtnEnable = true;
    private void Awake()
    {
        // Registered before anything else so the static handle is valid for scripts that run later
        // in the same frame.
        SelectLevel.mee = this;
        AudioListener.volume = PlayerPrefs.GetFloat("gameVolume");

        // All theme highlights start hidden; CheckThemeLocks turns the right one back on once the
        // object is enabled.
        foreach (GameObject o in selectedTheme_Particle)
        {
            o.gameObject.SetActive(false);
        }
        UpdateCoins();


        GameManagers.antSharkActivated = false;
        AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Reached Select Shark Page");
    }

    #region Navigation Click Events

    public void selectSharkPage()
    {
        SceneLoader.sceneloader.LoadNextScene("SharkUpgrade");
        smallSound.playButtonSound();
    }

    #endregion
    /// <summary>
    /// Either label may be left unassigned in the inspector; each is written only if present, using
    /// the current totals from GameDataHandler.
    /// </summary>
    public void UpdateCoins()
    {
        if (FinalGoldTxt)
        {
            FinalGoldTxt.text = GameDataHandler.Instance.GetGold().ToString();
        }
        if (FinalDiamTxt)
        {
            FinalDiamTxt.text = GameDataHandler.Instance.GetDiamond().ToString();
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Ignores input while the 0.8 second debounce window is open.
        if (!escBtnEnable) return;
        if ( Input.GetKeyUp (KeyCode.Escape) ) {
            if ( ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null ) {
                // Escape acts only when the server config's exit type is one of the two
                // back-button modes; with any other type or with no server data the key does
                // nothing here.
                if ( ServerDataHandler.Instance.BaseData.exitPageAdType.Equals ( ExitType.BACK_BUTTON_WITH_AD ) || ServerDataHandler.Instance.BaseData.exitPageAdType.Equals ( ExitType.BACK_BUTTON_WITH_OUT_AD ) ) {
                    // If any UI page is stacked, Escape closes the top one and refreshes the coin
                    // labels, since a closed shop may have changed them; with no page open it
                    // leaves for the SharkUpgrade scene.
                    if ( UIManager.instance.CurrentPage.Count > 0 ) {
                        UIManager.instance.HideCurrentPage();
                        UpdateCoins();
                    } else {
                          selectSharkPage();
                    }
                    escBtnEnable = false;
                    Invoke ( "resetEscBtn", 0.8f );
                }
            }
        }
    }
    /// <summary>
    /// Closes the shop and returns to the menu page, refreshing coins first so bought currency
    /// shows at once.
    /// </summary>
    public void OncloseShopCLick()
    {
        UpdateCoins();
        smallSound.playButtonSound();
        UIManager.instance.HideCurrentPage();
        UIManager.instance.ShowPage(PageType.Menu, ShowType.Alone);
    }

    private void resetEscBtn()
    {
        escBtnEnable = true;
    }
    #region UI Events

    void OnEnable()
    {
        // Paired with the removal in OnDisable so a disabled screen never reacts to icon
        // selection.
        OnMouseSelect.MSE += IconClick;
        LoadingPage.SetActive(false);
        // Runs every time the screen is enabled, so unlocks earned elsewhere (days passed,
        // missions finished) take effect when the player returns.
        CheckThemeLocks();

    }
    void CheckThemeLocks()
    {
        // Mission progress is shown against 40 and 80, the counts the mission checks below use to
        // grant the second and third themes.
        completedMissionsTxt1.text = GameDataHandler.Instance.GameData.missionscompleted.ToString() + "/40";
        completedMissionsTxt2.text = GameDataHandler.Instance.GameData.missionscompleted.ToString() + "/80";
        // Cleared at the start so the blast only shows when a branch below, or a caller after this
        // method returns, turns it on again.
        blastParticle.gameObject.SetActive(false);

        //Setting up UI state for Antartica button
        if (PlayerPrefs.GetString("Theme2_Unlocked") == "false")
        {
            AntarticaBuyBtn.gameObject.SetActive(true);
            // An empty stored date means no countdown has started yet, so the first visit with the
            // theme locked starts one.
            if (GameDataHandler.Instance.GameData.DayToUnlockSet.Equals(string.Empty))
            {
                // The unlock moment is set to midnight five days ahead, dropping the time of day.
                DateTime unlockDate = PluginManager.Instance.CurrentDateTime.AddDays(5);
                unlockDate = new DateTime(unlockDate.Year, unlockDate.Month, unlockDate.Day, 0, 0, 0);
                // The date is stored as JSON through GameData.JsonDateTime, and the span below reads it
                // back the same way. Both lines must keep the same format.
                GameDataHandler.Instance.GameData.DayToUnlockSet = ( JsonUtility.ToJson(( GameData.JsonDateTime )unlockDate) );
            }
            // Example: on day D at 10:00 the stored date is midnight of D+5, so the span is 4 days
            // 14 hours and Days shows 4; once less than one whole day remains Days is 0 and the
            // theme unlocks.
            TimeSpan span = ( DateTime )JsonUtility.FromJson<GameData.JsonDateTime>(GameDataHandler.Instance.GameData.DayToUnlockSet) - PluginManager.Instance.CurrentDateTime;
            if (span.Days>0)
            {
                UnlockText_Obj.SetActive(true);
                UnlockText_Obj.GetComponent<TextMesh>().text = "" + span.Days;
            }
            else
            {
                // Time-based unlock: the flag is saved, theme 2 becomes the selection and its
                // highlight and the first PlaynLocks child are shown before the celebration plays.
                PlayerPrefs.SetString("Theme2_Unlocked", "true");
                AntarticaBuyBtn.gameObject.SetActive(false);

                PlayerPrefs.SetInt("SelectedTheme", 2);
                foreach (GameObject o in selectedTheme_Particle)
                {
                    o.gameObject.SetActive(false);
                }
                selectedTheme_Particle[1].gameObject.SetActive(true);
                PlaynLocks.GetChild(0).gameObject.SetActive(true);
                PlaynLocks.GetChild(1).gameObject.SetActive(false);



                blastParticle.gameObject.SetActive(true);
                // The congrats panel slides in to local y 0 after 0.3 seconds and the second tween
                // moves it back to y -700 starting 2.5 seconds after the call, giving about two
                // seconds on screen.
                iTween.MoveTo(Antartica_Congrats, iTween.Hash("y", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "delay", 0.3f));
                iTween.MoveTo(Antartica_Congrats, iTween.Hash("y", -700f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "delay", 2.5f));
                UnlockText_Obj.SetActive(false);
            }
        }
        else
        {
            AntarticaBuyBtn.gameObject.SetActive(false);
            UnlockText_Obj.SetActive(false);
        }

        //Checking Whether Antartica Theme is Purchased with missions
        if ((GameDataHandler.Instance.GetMissionCount() >= 40) && (PlayerPrefs.GetString("Theme2_Unlocked") == "false"))
        {
            // Reaching 40 missions also unlocks theme 2; because this check reads the flag again,
            // a theme already unlocked by the countdown above is not celebrated twice.
            PlayerPrefs.SetString("Theme2_Unlocked", "true");
            AntarticaBuyBtn.gameObject.SetActive(false);

            PlayerPrefs.SetInt("SelectedTheme", 2);
            foreach (GameObject o in selectedTheme_Particle)
            {
                o.gameObject.SetActive(false);
            }
            selectedTheme_Particle[1].gameObject.SetActive(true);
            PlaynLocks.GetChild(0).gameObject.SetActive(true);
            PlaynLocks.GetChild(1).gameObject.SetActive(false);


            blastParticle.gameObject.SetActive(true);
            iTween.MoveTo(Antartica_Congrats, iTween.Hash("y", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "delay", 0.3f));
            iTween.MoveTo(Antartica_Congrats, iTween.Hash("y", -700f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "delay", 2.5f));
        }

        //Checking Whether Bandra Theme is Purchased with missions
        if ((GameDataHandler.Instance.GetMissionCount() >= 80) && (PlayerPrefs.GetString("Theme3_Unlocked") == "false"))
        {
            // Reaching 80 missions unlocks theme 3 and makes it the selection, with the same
            // highlight and celebration pattern as theme 2.
            PlayerPrefs.SetString("Theme3_Unlocked", "true");

            PlayerPrefs.SetInt("SelectedTheme", 3);
            foreach (GameObject o in selectedTheme_Particle)
            {
                o.gameObject.SetActive(false);
            }
            selectedTheme_Particle[2].gameObject.SetActive(true);
            PlaynLocks.GetChild(0).gameObject.SetActive(true);
            PlaynLocks.GetChild(1).gameObject.SetActive(false);


            blastParticle.gameObject.SetActive(true);
            iTween.MoveTo(Bandra_Congrats, iTween.Hash("y", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "delay", 0.3f));
            iTween.MoveTo(Bandra_Congrats, iTween.Hash("y", -700f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "delay", 2.5f));
        }

        //Checking Selected Theme
        for (int i = 0; i < selectedTheme_Particle.Length; i++)
        {
            // SelectedTheme is 1-based, so theme 2 matches index 1; if the key was never set
            // GetInt gives 0, which matches no index and leaves every beach image sliding away.
            if (i == PlayerPrefs.GetInt("SelectedTheme") - 1)
            {
                BeachImages.transform.GetChild(i).gameObject.SetActive(true);
                selectedTheme_Particle[i].gameObject.SetActive(true);
                // The selected beach image is activated now and the coroutine slides it into view
                // after the others have had time to move out.
                StartCoroutine(showThemeTitle(i));
            }
            else
            {
                // Beach images of unselected themes slide down to world y -200 over 0.25 seconds.
                iTween.MoveTo(BeachImages.transform.GetChild(i).gameObject, iTween.Hash("y", -200f, "islocal", false, "easetype", iTween.EaseType.linear, "time", 0.25f, "delay", 0f));
            }
        }

        //Checking Theme Locks Setting up Lock icon state
        for (int i = 0; i < ThemeStatus_ImgUnlock.Length; i++)
        {
            // Every icon is reset to locked first, then each stored flag below flips its own icon,
            // so the result depends only on the saved flags and not on earlier icon state.
            ThemeStatus_ImgLock[i].gameObject.SetActive(true);
            ThemeStatus_ImgUnlock[i].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("Theme1_Unlocked") == "true")
        {
            ThemeStatus_ImgUnlock[0].gameObject.SetActive(true);
            ThemeStatus_ImgLock[0].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("Theme2_Unlocked") == "true")
        {
            ThemeStatus_ImgUnlock[1].gameObject.SetActive(true);
            ThemeStatus_ImgLock[1].gameObject.SetActive(false);
            // Hides the Antarctica buy button whenever the theme is unlocked, covering the
            // purchase and subscription paths as well as the ones above.
            AntarticaBuyBtn.gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("Theme3_Unlocked") == "true")
        {
            ThemeStatus_ImgUnlock[2].gameObject.SetActive(true);
            ThemeStatus_ImgLock[2].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("Theme4_Unlocked") == "true")
        {
            ThemeStatus_ImgUnlock[3].gameObject.SetActive(true);
            ThemeStatus_ImgLock[3].gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetString("Theme5_Unlocked") == "true")
        {
            ThemeStatus_ImgUnlock[4].gameObject.SetActive(true);
            ThemeStatus_ImgLock[4].gameObject.SetActive(false);
        }
    }
    void OnDisable()
    {
        // Removes the handler added in OnEnable; without it the event would keep calling into this
        // object after it is disabled.
        OnMouseSelect.MSE -= IconClick;
    }

    public void OnMoreGamesClick()
    {
        // PluginManager may be absent, in which case the click does nothing.
        if (PluginManager.Instance)
        {
            PluginManager.Instance.MoreGames();
        }
    }

    public void Buy_Antartica_Close()
    {
        smallSound.playButtonSound();
        UIManager.instance.HideCurrentPage();

    }
    #endregion
    /// <summary>
    /// Resets both purchase popups to normal scale and hides them.
    /// </summary>
    private void themeCloseNow()
    {
        Buy_Antartica_Popup.transform.localScale = new Vector2(1f, 1f);
        Buy_Antartica_Popup.gameObject.SetActive(false);

        Buy_Bandra_Popup.transform.localScale = new Vector2(1f, 1f);
        Buy_Bandra_Popup.gameObject.SetActive(false);
    }

    //Buy Thems Definition
    public void Antartica_BuyBtn()
    {
        // Charges the diamond price only when the balance covers it; otherwise the shop opens on
        // the diamond tab.
        if (GameDataHandler.Instance.GetDiamond() >= themePurchaseCost[0])
        {
            GameDataHandler.Instance.DeductDiamonds(themePurchaseCost[0]);
            UpdateCoins();

            UIManager.instance.HideCurrentPage();
            PlayerPrefs.SetString("Theme2_Unlocked", "true");
            AntarticaBuyBtn.gameObject.SetActive(false);

            PlayerPrefs.SetInt("SelectedTheme", 2);
            foreach (GameObject o in selectedTheme_Particle)
            {
                o.gameObject.SetActive(false);
            }
            selectedTheme_Particle[1].gameObject.SetActive(true);
            PlaynLocks.GetChild(0).gameObject.SetActive(true);
            PlaynLocks.GetChild(1).gameObject.SetActive(false);

            // The redraw runs after the flag and selection are saved so it sees theme 2 as
            // unlocked and selected.
            CheckThemeLocks();

            // Turned on after CheckThemeLocks because that method switches the blast off at its
            // start.
            blastParticle.gameObject.SetActive(true);
            iTween.MoveTo(Antartica_Congrats, iTween.Hash("y", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "delay", 0.3f));
            iTween.MoveTo(Antartica_Congrats, iTween.Hash("y", -700f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "delay", 2.5f));
        }
        else
        {

            smallSound.playButtonSound();

            Shop.opentab = "diamond";
            UIManager.instance.ShowPage(PageType.Shop, ShowType.Alone);
        }
    }
    public void Bandra_BuyBtn()
    {
        // Same flow as the Antarctica purchase, but it sets the theme 3 flag and selection and
        // charges the second price.
        if (GameDataHandler.Instance.GetDiamond() >= themePurchaseCost[1])
        {
            GameDataHandler.Instance.DeductDiamonds(themePurchaseCost[1]);
            UpdateCoins();

            UIManager.instance.HideCurrentPage();
            PlayerPrefs.SetString("Theme3_Unlocked", "true");
            PlayerPrefs.SetInt("SelectedTheme", 3);
            foreach (GameObject o in selectedTheme_Particle)
            {
                o.gameObject.SetActive(false);
            }
            selectedTheme_Particle[2].gameObject.SetActive(true);
            PlaynLocks.GetChild(0).gameObject.SetActive(true);
            PlaynLocks.GetChild(1).gameObject.SetActive(false);

            // Redraws from the new flag; the blast and congrats that follow must come after this
            // call, which clears the blast.
            CheckThemeLocks();

            blastParticle.gameObject.SetActive(true);

            iTween.MoveTo(Bandra_Congrats, iTween.Hash("y", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "delay", 0.3f));
            iTween.MoveTo(Bandra_Congrats, iTween.Hash("y", -700f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "delay", 2.5f));
        }
        else
        {
            smallSound.playButtonSound();
            Shop.opentab = "diamond";
            UIManager.instance.ShowPage(PageType.Shop, ShowType.Alone);
        }
    }

    //Unlock Themes Definition
    public void UnlockAllThemes()
    {
        // Writes both purchasable theme flags and redraws; the selection is left as it was.
        PlayerPrefs.SetString("Theme2_Unlocked", "true");
        PlayerPrefs.SetString("Theme3_Unlocked", "true");
        AntarticaBuyBtn.gameObject.SetActive(false);
        CheckThemeLocks();


    }

    /// <summary>
    /// Grants theme 2 without charging diamonds, selects it, redraws and plays the celebration.
    /// </summary>
    public void UnlockAntarticaTheme()
    {
        PlayerPrefs.SetString("Theme2_Unlocked", "true");
        AntarticaBuyBtn.gameObject.SetActive(false);

        PlayerPrefs.SetString("Theme2_Unlocked", "true");
        AntarticaBuyBtn.gameObject.SetActive(false);

        PlayerPrefs.SetInt("SelectedTheme", 2);
        foreach (GameObject o in selectedTheme_Particle)
        {
            o.gameObject.SetActive(false);
        }
        selectedTheme_Particle[1].gameObject.SetActive(true);
        PlaynLocks.GetChild(0).gameObject.SetActive(true);
        PlaynLocks.GetChild(1).gameObject.SetActive(false);

        CheckThemeLocks();

        blastParticle.gameObject.SetActive(true);
        iTween.MoveTo(Antartica_Congrats, iTween.Hash("y", 0f, "islocal", true, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f, "delay", 0.3f));
        iTween.MoveTo(Antartica_Congrats, iTween.Hash("y", -700f, "islocal", true, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "delay", 2.5f));
    }

    public void Buy_Bandra_Close()
    {
        smallSound.playButtonSound();
        UIManager.instance.HideCurrentPage();
    }

    /// <summary>
    /// Sets the static tab name before the shop page opens so the shop can start on the diamond
    /// tab.
    /// </summary>
    public void OnDiamondsClick()
    {
        Shop.opentab = "diamond";
        UIManager.instance.ShowPage(PageType.Shop, ShowType.Alone);

        smallSound.playButtonSound();
    }

    public void OnGoldClick()
    {
        Shop.opentab = "gold";
        UIManager.instance.ShowPage(PageType.Shop, ShowType.Alone);
        smallSound.playButtonSound();
    }
    /// <summary>
    /// The 0.25 second wait matches the slide-out time of the other beach images, so the chosen one
    /// appears only after they have moved away, then rises to world y 64.
    /// </summary>
    IEnumerator showThemeTitle(int themeIndex)
    {
        yield return new WaitForSeconds(0.25f);
        BeachImages.transform.GetChild(themeIndex).gameObject.SetActive(true);
        iTween.MoveTo(BeachImages.transform.GetChild(themeIndex).gameObject, iTween.Hash("y", 64f, "islocal", false, "easetype", iTween.EaseType.linear, "time", 0.25f, "delay", 0f));
    }
    /// <summary>
    /// Handles a 1-based icon number from OnMouseSelect; clicks are ignored while any UI page is
    /// open, so popups block the world icons.
    /// </summary>
    void IconClick(int no)
    {
        if ( UIManager.instance.CurrentPage.Count <= 0 ) {
            smallSound.playButtonSound();
            // Example: no = 2 shows child 1 through the coroutine and slides every other child
            // down to y -200.
            for ( int i = 0; i < BeachImages.transform.childCount; i++ ) {
                if ( i == no - 1 ) {
                    StartCoroutine ( showThemeTitle ( no - 1 ) );
                } else {
                    iTween.MoveTo ( BeachImages.transform.GetChild ( i ).gameObject, iTween.Hash ( "y", -200f, "islocal", false, "easetype", iTween.EaseType.linear, "time", 0.25f, "delay", 0f ) );
                }
            }

            Buy_Antartica_Popup.gameObject.SetActive ( false );
            Buy_Bandra_Popup.gameObject.SetActive ( false );

            // An unlocked theme becomes the saved selection and shows the first PlaynLocks child;
            // a locked one shows the second child instead and keeps the old saved selection.
            if ( no == 1 ) {
                if ( PlayerPrefs.GetString ( "Theme1_Unlocked" ) == "true" ) {
                    PlayerPrefs.SetInt ( "SelectedTheme", no );
                    foreach ( GameObject o in selectedTheme_Particle ) {
                        o.gameObject.SetActive ( false );
                    }
                    selectedTheme_Particle[no - 1].gameObject.SetActive ( true );
                    PlaynLocks.GetChild ( 0 ).gameObject.SetActive ( true );
                    PlaynLocks.GetChild ( 1 ).gameObject.SetActive ( false );
                    PlaynLocks.GetChild ( 2 ).gameObject.SetActive ( false );
                } else {
                    PlaynLocks.GetChild ( 0 ).gameObject.SetActive ( false );
                    PlaynLocks.GetChild ( 1 ).gameObject.SetActive ( true );
                    PlaynLocks.GetChild ( 2 ).gameObject.SetActive ( false );
                }
            } else if ( no == 2 ) {
                if ( PlayerPrefs.GetString ( "Theme2_Unlocked" ) == "true" ) {
                    PlayerPrefs.SetInt ( "SelectedTheme", no );
                    foreach ( GameObject o in selectedTheme_Particle ) {
                        o.gameObject.SetActive ( false );
                    }
                    selectedTheme_Particle[no - 1].gameObject.SetActive ( true );
                    PlaynLocks.GetChild ( 0 ).gameObject.SetActive ( true );
                    PlaynLocks.GetChild ( 1 ).gameObject.SetActive ( false );
                    PlaynLocks.GetChild ( 2 ).gameObject.SetActive ( false );
                } else {
                    // For a locked theme every highlight is cleared and the purchase popup opens.
                    foreach ( GameObject o in selectedTheme_Particle ) {
                        o.gameObject.SetActive ( false );
                    }
                    PlaynLocks.GetChild ( 0 ).gameObject.SetActive ( false );
                    PlaynLocks.GetChild ( 1 ).gameObject.SetActive ( true );
                    PlaynLocks.GetChild ( 2 ).gameObject.SetActive ( false );
                    UIManager.instance.ShowPage ( PageType.buyAntarticaPopup, ShowType.Alone );
                    smallSound.playButtonSound();
                }
            } else if ( no == 3 ) {
                if ( PlayerPrefs.GetString ( "Theme3_Unlocked" ) == "true" ) {
                    PlayerPrefs.SetInt ( "SelectedTheme", no );
                    foreach ( GameObject o in selectedTheme_Particle ) {
                        o.gameObject.SetActive ( false );
                    }
                    selectedTheme_Particle[no - 1].gameObject.SetActive ( true );
                    PlaynLocks.GetChild ( 0 ).gameObject.SetActive ( true );
                    PlaynLocks.GetChild ( 1 ).gameObject.SetActive ( false );
                    PlaynLocks.GetChild ( 2 ).gameObject.SetActive ( false );
                } else {
                    foreach ( GameObject o in selectedTheme_Particle ) {
                        o.gameObject.SetActive ( false );
                    }
                    PlaynLocks.GetChild ( 0 ).gameObject.SetActive ( false );
                    PlaynLocks.GetChild ( 1 ).gameObject.SetActive ( true );
                    PlaynLocks.GetChild ( 2 ).gameObject.SetActive ( false );
                    UIManager.instance.ShowPage ( PageType.buyBandraPopup, ShowType.Alone );
                    smallSound.playButtonSound();
                }
            } else if ( no == 4 ) {
                // Themes 4 and 5 never change the selection here; they only show the third
                // PlaynLocks child.
                PlaynLocks.GetChild ( 0 ).gameObject.SetActive ( false );
                PlaynLocks.GetChild ( 1 ).gameObject.SetActive ( false );
                PlaynLocks.GetChild ( 2 ).gameObject.SetActive ( true );
            } else if ( no == 5 ) {
                PlaynLocks.GetChild ( 0 ).gameObject.SetActive ( false );
                PlaynLocks.GetChild ( 1 ).gameObject.SetActive ( false );
                PlaynLocks.GetChild ( 2 ).gameObject.SetActive ( true );
            }
        }
    }

    public void UnlockAllWorldsBtnClick() {
        // Starts a subscription purchase through PluginManager using this product number, then
        // logs the click as an analytics page event.
        PluginManager.Instance.PurchaseProduct ( 26, PluginManager.InAppPriceType.Normal_Subscription );
        AnalyticsHandler_CaltaVo.Instance.SetReachedPage ( "Unlock all Worlds Button Clicked_Level Sel" );
    }

    public void UnlockAntarticaBtnClick() {
        PluginManager.Instance.PurchaseProduct ( 28, PluginManager.InAppPriceType.Normal_Subscription );
        AnalyticsHandler_CaltaVo.Instance.SetReachedPage ( "Unlock Antartica Button Clicked_Level Sel" );
    }
    public void OnPlayClick() {
        // Maps the stored 1-based theme to its game scene and records the number in
        // Menu.selectedThemeNumber before loading; themes 1 to 3 each load a scene.
        if ( PlayerPrefs.GetInt ( "SelectedTheme" ) == 1 ) {
            Menu.selectedThemeNumber = 1;
            SceneLoader.sceneloader.LoadNextScene ( "InGame_BrazilBeach" );
        } else if ( PlayerPrefs.GetInt ( "SelectedTheme" ) == 2 ) {
            Menu.selectedThemeNumber = 2;
            SceneLoader.sceneloader.LoadNextScene ( "InGame_AntarticOcean" );
        } else if ( PlayerPrefs.GetInt ( "SelectedTheme" ) == 3 ) {
            Menu.selectedThemeNumber = 3;
            SceneLoader.sceneloader.LoadNextScene ( "InGame_CityPortBeach" );
        } else if ( PlayerPrefs.GetInt ( "SelectedTheme" ) == 4 ) {
            Menu.selectedThemeNumber = 4;
        } else if ( PlayerPrefs.GetInt ( "SelectedTheme" ) == 5 ) {
            Menu.selectedThemeNumber = 5;
        }
    }
}
