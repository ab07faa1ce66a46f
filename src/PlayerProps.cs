/*
 * Runs the player shark's per-life bookkeeping. It keeps a survival clock that drains every frame
 * and refills on kills, per-run and per-session counters for score, gold and time, progress on
 * three mission slots held by GameManagers, and the head, hand and tail props shown on the shark.
 * Start binds the selected SHARK, zeroes the counters and shows saved props; startIngameTimer then
 * launches LifeRunner, which ticks once a second, checks time, distance and jump missions and,
 * when the clock runs out, plays the death animation and opens the life-end page. Killed and
 * FoundItem are called per killed enemy or found item and award score, gold, life and mission
 * credit. Mission state moves both ways between the M1–M3 fields, the run counters and each slot's
 * rc through GetMissionStatus and SetLastSavedMissionStatus.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One component sits on each shark object. Only the copy for which IsMyPlayer is true registers as
/// instance and runs Start and, in multiplayer, Update. Remote copies skip those and change only
/// through the RPC overload of ShowPlayerProps and the other public calls.
/// </summary>
public class PlayerProps : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, and only by a local copy, so a remote shark never replaces it. If more
    /// than one local copy wakes in a scene, the last one to run Awake is the one stored.
    /// </summary>
    public static PlayerProps instance;

    /// <summary>
    /// The SHARK given to SetCurrentShark. Its _survtime is the live clock: Update drains it,
    /// AddLife and DeductLife move it and LifeRunner watches it. It stays null until Start reaches
    /// SetCurrentShark, so startIngameTimer, AddLife and DeductLife need Start to have found a
    /// GameManagers first.
    /// </summary>
    private SHARK currentShark;
    /// <summary>
    /// The amount deleteParticle adds back after a revive. AddLife caps the clock at
    /// FinalSurvivalTime, so a shark whose final time is below 100 is simply refilled to full.
    /// </summary>
    private const int MaxLife = 100;

    public SharkType selectedshark;
    public int currentsharkindex = -1;

    /// <summary>
    /// Head props come in pairs. Each show or hide of a head decor switches both objects of its
    /// pair together.
    /// </summary>
    public GameObject Prop_KingCrown1;
    public GameObject Prop_KingCrown2;

    public GameObject Prop_TribleCrown1;
    public GameObject Prop_TribleCrown2;

    public GameObject Prop_PiretHat1;
    public GameObject Prop_PiretHat2;

    public GameObject Prop_WitchHat1;
    public GameObject Prop_WitchHat2;

    public GameObject Prop_HeadPhones1;
    public GameObject Prop_HeadPhones2;

    public GameObject Prop_LeafCrown1;
    public GameObject Prop_LeafCrown2;


    //Hand
    public GameObject Prop_ThorHammer;
    public GameObject Prop_Spoon;
    public GameObject Prop_SkateBoard;
    public GameObject Prop_MagicStick;
    public GameObject Prop_BaseBallstick;
    public GameObject Prop_AquaWepon;
    public GameObject Prop_Sword;
    public GameObject Prop_WoodWeapon;
    public GameObject Prop_TapeRecorder;
    public GameObject Prop_RubbyBall;
    public GameObject Prop_Digger;
    public GameObject Prop_Axe;


    //Tail
    public GameObject Prop_Shield;
    public GameObject Prop_FanBlade;
    public GameObject Prop_SwordBelt;
    public GameObject Prop_Boost;
    public GameObject Prop_Ornament;
    public GameObject Prop_Joker;
    public GameObject Prop_Belt;
    public GameObject Prop_Ring;



    /// <summary>
    /// Per-run counters, cleared in Start and in ResetAllMissions. The mission checks in LifeRunner
    /// and Killed compare them with each slot's c, and GetMissionStatus copies them into rc when
    /// the missions are saved.
    /// </summary>
    private int _timesurvived;
    private int _goldearned;
    private int _diamondsearned;
    private int _scoregained;

    /// <summary>
    /// Static session totals shared by every PlayerProps copy and shown on the score, gold and
    /// timer labels. Start sets them to 0, and unlike the private run counters,
    /// SetLastSavedMissionStatus never restores them from saved mission data.
    /// </summary>
    public static int sessiongoldearned;
    public static int sessionscoreearned;
    public static int sessiontimesurvived;

    /// <summary>
    /// The Player on the same object, fetched in Awake for the local copy only. Its jumpcount and
    /// distancetravelled feed the Jump and Swim missions, and it plays the death and revive
    /// animations.
    /// </summary>
    private Player _player;
    private UnityEngine.UI.Image _lifebar;

    /// <summary>
    /// Holds GameManagers.Instance once Start finds one. While it is null, Update, OnDisable,
    /// GetMissionStatus and SetLastSavedMissionStatus do nothing.
    /// </summary>
    private GameManagers gm;

    /// <summary>
    /// Raw progress for slots 1 to 3, in the units of whatever counter the slot's type follows:
    /// seconds, distance, jumps, kills, score or gold. GetMissionProgress divides them by the
    /// slot's c to get a ratio.
    /// </summary>
    public float M1Progress, M2Progress, M3Progress;

    #region Properties
    /// <summary>
    /// True in single-player mode and for any shark object without a PhotonView. In multiplayer,
    /// with a PhotonView present, it follows isMine, so only the owning client's copy counts as its
    /// own.
    /// </summary>
    public bool IsMyPlayer
    {
        get
        {
            if (RPhotonController._ismultiplayermode)
            {
                // GetComponent is looked up afresh on each read. A missing PhotonView makes the
                // object count as local even during a match.
                if (GetComponent<PhotonView>())
                {
                    if (GetComponent<PhotonView>().isMine)
                        return true;
                    else
                        return false;
                }
                else
                    return true;
            }
            else
                return true;
        }
    }
    #endregion

    /// <summary>
    /// HideAllProps runs before the ownership check, so every copy, local or remote, starts with no
    /// props and with sharkCanAttack false. Only a local copy then registers as instance and caches
    /// its Player.
    /// </summary>
    void Awake()
    {
        HideAllProps();

        if (!IsMyPlayer)
        {
            return;
        }

        instance = this;

        _player = GetComponent<Player>();
    }

    void Start()
    {
        if (!IsMyPlayer)
        {
            return;
        }

        // Without a GameManagers instance, gm and the shark stay unset. Update, OnDisable,
        // GetMissionStatus and SetLastSavedMissionStatus check for gm and do nothing, while the
        // other methods use gm directly.
        if (!GameManagers.Instance)
        {
            return;
        }

        gm = GameManagers.Instance;

        // The shark is bound before the Player check below can return, so AddLife, DeductLife and
        // startIngameTimer have a clock to work on even on an object with no Player component.
        SetCurrentShark(SharkSelection.SelectedShark);
        // Saved props are shown only outside multiplayer mode; in multiplayer this loop is
        // skipped. Each _assignedprops entry is passed to ShowPlayerProps, and the element type of
        // that list decides which overload runs.
        if (GameData.assigned)
        {
            if (!RPhotonController._ismultiplayermode)
            {
                // The selected shark's sharkindex is used directly as an index into allsharkdata,
                // so it must fall inside that list or this line throws.
                for (int i = 0; i < GameDataHandler.Instance.GameData.allsharkdata[SharkSelection.SelectedShark.sharkindex]._assignedprops.Count; i++)
                {
                    ShowPlayerProps(GameDataHandler.Instance.GameData.allsharkdata[SharkSelection.SelectedShark.sharkindex]._assignedprops[i]);
                }
            }

        }

        // Without a Player component the counters and labels are left as they were, and Update and
        // OnDisable do nothing for this copy.
        if (!_player)
        {
            return;
        }

        // Run counters and session totals start from zero each time Start runs. The static totals
        // are reset here too, so a second local copy starting later would also wipe the first
        // copy's session totals.
        _diamondsearned = 0;
        _timesurvived = 0;
        _goldearned = 0;
        _diamondsearned = 0;
        _scoregained = 0;

        // Taken only here. If GameManagers has no LifeBar assigned, Update skips the fill and the
        // clock still drains.
        _lifebar = gm.LifeBar;

        sessiongoldearned = 0;
        sessionscoreearned = 0;
        sessiontimesurvived = 0;

        // jumpcount is cleared for the new run. distancetravelled is not touched here; only
        // ResetAllMissions and SetLastSavedMissionStatus write it in this component.
        _player.jumpcount = 0;

        // Shows "0" on the score and gold labels straight away instead of waiting for the first
        // kill or chest.
        gm.ScoreUpdate(sessionscoreearned.ToString());
        gm.GoldCoinsUpdate(sessiongoldearned.ToString());
    }
    /// <summary>
    /// Adds only to the run counter. sessiongoldearned, the gold label and the saved balance in
    /// GameDataHandler stay as they are. GetMultiplygold reads the same counter back, and that
    /// counter also holds kill and chest gold.
    /// </summary>
    public void AddMultiplayergold(int gold)
    {
        _goldearned = _goldearned + gold;
    }
    public int GetMultiplygold()
    {
        return _goldearned;
    }
    public void startIngameTimer()
    {
        // Needs currentShark from Start. The clock is refilled to FinalSurvivalTime before the
        // loop starts, so the first tick never sees a run-out.
        currentShark._survtime = currentShark.FinalSurvivalTime;
        // Each call starts another LifeRunner, and any earlier one keeps running, each advancing
        // the timer once a second.
        StartCoroutine(LifeRunner());
    }
    /// <summary>
    /// Chest gold goes to the run counter, the session total and the saved balance alike. The label
    /// shows the session total, as after kills.
    /// </summary>
    public void ChestGoldEarnedUpdate(int _coins)
    {
        _goldearned += _coins;
        sessiongoldearned += _coins;
        GameDataHandler.Instance.AddGold(_coins);
        gm.GoldCoinsUpdate(sessiongoldearned.ToString());
    }
    /// <summary>
    /// Clears only the local progress value for slot 1, 2 or 3. Any other number does nothing, and
    /// the slot's rc and the run counters keep their values.
    /// </summary>
    public void ResetMiss(int missionno)
    {
        if (missionno == 1)
        {
            M1Progress = 0;
        }
        if (missionno == 2)
        {
            M2Progress = 0;
        }
        if (missionno == 3)
        {
            M3Progress = 0;
        }

    }
    /// <summary>
    /// Clears all three progress values, every run counter and the Player's jump and distance
    /// counts. The static session totals keep their values. _player must be set, which is true only
    /// for a local copy whose Awake found a Player.
    /// </summary>
    public void ResetAllMissions()
    {
        M1Progress = 0;
        M2Progress = 0;
        M3Progress = 0;

        _diamondsearned = 0;
        _timesurvived = 0;
        _goldearned = 0;
        _diamondsearned = 0;
        _scoregained = 0;

        _player.jumpcount = 0;
        _player.distancetravelled = 0;
    }
    void Update()
    {
        // In multiplayer only the local player's shark goes on; a shark without a PhotonView (the
        // SharkUpgrade showcase, still in multiplayer mode after a match) counts as local.
        if (RPhotonController._ismultiplayermode)
        {
            if (!IsMyPlayer)
            {
                return;
            }
        }
        // Any of the following conditions freezes the clock for this frame: a bonus level, a
        // missing Player or GameManagers, the pause freeze on fish, a paused game or the help
        // game.
        if (GameManagers.bonusLevelActivated)
        {
            return;
        }

        if (!_player || !gm)
        {
            return;
        }

        // stopAllFishes_ForPause is also set by showSaveMePopup, so the clock stays still while
        // the life-end page is up and during the revive until madeZero clears it.
        if (GameManagers.stopAllFishes_ForPause)
        {
            return;
        }

        if (GameManagers.GamePaused)
        {
            return;
        }

        if (Player.iAmInHelpGame)
        {
            return;
        }
        // Drains by scaled frame time, so with FinalSurvivalTime 60 and no kills the clock reaches
        // zero after about 60 seconds of play. Update does not clamp at zero; DeductLife does.
        currentShark._survtime -= Time.deltaTime;

        // Fill is the remaining fraction of the full clock: 15 seconds left of 60 gives 0.25.
        if (_lifebar)
            _lifebar.fillAmount = currentShark._survtime / currentShark.FinalSurvivalTime;
    }
    /// <summary>
    /// Returns a slot's progress divided by its c: M2Progress 15 with c 60 gives 0.25. Numbers
    /// other than 1 to 3 return 0. The result is not capped at 1; a single kill can push a Score or
    /// Earn total past c, giving more than 1.
    /// </summary>
    public float GetMissionProgress(int missionno)
    {
        float missionprog = 0;
        if (missionno == 1)
        {
            missionprog = M1Progress / gm.Slot1Mission.c;
        }
        if (missionno == 2)
        {
            missionprog = M2Progress / gm.Slot2Mission.c;
        }
        if (missionno == 3)
        {
            missionprog = M3Progress / gm.Slot3Mission.c;
        }

        return missionprog;
    }
    /// <summary>
    /// Saves mission state whenever the component is disabled or its object destroyed. Run counters
    /// are written into each slot's rc first, then GameManagers saves all three slots.
    /// </summary>
    void OnDisable()
    {
        if (gm && _player)
        {
            GetMissionStatus();

            gm.SaveMission1Status();
            gm.SaveMission2Status();
            gm.SaveMission3Status();
        }
    }
    /// <summary>
    /// Writes the run counter matching each slot's type into its rc: Earn takes _goldearned, Swim
    /// distancetravelled, Score _scoregained, Jump jumpcount. Slots of other types keep their rc. A
    /// Score slot therefore gets rc back from _scoregained here even after Killed cleared it on
    /// completion.
    /// </summary>
    public void GetMissionStatus()
    {
        if (gm && _player)
        {
            if (gm.Slot1Mission.mty == MissionType.Earn)
                gm.Slot1Mission.rc = _goldearned;

            if (gm.Slot2Mission.mty == MissionType.Earn)
                gm.Slot2Mission.rc = _goldearned;

            if (gm.Slot3Mission.mty == MissionType.Earn)
                gm.Slot3Mission.rc = _goldearned;

            if (gm.Slot1Mission.mty == MissionType.Swim)
                gm.Slot1Mission.rc = _player.distancetravelled;

            if (gm.Slot2Mission.mty == MissionType.Swim)
                gm.Slot2Mission.rc = _player.distancetravelled;

            if (gm.Slot3Mission.mty == MissionType.Swim)
                gm.Slot3Mission.rc = _player.distancetravelled;

            if (gm.Slot1Mission.mty == MissionType.Score)
                gm.Slot1Mission.rc = _scoregained;

            if (gm.Slot2Mission.mty == MissionType.Score)
                gm.Slot2Mission.rc = _scoregained;

            if (gm.Slot3Mission.mty == MissionType.Score)
                gm.Slot3Mission.rc = _scoregained;

            if (gm.Slot1Mission.mty == MissionType.Jump)
                gm.Slot1Mission.rc = _player.jumpcount;

            if (gm.Slot2Mission.mty == MissionType.Jump)
                gm.Slot2Mission.rc = _player.jumpcount;

            if (gm.Slot3Mission.mty == MissionType.Jump)
                gm.Slot3Mission.rc = _player.jumpcount;

            // Runs for every slot, so a slot whose type none of the branches above matched still
            // gets its progress from whatever rc holds. For example, a Swim slot at distance 123.5
            // ends with rc and progress both 123.5.
            M1Progress = gm.Slot1Mission.rc;
            M2Progress = gm.Slot2Mission.rc;
            M3Progress = gm.Slot3Mission.rc;
        }
    }
    /// <summary>
    /// The reverse of GetMissionStatus: restores the run counters and progress values from each
    /// slot's saved rc. It uses _player without checking it, so it needs a local copy whose Start
    /// completed.
    /// </summary>
    public void SetLastSavedMissionStatus()
    {
        if (gm)
        {
            // Single-go missions restart from zero: their rc is cleared before any branch below
            // reads it.
            if (gm.Slot1Mission.mty == MissionType.EarnInSingleGo || gm.Slot1Mission.mty == MissionType.EatInSingleGo)
                gm.Slot1Mission.rc = 0f;

            if (gm.Slot2Mission.mty == MissionType.EarnInSingleGo || gm.Slot2Mission.mty == MissionType.EatInSingleGo)
                gm.Slot2Mission.rc = 0f;

            if (gm.Slot3Mission.mty == MissionType.EarnInSingleGo || gm.Slot3Mission.mty == MissionType.EatInSingleGo)
                gm.Slot3Mission.rc = 0f;

            // When two slots share a type, the later slot's rc wins. Slot 1 Earn with rc 30 and
            // slot 3 Earn with rc 50 leave _goldearned at 50, while M1Progress stays 30. The label
            // shows the session total, not the restored run count.
            if (gm.Slot1Mission.mty == MissionType.Earn)
            {
                // The cast drops any fraction, so an rc of 12.9 restores 12 gold.
                _goldearned = (int)gm.Slot1Mission.rc;
                gm.goldcoins.text = sessiongoldearned.ToString();
                M1Progress = _goldearned;
            }

            if (gm.Slot2Mission.mty == MissionType.Earn)
            {
                _goldearned = (int)gm.Slot2Mission.rc;
                gm.goldcoins.text = sessiongoldearned.ToString();
                M2Progress = _goldearned;
            }

            if (gm.Slot3Mission.mty == MissionType.Earn)
            {
                _goldearned = (int)gm.Slot3Mission.rc;
                gm.goldcoins.text = sessiongoldearned.ToString();
                M3Progress = _goldearned;
            }

            // The saved distance is written back onto Player.distancetravelled, the value
            // LifeRunner later compares against a Swim slot's c.
            if (gm.Slot1Mission.mty == MissionType.Swim)
            {
                _player.distancetravelled = gm.Slot1Mission.rc;
                M1Progress = _player.distancetravelled;
            }

            if (gm.Slot2Mission.mty == MissionType.Swim)
            {
                _player.distancetravelled = gm.Slot2Mission.rc;
                M2Progress = _player.distancetravelled;
            }

            if (gm.Slot3Mission.mty == MissionType.Swim)
            {
                _player.distancetravelled = gm.Slot3Mission.rc;
                M3Progress = _player.distancetravelled;
            }

            if (gm.Slot1Mission.mty == MissionType.Score)
            {
                // _scoregained resumes from rc while the label keeps showing sessionscoreearned,
                // so the two can differ from here on.
                _scoregained = (int)gm.Slot1Mission.rc;
                gm.scoretext.text = sessionscoreearned.ToString();
                M1Progress = _scoregained;
            }

            if (gm.Slot2Mission.mty == MissionType.Score)
            {
                _scoregained = (int)gm.Slot2Mission.rc;
                gm.scoretext.text = sessionscoreearned.ToString();
                M2Progress = _scoregained;
            }

            if (gm.Slot3Mission.mty == MissionType.Score)
            {
                _scoregained = (int)gm.Slot3Mission.rc;
                gm.scoretext.text = sessionscoreearned.ToString();
                M3Progress = _scoregained;
            }

            if (gm.Slot1Mission.mty == MissionType.Jump)
            {
                // jumpcount is restored the same way, truncated by the cast, and LifeRunner polls
                // it for Jump slots.
                _player.jumpcount = (int)gm.Slot1Mission.rc;
                M1Progress = _player.jumpcount;
            }

            if (gm.Slot2Mission.mty == MissionType.Jump)
            {
                _player.jumpcount = (int)gm.Slot2Mission.rc;
                M2Progress = _player.jumpcount;
            }

            if (gm.Slot3Mission.mty == MissionType.Jump)
            {
                _player.jumpcount = (int)gm.Slot3Mission.rc;
                M3Progress = _player.jumpcount;
            }

            // Eat slots get their progress from rc, which the kill handling below
            // increases for matching enemies.
            if (gm.Slot1Mission.mty == MissionType.Eat)
                M1Progress = gm.Slot1Mission.rc;

            if (gm.Slot2Mission.mty == MissionType.Eat)
                M2Progress = gm.Slot2Mission.rc;

            if (gm.Slot3Mission.mty == MissionType.Eat)
                M3Progress = gm.Slot3Mission.rc;
        }
    }
    /// <summary>
    /// A one-second loop for the survival timer and time-based mission checks. WaitForSeconds runs
    /// on scaled time, so the gaps between ticks stretch or stop with Time.timeScale.
    /// </summary>
    IEnumerator LifeRunner()
    {
        // While the help game runs, only the run counter advances and the label shows it.
        // sessiontimesurvived and the missions are untouched, and this loop ends only once
        // iAmInHelpGame turns false.
        while (Player.iAmInHelpGame)
        {
            _timesurvived++;
            // Argument {1} is minutes and {0} seconds, each padded to two digits: 125 seconds
            // prints "02:05". Past 99 minutes the minutes field just grows to three digits.
            gm.TimerUpdate(string.Format("{1:00}:{0:00}", _timesurvived % 60, _timesurvived / 60));

            yield return new WaitForSeconds(1f);
        }
        // Ends when the clock is at zero or below, or when a bonus level or help game starts. The
        // check runs once a tick, so the clock can sit below zero for up to a second before death.
        while (!GameManagers.bonusLevelActivated && !Player.iAmInHelpGame && currentShark._survtime > 0)
        {
            // A paused tick counts nothing but still waits a second, so pausing never ends the
            // loop.
            if (GameManagers.GamePaused)
            {

            }
            else
            {
                // _timesurvived drives the Survive missions, while the label shows the session
                // total, which the help-game loop above never advances.
                _timesurvived++;
                sessiontimesurvived++;

                gm.TimerUpdate(string.Format("{1:00}:{0:00}", sessiontimesurvived % 60, sessiontimesurvived / 60));

                // Mission checks and the critical-colour switch run only in single-player; in
                // multiplayer the loop only counts time.
                if (!RPhotonController._ismultiplayermode)
                {
                    // A slot is checked only while its d flag is set and a is false. Setting a on
                    // completion skips the block on later ticks, so the reward is paid once.
                    // Survive compares whole seconds: with c 90, the slot completes on the 90th
                    // counted tick.
                    if (!gm.Slot1Mission.a && gm.Slot1Mission.mty == MissionType.Survive && gm.Slot1Mission.d)
                    {
                        M1Progress = _timesurvived;
                        if (_timesurvived >= gm.Slot1Mission.c)
                        {
                            gm.Slot1Mission.rc = 0;
                            gm.Slot1Mission.a = true;
                            // Reward gold goes straight to the saved balance. It is not added to
                            // _goldearned or sessiongoldearned, so it counts neither toward Earn
                            // missions nor on the label.
                            GameDataHandler.Instance.AddGold(gm.Slot1Mission.rg);
                            gm.Mission1Achieved();
                        }
                    }
                    if (!gm.Slot2Mission.a && gm.Slot2Mission.mty == MissionType.Survive && gm.Slot2Mission.d)
                    {
                        M2Progress = _timesurvived;
                        if (_timesurvived >= gm.Slot2Mission.c)
                        {
                            gm.Slot2Mission.a = true;
                            gm.Slot2Mission.rc = 0;
                            GameDataHandler.Instance.AddGold(gm.Slot2Mission.rg);
                            gm.Mission2Achieved();
                        }
                    }
                    if (!gm.Slot3Mission.a && gm.Slot3Mission.mty == MissionType.Survive && gm.Slot3Mission.d)
                    {
                        M3Progress = _timesurvived;
                        if (_timesurvived >= gm.Slot3Mission.c)
                        {
                            gm.Slot3Mission.a = true;
                            gm.Slot3Mission.rc = 0;
                            GameDataHandler.Instance.AddGold(gm.Slot3Mission.rg);
                            gm.Mission3Achieved();
                        }
                    }
                    // Swim and Jump are polled once a tick from the Player's counters, so a slot
                    // completes up to a second after the counter crosses c.
                    if (!gm.Slot1Mission.a && gm.Slot1Mission.mty == MissionType.Swim && gm.Slot1Mission.d)
                    {
                        M1Progress = _player.distancetravelled;
                        if (_player.distancetravelled >= gm.Slot1Mission.c)
                        {
                            gm.Slot1Mission.a = true;
                            gm.Slot1Mission.rc = 0;
                            GameDataHandler.Instance.AddGold(gm.Slot1Mission.rg);
                            gm.Mission1Achieved();
                        }
                    }
                    if (!gm.Slot2Mission.a && gm.Slot2Mission.mty == MissionType.Swim && gm.Slot2Mission.d)
                    {
                        M2Progress = _player.distancetravelled;
                        if (_player.distancetravelled >= gm.Slot2Mission.c)
                        {
                            gm.Slot2Mission.a = true;
                            gm.Slot2Mission.rc = 0;
                            GameDataHandler.Instance.AddGold(gm.Slot2Mission.rg);
                            gm.Mission2Achieved();
                        }
                    }
                    if (!gm.Slot3Mission.a && gm.Slot3Mission.mty == MissionType.Swim && gm.Slot3Mission.d)
                    {
                        M3Progress = _player.distancetravelled;
                        if (_player.distancetravelled >= gm.Slot3Mission.c)
                        {
                            gm.Slot3Mission.a = true;
                            gm.Slot3Mission.rc = 0;
                            GameDataHandler.Instance.AddGold(gm.Slot3Mission.rg);
                            gm.Mission3Achieved();
                        }
                    }
                    if (!gm.Slot1Mission.a && gm.Slot1Mission.mty == MissionType.Jump && gm.Slot1Mission.d)
                    {
                        M1Progress = _player.jumpcount;
                        if (_player.jumpcount >= gm.Slot1Mission.c)
                        {
                            gm.Slot1Mission.a = true;
                            gm.Slot1Mission.rc = 0;
                            GameDataHandler.Instance.AddGold(gm.Slot1Mission.rg);
                            gm.Mission1Achieved();
                        }
                    }
                    if (!gm.Slot2Mission.a && gm.Slot2Mission.mty == MissionType.Jump && gm.Slot2Mission.d)
                    {
                        M2Progress = _player.jumpcount;
                        if (_player.jumpcount >= gm.Slot2Mission.c)
                        {
                            gm.Slot2Mission.a = true;
                            gm.Slot2Mission.rc = 0;
                            GameDataHandler.Instance.AddGold(gm.Slot2Mission.rg);
                            gm.Mission2Achieved();
                        }
                    }
                    if (!gm.Slot3Mission.a && gm.Slot3Mission.mty == MissionType.Jump && gm.Slot3Mission.d)
                    {
                        M3Progress = _player.jumpcount;
                        if (_player.jumpcount >= gm.Slot3Mission.c)
                        {
                            gm.Slot3Mission.a = true;
                            gm.Slot3Mission.rc = 0;
                            GameDataHandler.Instance.AddGold(gm.Slot3Mission.rg);
                            gm.Mission3Achieved();
                        }
                    }


                    // Below 4 seconds left, the shark turns red. The flag makes each colour call
                    // fire only on a change of state. At 3.2 seconds it turns red; an AddLife back
                    // to 20 seconds restores the normal colour on the next tick.
                    if (currentShark._survtime < 4.0f)
                    {
                        if (!sharkState_Critical)
                        {
                            sharkState_Critical = true;
                            _player.showSharkColorRed_CriticalState();
                        }
                    }
                    else
                    {
                        if (sharkState_Critical)
                        {
                            sharkState_Critical = false;
                            _player.showSharkColor_NormalState();
                        }
                    }
                }
            }




            yield return new WaitForSeconds(1f);
        }

        // Death follows only a clock run-out. A loop ended by a help game or bonus level skips
        // this, and so does an exit that happens while the game is paused.
        if (!Player.iAmInHelpGame && !GameManagers.bonusLevelActivated && !GameManagers.GamePaused)
        {
            GetComponent<Player>().DeadAnim();
            // Gives the death animation 2 seconds before the life-end page opens.
            Invoke("showSaveMePopup", 2);
        }
    }

    /// <summary>
    /// Freezes the shark's physics and all fish, opens the life-end page and hides the hunger
    /// indicator. It then clears rc on Survive slots, saves all three slots and stops time half a
    /// second later.
    /// </summary>
    private void showSaveMePopup()
    {
        // isKinematic keeps physics from moving the dead shark; madeZero turns it back off.
        transform.GetComponent<Rigidbody>().isKinematic = true;
        GameManagers.stopAllFishes_ForPause = true;
        gm.LifeEndPage.SetActive(true);
        // The page is added to lastOpenedPopup after any popups already listed there.
        gm.lastOpenedPopup.Add(gm.LifeEndPage);
        gm.feelingHungry.gameObject.SetActive(false);

        // Survive slots restart from zero on each life. Slots of other types keep their rc as it
        // stands.
        if (gm.Slot1Mission.mty == MissionType.Survive)
            gm.Slot1Mission.rc = 0;
        if (gm.Slot2Mission.mty == MissionType.Survive)
            gm.Slot2Mission.rc = 0;
        if (gm.Slot3Mission.mty == MissionType.Survive)
            gm.Slot3Mission.rc = 0;

        gm.SaveMission1Status();
        gm.SaveMission2Status();
        gm.SaveMission3Status();

        // Time.timeScale is set to 0 only after the page is up, half a second later. From then on,
        // scaled-time waits such as LifeRunner's also stop.
        Invoke("timeScale", 0.5f);
    }
    private void timeScale()
    {
        Time.timeScale = 0f;
    }

    /// <summary>
    /// The particle made by ReStartLife and destroyed in deleteParticle. A second ReStartLife
    /// before then overwrites this reference, so only the newer particle is shrunk and destroyed.
    /// </summary>
    GameObject resetLife_Part;
    /// <summary>
    /// First stage of the revive chain ReStartLife, madeZero, deleteParticle. It spawns
    /// GameManagers' resetLife_Particle at the shark's x and y with z set to 20, grows it while the
    /// shark shrinks away, and calls madeZero 2 seconds later.
    /// </summary>
    public void ReStartLife(int no)
    {

        resetLife_Part = Instantiate(GameManagers.Instance.resetLife_Particle);
        resetLife_Part.transform.position = new Vector3(transform.position.x, transform.position.y, 20f);



        // ScaleFrom animates the particle from zero up to its own current scale over 0.5 seconds.
        iTween.ScaleFrom(resetLife_Part, iTween.Hash("scale", Vector3.zero, "islocal", true,
                        "easetype", iTween.EaseType.linear, "time", 0.5f));
        // The shark shrinks to zero over 1.6 seconds, finishing before madeZero regrows it at the
        // 2-second mark.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.zero, "islocal", true,
                     "easetype", iTween.EaseType.linear, "time", 1.6f));

        Invoke("madeZero", 2f);



    }
    /// <summary>
    /// Second stage: regrows the shark, starts shrinking the particle and hands control to
    /// deleteParticle through the tween's OnComplete about 2 seconds later. Physics, the alive
    /// animation and fish movement resume right away.
    /// </summary>
    private void madeZero()
    {

        // Regrows the shark to Player.mySharkSize as a local scale over 1.6 seconds.
        iTween.ScaleTo(gameObject, iTween.Hash("scale", GetComponent<Player>().mySharkSize, "islocal", true,
                 "easetype", iTween.EaseType.linear, "time", 1.6f));



        // The particle waits 1 second and then shrinks over 1 second. onCompleteTarget sends the
        // OnComplete call to this object rather than to the particle.
        iTween.ScaleTo(resetLife_Part, iTween.Hash("scale", Vector3.zero, "islocal", true,
                 "easetype", iTween.EaseType.linear, "time", 1f, "delay", 1, "OnComplete", "deleteParticle", "onCompleteTarget", gameObject));

        // Physics resumes at the start of the regrowth, while the particle is still visible.
        transform.GetComponent<Rigidbody>().isKinematic = false;

        GetComponent<Player>().AliveAnim();
        // Fish movement and the clock in Update resume here, before the new LifeRunner starts in
        // deleteParticle.
        GameManagers.stopAllFishes_ForPause = false;

    }
    /// <summary>
    /// Last stage: resets the mouth trigger, refills the clock and starts a fresh LifeRunner. The
    /// LifeRunner from before the death has already left its loop when the clock ran out, then the
    /// particle is destroyed.
    /// </summary>
    private void deleteParticle()
    {
        transform.GetComponent<Player>().resetMouthTrigger();
        StopCoroutine(LifeRunner());
        // With FinalSurvivalTime 60, the 100 added is capped, so the shark restarts at 60 seconds
        // whatever was left on the clock.
        AddLife(MaxLife);
        StartCoroutine(LifeRunner());

        // Runs from the tween's OnComplete, so the particle is destroyed only after it has shrunk
        // to zero.
        Destroy(resetLife_Part);
        GameManagers.stopAllFishes_ForPause = false;
    }
    /// <summary>
    /// Adds and caps at FinalSurvivalTime: 50 + 20 with a final time of 60 leaves 60. A negative
    /// amount lowers the clock with no floor at zero.
    /// </summary>
    public void AddLife(int life)
    {
        currentShark._survtime += life;

        if (currentShark._survtime > currentShark.FinalSurvivalTime)
            currentShark._survtime = currentShark.FinalSurvivalTime;
    }
    /// <summary>
    /// Floors at 0: 3 - 5 gives 0, which LifeRunner's next tick treats as a run-out.
    /// </summary>
    public void DeductLife(int life)
    {
        currentShark._survtime -= life;
        if (currentShark._survtime < 0)
            currentShark._survtime = 0;
    }

    /// <summary>
    /// Stores the shark and fills its clock to FinalSurvivalTime. In the help game the clock starts
    /// at 20 seconds whatever FinalSurvivalTime is, though AddLife can later raise it to the full
    /// value.
    /// </summary>
    public void SetCurrentShark(SHARK shark)
    {
        currentShark = shark;

        currentShark._survtime = currentShark.FinalSurvivalTime;


        if (Player.iAmInHelpGame)
        {
            currentShark._survtime = 20f;
        }
    }
    /// <summary>
    /// Whether the red critical colour is on, so that LifeRunner switches colours only when the
    /// state changes.
    /// </summary>
    bool sharkState_Critical;
    /// <summary>
    /// Handles one killed enemy. It adds gotlife to the clock, counts Eat missions by enemy type,
    /// adds score and, for enemies carrying gold, gold by type, then checks Score and Earn missions
    /// against the new totals before updating the leaderboard and labels. Unlike LifeRunner, these
    /// checks also run in multiplayer. gm must be set, which needs a local copy whose Start found
    /// GameManagers.
    /// </summary>
    public void Killed(Enemy en, int gotlife)
    {
        EnemyType enType = en.enemytype;

        // Life is added first. With 2 seconds left and gotlife 10 the clock reads 12, and
        // LifeRunner's next tick sees it above 4 and restores the normal colour.
        AddLife(gotlife);

        #region Mission Handling
        {
            // Each slot is handled on its own, so two slots asking for the same enemy type both
            // count the kill.
            if (gm.Slot1Mission.d && !gm.Slot1Mission.a)
            {
                // Eat and EatInSingleGo missions count the same way here.
                if (gm.Slot1Mission.mty == MissionType.Eat || gm.Slot1Mission.mty == MissionType.EatInSingleGo)
                {
                    if (gm.Slot1Mission.et == enType)
                    {
                        // Eat counts directly in rc, one per matching kill, and progress mirrors
                        // it. rc keeps its count after completion; only a stops further counting.
                        gm.Slot1Mission.rc += 1;
                        M1Progress = gm.Slot1Mission.rc;
                        if (gm.Slot1Mission.rc >= gm.Slot1Mission.c)
                        {
                            gm.Slot1Mission.a = true;
                            GameDataHandler.Instance.AddGold(gm.Slot1Mission.rg);
                            gm.Mission1Achieved();
                        }
                    }
                }
            }
            if (gm.Slot2Mission.d && !gm.Slot2Mission.a)
            {
                if (gm.Slot2Mission.mty == MissionType.Eat || gm.Slot2Mission.mty == MissionType.EatInSingleGo)
                {
                    if (gm.Slot2Mission.et == enType)
                    {
                        gm.Slot2Mission.rc += 1;
                        M2Progress = gm.Slot2Mission.rc;
                        if (gm.Slot2Mission.rc >= gm.Slot2Mission.c)
                        {
                            gm.Slot2Mission.a = true;
                            GameDataHandler.Instance.AddGold(gm.Slot2Mission.rg);
                            gm.Mission2Achieved();
                        }
                    }
                }
            }
            if (gm.Slot3Mission.d && !gm.Slot3Mission.a)
            {
                if (gm.Slot3Mission.mty == MissionType.Eat || gm.Slot3Mission.mty == MissionType.EatInSingleGo)
                {
                    if (gm.Slot3Mission.et == enType)
                    {
                        gm.Slot3Mission.rc += 1;
                        M3Progress = gm.Slot3Mission.rc;
                        if (gm.Slot3Mission.rc >= gm.Slot3Mission.c)
                        {
                            gm.Slot3Mission.a = true;
                            GameDataHandler.Instance.AddGold(gm.Slot3Mission.rg);
                            gm.Mission3Achieved();
                        }
                    }
                }
            }
        }
        #endregion

        // Each case adds a fixed score to both the run and session counters. Only when
        // en.goldCharacter is set does it also add a gold amount to the run counter, the session
        // total and the saved balance. A LargeCrab carrying gold gives +90 score and +8 gold. An
        // enemy type with no case adds nothing but still runs the checks below.
        switch (enType)
        {
            case EnemyType.SmallFish:
                _scoregained += 50;
                sessionscoreearned += 50;
                // goldCharacter decides gold only; score is added for every enemy of a listed
                // type.
                if (en.goldCharacter)
                {
                    _goldearned += 2;
                    sessiongoldearned += 2;
                    GameDataHandler.Instance.AddGold(2);
                }
                break;

            case EnemyType.MediumFish:
                _scoregained += 60;
                sessionscoreearned += 60;
                if (en.goldCharacter)
                {
                    _goldearned += 4;
                    sessiongoldearned += 4;
                    GameDataHandler.Instance.AddGold(4);
                }
                break;

            case EnemyType.LargeFish:
                _scoregained += 70;
                sessionscoreearned += 70;
                if (en.goldCharacter)
                {
                    _goldearned += 5;
                    sessiongoldearned += 5;
                    GameDataHandler.Instance.AddGold(5);
                }
                break;

            case EnemyType.PiranhaFish:
                _scoregained += 70;
                sessionscoreearned += 70;
                if (en.goldCharacter)
                {
                    _goldearned += 10;
                    sessiongoldearned += 10;
                    GameDataHandler.Instance.AddGold(10);
                }
                break;

            case EnemyType.Duck:
                _scoregained += 90;
                sessionscoreearned += 90;
                if (en.goldCharacter)
                {
                    _goldearned += 5;
                    sessiongoldearned += 5;
                    GameDataHandler.Instance.AddGold(5);
                }
                break;

            case EnemyType.SmallCrab:
                _scoregained += 70;
                sessionscoreearned += 70;
                if (en.goldCharacter)
                {
                    _goldearned += 4;
                    sessiongoldearned += 4;
                    GameDataHandler.Instance.AddGold(4);
                }
                break;

            case EnemyType.LargeCrab:

                _scoregained += 90;
                sessionscoreearned += 90;
                if (en.goldCharacter)
                {
                    _goldearned += 8;
                    sessiongoldearned += 8;
                    GameDataHandler.Instance.AddGold(8);
                }
                break;

            case EnemyType.ExtraLargeCrab:

                _scoregained += 200;
                sessionscoreearned += 200;
                if (en.goldCharacter)
                {
                    _goldearned += 15;
                    sessiongoldearned += 15;
                    GameDataHandler.Instance.AddGold(15);
                }
                break;

            case EnemyType.SmallJelly:
                _scoregained += 80;
                sessionscoreearned += 80;
                if (en.goldCharacter)
                {
                    _goldearned += 8;
                    sessiongoldearned += 8;
                    GameDataHandler.Instance.AddGold(8);
                }
                break;

            case EnemyType.MediumJelly:
                _scoregained += 90;
                sessionscoreearned += 90;
                if (en.goldCharacter)
                {
                    _goldearned += 10;
                    sessiongoldearned += 10;
                    GameDataHandler.Instance.AddGold(10);
                }
                break;

            case EnemyType.LargeJelly:
                _scoregained += 100;
                sessionscoreearned += 100;
                if (en.goldCharacter)
                {
                    _goldearned += 12;
                    sessiongoldearned += 12;
                    GameDataHandler.Instance.AddGold(12);
                }
                break;

            case EnemyType.SmallOctopus:
                _scoregained += 90;
                sessionscoreearned += 90;
                if (en.goldCharacter)
                {
                    _goldearned += 10;
                    sessiongoldearned += 10;
                    GameDataHandler.Instance.AddGold(10);
                }
                break;

            case EnemyType.MediumOctopus:
                _scoregained += 100;
                sessionscoreearned += 100;
                if (en.goldCharacter)
                {
                    _goldearned += 12;
                    sessiongoldearned += 12;
                    GameDataHandler.Instance.AddGold(12);
                }
                break;

            case EnemyType.LargeOctopus:
                _scoregained += 110;
                sessionscoreearned += 110;
                if (en.goldCharacter)
                {
                    _goldearned += 14;
                    sessiongoldearned += 14;
                    GameDataHandler.Instance.AddGold(14);
                }
                break;

            case EnemyType.SmallTurtle:
                _scoregained += 60;
                sessionscoreearned += 60;
                if (en.goldCharacter)
                {
                    _goldearned += 4;
                    sessiongoldearned += 4;
                    GameDataHandler.Instance.AddGold(4);
                }
                break;

            case EnemyType.MediumTurtle:
                _scoregained += 70;
                sessionscoreearned += 70;
                if (en.goldCharacter)
                {
                    _goldearned += 6;
                    sessiongoldearned += 6;
                    GameDataHandler.Instance.AddGold(6);
                }
                break;

            case EnemyType.LargeTurtle:
                _scoregained += 80;
                sessionscoreearned += 80;
                if (en.goldCharacter)
                {
                    _goldearned += 8;
                    sessiongoldearned += 8;
                    GameDataHandler.Instance.AddGold(8);
                }
                break;

            case EnemyType.Police:
                _scoregained += 90;
                sessionscoreearned += 90;
                if (en.goldCharacter)
                {
                    _goldearned += 50;
                    sessiongoldearned += 50;
                    GameDataHandler.Instance.AddGold(50);
                }
                break;

            case EnemyType.Swimmers:
                _scoregained += 80;
                sessionscoreearned += 80;
                if (en.goldCharacter)
                {
                    _goldearned += 40;
                    sessiongoldearned += 40;
                    GameDataHandler.Instance.AddGold(40);
                }
                break;


            case EnemyType.seal:
                _scoregained += 80;
                sessionscoreearned += 80;
                if (en.goldCharacter)
                {
                    _goldearned += 40;
                    sessiongoldearned += 40;
                    GameDataHandler.Instance.AddGold(40);
                }
                break;

            case EnemyType.Penguin:
                _scoregained += 80;
                sessionscoreearned += 80;
                if (en.goldCharacter)
                {
                    _goldearned += 40;
                    sessiongoldearned += 40;
                    GameDataHandler.Instance.AddGold(40);
                }
                break;


            case EnemyType.Diver:
                _scoregained += 80;
                sessionscoreearned += 80;
                if (en.goldCharacter)
                {
                    _goldearned += 45;
                    sessiongoldearned += 45;
                    GameDataHandler.Instance.AddGold(45);
                }
                break;

            case EnemyType.Shark1:

                _scoregained += 150;
                sessionscoreearned += 150;
                if (en.goldCharacter)
                {
                    _goldearned += 60;
                    sessiongoldearned += 60;
                    GameDataHandler.Instance.AddGold(60);
                }
                break;

            case EnemyType.Shark2:
                _scoregained += 160;
                sessionscoreearned += 160;
                if (en.goldCharacter)
                {
                    _goldearned += 70;
                    sessiongoldearned += 70;
                    GameDataHandler.Instance.AddGold(70);
                }
                break;

            case EnemyType.Shark3:
                _scoregained += 170;
                sessionscoreearned += 170;
                if (en.goldCharacter)
                {
                    _goldearned += 80;
                    sessiongoldearned += 80;
                    GameDataHandler.Instance.AddGold(80);
                }
                break;

            case EnemyType.Shark4:
                _scoregained += 180;
                sessionscoreearned += 180;
                if (en.goldCharacter)
                {
                    _goldearned += 90;
                    sessiongoldearned += 90;
                    GameDataHandler.Instance.AddGold(90);
                }
                break;

            case EnemyType.pufferFish:
                _scoregained += 80;
                sessionscoreearned += 80;
                if (en.goldCharacter)
                {
                    _goldearned += 25;
                    sessiongoldearned += 25;
                    GameDataHandler.Instance.AddGold(25);
                }
                break;
        }

        #region Mission Check
        {
            // Score and Earn are checked after the switch, so the totals include this kill. With c
            // 500 and 440 score, a MediumFish (+60) completes the slot on this kill.
            if (gm.Slot1Mission.d && !gm.Slot1Mission.a && gm.Slot1Mission.mty == MissionType.Score)
            {
                M1Progress = _scoregained;
                if (_scoregained >= gm.Slot1Mission.c)
                {
                    gm.Slot1Mission.a = true;
                    // rc is cleared on completion, but GetMissionStatus writes _scoregained back
                    // into rc when the component is disabled.
                    gm.Slot1Mission.rc = 0;
                    GameDataHandler.Instance.AddGold(gm.Slot1Mission.rg);
                    gm.Mission1Achieved();
                }
            }

            if (gm.Slot2Mission.d && !gm.Slot2Mission.a && gm.Slot2Mission.mty == MissionType.Score)
            {
                M2Progress = _scoregained;
                if (_scoregained >= gm.Slot2Mission.c)
                {
                    gm.Slot2Mission.a = true;
                    gm.Slot2Mission.rc = 0;
                    GameDataHandler.Instance.AddGold(gm.Slot2Mission.rg);
                    gm.Mission2Achieved();
                }
            }

            if (gm.Slot3Mission.d && !gm.Slot3Mission.a && gm.Slot3Mission.mty == MissionType.Score)
            {
                M3Progress = _scoregained;
                if (_scoregained >= gm.Slot3Mission.c)
                {
                    gm.Slot3Mission.a = true;
                    gm.Slot3Mission.rc = 0;
                    GameDataHandler.Instance.AddGold(gm.Slot3Mission.rg);
                    gm.Mission3Achieved();
                }
            }

            // Earn and EarnInSingleGo both compare _goldearned, which also holds chest gold and
            // gold from AddMultiplayergold, not just kill gold.
            if (gm.Slot1Mission.d && !gm.Slot1Mission.a)
            {
                if (gm.Slot1Mission.mty == MissionType.Earn || gm.Slot1Mission.mty == MissionType.EarnInSingleGo)
                {
                    M1Progress = _goldearned;
                    // A slot with c 100 completes on the kill that takes _goldearned to 100 or
                    // more; at 98, a SmallFish carrying gold (+2) completes it.
                    if (_goldearned >= gm.Slot1Mission.c)
                    {
                        gm.Slot1Mission.a = true;
                        gm.Slot1Mission.rc = 0;
                        GameDataHandler.Instance.AddGold(gm.Slot1Mission.rg);
                        gm.Mission1Achieved();
                    }
                }
            }

            if (gm.Slot2Mission.d && !gm.Slot2Mission.a)
            {
                if (gm.Slot2Mission.mty == MissionType.Earn || gm.Slot2Mission.mty == MissionType.EarnInSingleGo)
                {
                    M2Progress = _goldearned;
                    if (_goldearned >= gm.Slot2Mission.c)
                    {
                        gm.Slot2Mission.a = true;
                        gm.Slot2Mission.rc = 0;
                        GameDataHandler.Instance.AddGold(gm.Slot2Mission.rg);
                        gm.Mission2Achieved();
                    }
                }
            }

            if (gm.Slot3Mission.d && !gm.Slot3Mission.a)
            {
                if (gm.Slot3Mission.mty == MissionType.Earn || gm.Slot3Mission.mty == MissionType.EarnInSingleGo)
                {
                    M3Progress = _goldearned;
                    if (_goldearned >= gm.Slot3Mission.c)
                    {
                        gm.Slot3Mission.a = true;
                        gm.Slot3Mission.rc = 0;
                        GameDataHandler.Instance.AddGold(gm.Slot3Mission.rg);
                        gm.Mission3Achieved();
                    }
                }
            }
        }
        #endregion

        // When a GooglePlayGamesHandler exists, the session score is pushed on every kill, with a
        // null callback.
        if (GooglePlayGamesHandler.Instance)
        {
            GooglePlayGamesHandler.Instance.PushScoreToLeaderBoard(sessionscoreearned, null);
        }

        // The labels always show the static session totals, not the run counters the missions use.
        gm.ScoreUpdate(sessionscoreearned.ToString());
        gm.GoldCoinsUpdate(sessiongoldearned.ToString());
        // In the help game, every slot's rc is set back to 0 after each kill, so the kill's rc
        // increments, such as Eat counts, do not stay in the slots.
        if (Player.iAmInHelpGame)
        {
            GameManagers.Instance.Slot1Mission.rc = 0;
            GameManagers.Instance.Slot2Mission.rc = 0;
            GameManagers.Instance.Slot3Mission.rc = 0;
        }
    }

    /// <summary>
    /// Credits a found item to each active Find slot whose fi array holds the item's value. For
    /// each match it unlocks the matching decor through GameDataHandler, and a slot completes once
    /// its rc reaches c. Reward gold, as elsewhere, goes only to the saved balance.
    /// </summary>
    public void FoundItem(MissionFindables gotitem)
    {
        {
            if (gm.Slot1Mission.d && !gm.Slot1Mission.a && gm.Slot1Mission.mty == MissionType.Find)
            {
                // Each matching entry counts, so duplicate entries count more than once: with fi
                // {3, 3}, an item cast to 3 adds 2 to rc and runs its unlock twice.
                for (int i = 0; i < gm.Slot1Mission.fi.Length; i++)
                {
                    // The item is compared by its enum's integer value against each fi entry.
                    if ((int)gotitem == gm.Slot1Mission.fi[i])
                    {
                        gm.Slot1Mission.rc += 1;
                        M1Progress = gm.Slot1Mission.rc;
                        // In slot 1, each unlock happens only while the decor's lock status is
                        // above 0; a decor already at 0 is left alone.
                        if (gotitem == MissionFindables.kingcrown)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.KingCrown) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.KingCrown, 1);
                        }

                        if (gotitem == MissionFindables.shield)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Shield) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Shield, 1);
                        }
                        if (gotitem == MissionFindables.thorhammer)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.ThorHammer) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.ThorHammer, 1);
                        }
                        if (gotitem == MissionFindables.tribalhat)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.TribleCrown) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.TribleCrown, 1);
                        }
                        if (gotitem == MissionFindables.fanblade)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Fan) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Fan, 1);
                        }
                        if (gotitem == MissionFindables.PirateHat)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.PirateHat) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.PirateHat, 1);
                        }
                        if (gotitem == MissionFindables.WitchHat)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.WitchHat) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.WitchHat, 1);
                        }


                        if (gotitem == MissionFindables.HeadPhones)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.HeadPhones) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.HeadPhones, 1);
                        }


                        if (gotitem == MissionFindables.LeafCrown)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.LeafCrown) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.LeafCrown, 1);
                        }


                        if (gotitem == MissionFindables.SwordBelt)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.SwardBelt) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.SwardBelt, 1);
                        }
                        if (gotitem == MissionFindables.Boost)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Boost) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Boost, 1);
                        }
                        if (gotitem == MissionFindables.Ornament)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Ornament) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Ornament, 1);
                        }
                        if (gotitem == MissionFindables.Joker)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Joker) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Joker, 1);
                        }
                        if (gotitem == MissionFindables.Belt)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Belt) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Belt, 1);
                        }
                        if (gotitem == MissionFindables.Ring)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Ring) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Ring, 1);
                        }


                        if (gotitem == MissionFindables.Spoon)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Spoon) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.Spoon, 1);
                        }
                        if (gotitem == MissionFindables.SketeBoard)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.SkateBoard) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.SkateBoard, 1);
                        }
                        if (gotitem == MissionFindables.MagicStick)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.MagicStick) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.MagicStick, 1);
                        }
                        if (gotitem == MissionFindables.Baseballstick)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.BaseBallStick) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.BaseBallStick, 1);
                        }
                        if (gotitem == MissionFindables.Aquaweapon)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.AquaWeapon) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.AquaWeapon, 1);
                        }
                        if (gotitem == MissionFindables.Sword)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Sward) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.Sward, 1);
                        }
                        if (gotitem == MissionFindables.Woodweapon)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.WoodWeapon) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.WoodWeapon, 1);
                        }
                        if (gotitem == MissionFindables.TapeRecorder)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.TapeRecorder) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.TapeRecorder, 1);
                        }
                        if (gotitem == MissionFindables.Rugbyball)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.RugbiBall) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.RugbiBall, 1);
                        }
                        if (gotitem == MissionFindables.Bigger)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Digger) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.Digger, 1);
                        }
                        if (gotitem == MissionFindables.Axe)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Axe) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.Axe, 1);
                        }
                    }
                }
                // The completion check runs on every call, even when the item matched nothing.
                if (gm.Slot1Mission.rc >= gm.Slot1Mission.c)
                {
                    gm.Slot1Mission.a = true;
                    gm.Slot1Mission.rc = 0;
                    GameDataHandler.Instance.AddGold(gm.Slot1Mission.rg);
                    gm.Mission1Achieved();
                }
            }
            // Slot 2 counts the same way as slot 1, per matching fi entry, with its completion
            // check run on every call.
            if (gm.Slot2Mission.d && !gm.Slot2Mission.a && gm.Slot2Mission.mty == MissionType.Find)
            {
                for (int i = 0; i < gm.Slot2Mission.fi.Length; i++)
                {
                    if ((int)gotitem == gm.Slot2Mission.fi[i])
                    {
                        gm.Slot2Mission.rc += 1;
                        M2Progress = gm.Slot2Mission.rc;
                        // Slot 2 unlocks KingCrown, Shield, ThorHammer, TribleCrown and Fan
                        // without checking lock status; the remaining items keep the lock-status
                        // check.
                        if (gotitem == MissionFindables.kingcrown)
                        {
                            GameDataHandler.Instance.UnlockHeadProp(HeadDecors.KingCrown, 1);
                        }

                        if (gotitem == MissionFindables.shield)
                        {
                            GameDataHandler.Instance.UnlockTailProp(TailDecors.Shield, 1);
                        }
                        if (gotitem == MissionFindables.thorhammer)
                        {
                            GameDataHandler.Instance.UnlockHandProp(HandDecors.ThorHammer, 1);
                        }
                        if (gotitem == MissionFindables.tribalhat)
                        {
                            GameDataHandler.Instance.UnlockHeadProp(HeadDecors.TribleCrown, 1);
                        }
                        if (gotitem == MissionFindables.fanblade)
                        {
                            GameDataHandler.Instance.UnlockTailProp(TailDecors.Fan, 1);
                        }

                        if (gotitem == MissionFindables.PirateHat)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.PirateHat) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.PirateHat, 1);
                        }
                        if (gotitem == MissionFindables.WitchHat)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.WitchHat) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.WitchHat, 1);
                        }


                        if (gotitem == MissionFindables.HeadPhones)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.HeadPhones) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.HeadPhones, 1);
                        }


                        if (gotitem == MissionFindables.LeafCrown)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.LeafCrown) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.LeafCrown, 1);
                        }


                        if (gotitem == MissionFindables.SwordBelt)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.SwardBelt) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.SwardBelt, 1);
                        }
                        if (gotitem == MissionFindables.Boost)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Boost) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Boost, 1);
                        }
                        if (gotitem == MissionFindables.Ornament)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Ornament) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Ornament, 1);
                        }
                        if (gotitem == MissionFindables.Joker)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Joker) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Joker, 1);
                        }
                        if (gotitem == MissionFindables.Belt)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Belt) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Belt, 1);
                        }
                        if (gotitem == MissionFindables.Ring)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Ring) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Ring, 1);
                        }


                        if (gotitem == MissionFindables.Spoon)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Spoon) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.Spoon, 1);
                        }
                        if (gotitem == MissionFindables.SketeBoard)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.SkateBoard) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.SkateBoard, 1);
                        }
                        if (gotitem == MissionFindables.MagicStick)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.MagicStick) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.MagicStick, 1);
                        }
                        if (gotitem == MissionFindables.Baseballstick)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.BaseBallStick) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.BaseBallStick, 1);
                        }
                        if (gotitem == MissionFindables.Aquaweapon)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.AquaWeapon) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.AquaWeapon, 1);
                        }
                        if (gotitem == MissionFindables.Sword)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Sward) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.Sward, 1);
                        }
                        if (gotitem == MissionFindables.Woodweapon)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.WoodWeapon) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.WoodWeapon, 1);
                        }
                        if (gotitem == MissionFindables.TapeRecorder)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.TapeRecorder) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.TapeRecorder, 1);
                        }
                        if (gotitem == MissionFindables.Rugbyball)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.RugbiBall) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.RugbiBall, 1);
                        }
                        if (gotitem == MissionFindables.Bigger)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Digger) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.Digger, 1);
                        }
                        if (gotitem == MissionFindables.Axe)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Axe) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.Axe, 1);
                        }
                    }
                }
                if (gm.Slot2Mission.rc >= gm.Slot2Mission.c)
                {
                    gm.Slot2Mission.a = true;
                    gm.Slot2Mission.rc = 0;
                    GameDataHandler.Instance.AddGold(gm.Slot2Mission.rg);
                    gm.Mission2Achieved();
                }
            }
            // Slot 3 follows slot 2, and it also unlocks Boost without checking lock status.
            if (gm.Slot3Mission.d && !gm.Slot3Mission.a && gm.Slot3Mission.mty == MissionType.Find)
            {
                for (int i = 0; i < gm.Slot3Mission.fi.Length; i++)
                {
                    if ((int)gotitem == gm.Slot3Mission.fi[i])
                    {
                        gm.Slot3Mission.rc += 1;
                        M3Progress = gm.Slot3Mission.rc;
                        if (gotitem == MissionFindables.kingcrown)
                        {
                            GameDataHandler.Instance.UnlockHeadProp(HeadDecors.KingCrown, 1);
                        }
                        if (gotitem == MissionFindables.shield)
                        {
                            GameDataHandler.Instance.UnlockTailProp(TailDecors.Shield, 1);
                        }
                        if (gotitem == MissionFindables.thorhammer)
                        {
                            GameDataHandler.Instance.UnlockHandProp(HandDecors.ThorHammer, 1);
                        }
                        if (gotitem == MissionFindables.tribalhat)
                        {
                            GameDataHandler.Instance.UnlockHeadProp(HeadDecors.TribleCrown, 1);
                        }
                        if (gotitem == MissionFindables.fanblade)
                        {
                            GameDataHandler.Instance.UnlockTailProp(TailDecors.Fan, 1);
                        }

                        if (gotitem == MissionFindables.PirateHat)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.PirateHat) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.PirateHat, 1);
                        }
                        if (gotitem == MissionFindables.WitchHat)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.WitchHat) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.WitchHat, 1);
                        }


                        if (gotitem == MissionFindables.HeadPhones)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.HeadPhones) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.HeadPhones, 1);
                        }


                        if (gotitem == MissionFindables.LeafCrown)
                        {
                            if (GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.LeafCrown) > 0)
                                GameDataHandler.Instance.UnlockHeadProp(HeadDecors.LeafCrown, 1);
                        }


                        if (gotitem == MissionFindables.SwordBelt)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.SwardBelt) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.SwardBelt, 1);
                        }
                        if (gotitem == MissionFindables.Boost)
                        {
                            GameDataHandler.Instance.UnlockTailProp(TailDecors.Boost, 1);
                        }
                        if (gotitem == MissionFindables.Ornament)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Ornament) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Ornament, 1);
                        }
                        if (gotitem == MissionFindables.Joker)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Joker) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Joker, 1);
                        }
                        if (gotitem == MissionFindables.Belt)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Belt) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Belt, 1);
                        }
                        if (gotitem == MissionFindables.Ring)
                        {
                            if (GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Ring) > 0)
                                GameDataHandler.Instance.UnlockTailProp(TailDecors.Ring, 1);
                        }


                        if (gotitem == MissionFindables.Spoon)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Spoon) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.Spoon, 1);
                        }
                        if (gotitem == MissionFindables.SketeBoard)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.SkateBoard) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.SkateBoard, 1);
                        }
                        if (gotitem == MissionFindables.MagicStick)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.MagicStick) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.MagicStick, 1);
                        }
                        if (gotitem == MissionFindables.Baseballstick)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.BaseBallStick) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.BaseBallStick, 1);
                        }
                        if (gotitem == MissionFindables.Aquaweapon)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.AquaWeapon) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.AquaWeapon, 1);
                        }
                        if (gotitem == MissionFindables.Sword)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Sward) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.Sward, 1);
                        }
                        if (gotitem == MissionFindables.Woodweapon)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.WoodWeapon) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.WoodWeapon, 1);
                        }
                        if (gotitem == MissionFindables.TapeRecorder)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.TapeRecorder) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.TapeRecorder, 1);
                        }
                        if (gotitem == MissionFindables.Rugbyball)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.RugbiBall) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.RugbiBall, 1);
                        }
                        if (gotitem == MissionFindables.Bigger)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Digger) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.Digger, 1);
                        }
                        if (gotitem == MissionFindables.Axe)
                        {
                            if (GameDataHandler.Instance.GetHandPropLockStatus(HandDecors.Axe) > 0)
                                GameDataHandler.Instance.UnlockHandProp(HandDecors.Axe, 1);
                        }

                    }
                }
                if (gm.Slot3Mission.rc >= gm.Slot3Mission.c)
                {
                    gm.Slot3Mission.a = true;
                    gm.Slot3Mission.rc = 0;
                    GameDataHandler.Instance.AddGold(gm.Slot3Mission.rg);
                    gm.Mission3Achieved();
                }
            }
        }
    }
    /// <summary>
    /// Turns off all 32 prop objects (12 head, 12 hand and 8 tail) and clears sharkCanAttack.
    /// Unlike the Hide methods it does no null checks, so every prop field must be assigned in the
    /// Inspector or Awake throws.
    /// </summary>
    public void HideAllProps()
    {
        // sharkCanAttack is static, so any copy running this, including a remote one in its Awake,
        // clears it for the whole game.
        GameManagers.sharkCanAttack = false;
        Prop_KingCrown1.SetActive(false);
        Prop_KingCrown2.SetActive(false);

        Prop_TribleCrown1.SetActive(false);
        Prop_TribleCrown2.SetActive(false);

        Prop_PiretHat1.SetActive(false);
        Prop_PiretHat2.SetActive(false);

        Prop_WitchHat1.SetActive(false);
        Prop_WitchHat2.SetActive(false);

        Prop_HeadPhones1.SetActive(false);
        Prop_HeadPhones2.SetActive(false);

        Prop_LeafCrown1.SetActive(false);
        Prop_LeafCrown2.SetActive(false);

        Prop_ThorHammer.SetActive(false);
        Prop_Spoon.SetActive(false);
        Prop_SkateBoard.SetActive(false);
        Prop_MagicStick.SetActive(false);
        Prop_BaseBallstick.SetActive(false);
        Prop_AquaWepon.SetActive(false);
        Prop_Sword.SetActive(false);
        Prop_WoodWeapon.SetActive(false);
        Prop_TapeRecorder.SetActive(false);
        Prop_RubbyBall.SetActive(false);
        Prop_Digger.SetActive(false);
        Prop_Axe.SetActive(false);


        Prop_Shield.SetActive(false);
        Prop_FanBlade.SetActive(false);
        Prop_SwordBelt.SetActive(false);
        Prop_Boost.SetActive(false);
        Prop_Ornament.SetActive(false);
        Prop_Joker.SetActive(false);
        Prop_Belt.SetActive(false);
        Prop_Ring.SetActive(false);
    }

    /// <summary>
    /// Turns on both objects of the chosen head pair. Nothing else is hidden, so two head decors
    /// can be visible at once. None or any unlisted value does nothing, and there are no null
    /// checks.
    /// </summary>
    public void ShowPlayerProps(HeadDecors hditem)
    {
        if (hditem == HeadDecors.KingCrown)
        {
            Prop_KingCrown1.SetActive(true);
            Prop_KingCrown2.SetActive(true);
        }

        if (hditem == HeadDecors.TribleCrown)
        {
            Prop_TribleCrown1.SetActive(true);
            Prop_TribleCrown2.SetActive(true);
        }

        if (hditem == HeadDecors.PirateHat)
        {
            Prop_PiretHat1.SetActive(true);
            Prop_PiretHat2.SetActive(true);
        }

        if (hditem == HeadDecors.WitchHat)
        {
            Prop_WitchHat1.SetActive(true);
            Prop_WitchHat2.SetActive(true);
        }

        if (hditem == HeadDecors.HeadPhones)
        {
            Prop_HeadPhones1.SetActive(true);
            Prop_HeadPhones2.SetActive(true);
        }

        if (hditem == HeadDecors.LeafCrown)
        {
            Prop_LeafCrown1.SetActive(true);
            Prop_LeafCrown2.SetActive(true);
        }


    }
    /// <summary>
    /// Turns off both objects of the chosen pair, skipping any object that is unassigned or
    /// destroyed.
    /// </summary>
    public void HidePlayerProps(HeadDecors hditem)
    {
        if (hditem == HeadDecors.KingCrown)
        {
            if (Prop_KingCrown1)
                Prop_KingCrown1.SetActive(false);

            if (Prop_KingCrown2)
                Prop_KingCrown2.SetActive(false);
        }

        if (hditem == HeadDecors.TribleCrown)
        {
            if (Prop_TribleCrown1)
                Prop_TribleCrown1.SetActive(false);

            if (Prop_TribleCrown2)
                Prop_TribleCrown2.SetActive(false);
        }

        if (hditem == HeadDecors.PirateHat)
        {
            if (Prop_PiretHat1)
                Prop_PiretHat1.SetActive(false);

            if (Prop_PiretHat2)
                Prop_PiretHat2.SetActive(false);
        }

        if (hditem == HeadDecors.WitchHat)
        {
            if (Prop_WitchHat1)
                Prop_WitchHat1.SetActive(false);

            if (Prop_WitchHat2)
                Prop_WitchHat2.SetActive(false);
        }

        if (hditem == HeadDecors.HeadPhones)
        {
            if (Prop_HeadPhones1)
                Prop_HeadPhones1.SetActive(false);

            if (Prop_HeadPhones2)
                Prop_HeadPhones2.SetActive(false);
        }

        if (hditem == HeadDecors.LeafCrown)
        {
            if (Prop_LeafCrown1)
                Prop_LeafCrown1.SetActive(false);

            if (Prop_LeafCrown2)
                Prop_LeafCrown2.SetActive(false);
        }
    }

    /// <summary>
    /// Turns on one tail object, with no null check and without hiding other tail props.
    /// </summary>
    public void ShowPlayerProps(TailDecors titem)
    {
        if (titem == TailDecors.Shield)
        {
            Prop_Shield.SetActive(true);
        }

        if (titem == TailDecors.Fan)
        {
            Prop_FanBlade.SetActive(true);
        }

        if (titem == TailDecors.SwardBelt)
        {
            Prop_SwordBelt.SetActive(true);
        }

        if (titem == TailDecors.Boost)
        {
            Prop_Boost.SetActive(true);
        }

        if (titem == TailDecors.Ornament)
        {
            Prop_Ornament.SetActive(true);
        }
        if (titem == TailDecors.Joker)
        {
            Prop_Joker.SetActive(true);
        }

        if (titem == TailDecors.Belt)
        {
            Prop_Belt.SetActive(true);
        }

        if (titem == TailDecors.Ring)
        {
            Prop_Ring.SetActive(true);
        }
    }
    /// <summary>
    /// Photon RPC target. The decor arrives as its enum name, the string ToString gives, and is
    /// matched against head, tail and hand names in turn, turning on each match whose object
    /// exists. Most hand weapons also call canAttackTrue.
    /// </summary>
    [PunRPC]
    public void ShowPlayerProps(string propname)
    {
        // Head pairs are null-checked one object at a time, so a pair with only one object
        // assigned still shows that one.
        if (propname == HeadDecors.KingCrown.ToString())
        {
            if (Prop_KingCrown1)
                Prop_KingCrown1.SetActive(true);

            if (Prop_KingCrown2)
                Prop_KingCrown2.SetActive(true);
        }

        if (propname == HeadDecors.TribleCrown.ToString())
        {
            if (Prop_TribleCrown1)
                Prop_TribleCrown1.SetActive(true);

            if (Prop_TribleCrown2)
                Prop_TribleCrown2.SetActive(true);
        }

        if (propname == HeadDecors.PirateHat.ToString())
        {
            if (Prop_PiretHat1)
                Prop_PiretHat1.SetActive(true);

            if (Prop_PiretHat2)
                Prop_PiretHat2.SetActive(true);
        }

        if (propname == HeadDecors.WitchHat.ToString())
        {
            if (Prop_WitchHat1)
                Prop_WitchHat1.SetActive(true);

            if (Prop_WitchHat2)
                Prop_WitchHat2.SetActive(true);
        }

        if (propname == HeadDecors.HeadPhones.ToString())
        {
            if (Prop_HeadPhones1)
                Prop_HeadPhones1.SetActive(true);

            if (Prop_HeadPhones2)
                Prop_HeadPhones2.SetActive(true);
        }
        if (propname == HeadDecors.LeafCrown.ToString())
        {
            if (Prop_LeafCrown1)
                Prop_LeafCrown1.SetActive(true);

            if (Prop_LeafCrown2)
                Prop_LeafCrown2.SetActive(true);
        }




        //Tail Props
        if (propname == TailDecors.Shield.ToString() && Prop_Shield)
        {
            Prop_Shield.SetActive(true);
        }

        if (propname == TailDecors.Fan.ToString() && Prop_FanBlade)
        {
            Prop_FanBlade.SetActive(true);
        }

        if (propname == TailDecors.SwardBelt.ToString() && Prop_SwordBelt)
        {
            Prop_SwordBelt.SetActive(true);
        }

        if (propname == TailDecors.Boost.ToString() && Prop_Boost)
        {
            Prop_Boost.SetActive(true);
        }

        if (propname == TailDecors.Ornament.ToString() && Prop_Ornament)
        {
            Prop_Ornament.SetActive(true);
        }
        if (propname == TailDecors.Joker.ToString() && Prop_Joker)
        {
            Prop_Joker.SetActive(true);
        }

        if (propname == TailDecors.Belt.ToString() && Prop_Belt)
        {
            Prop_Belt.SetActive(true);
        }

        if (propname == TailDecors.Ring.ToString() && Prop_Ring)
        {
            Prop_Ring.SetActive(true);
        }



        if (propname == HandDecors.ThorHammer.ToString() && Prop_ThorHammer)
        {
            Prop_ThorHammer.SetActive(true);
            canAttackTrue();
        }
        if (propname == HandDecors.Spoon.ToString() && Prop_Spoon)
        {
            Prop_Spoon.SetActive(true);
            canAttackTrue();
        }
        // SkateBoard, TapeRecorder and RugbiBall are shown without calling canAttackTrue, so they
        // do not enable attacks here.
        if (propname == HandDecors.SkateBoard.ToString() && Prop_SkateBoard)
        {
            Prop_SkateBoard.SetActive(true);
        }
        if (propname == HandDecors.MagicStick.ToString() && Prop_MagicStick)
        {
            Prop_MagicStick.SetActive(true);
            canAttackTrue();
        }
        if (propname == HandDecors.BaseBallStick.ToString() && Prop_BaseBallstick)
        {
            Prop_BaseBallstick.SetActive(true);
            canAttackTrue();
        }
        if (propname == HandDecors.AquaWeapon.ToString() && Prop_AquaWepon)
        {
            Prop_AquaWepon.SetActive(true);
            canAttackTrue();
        }
        if (propname == HandDecors.Sward.ToString() && Prop_Sword)
        {
            Prop_Sword.SetActive(true);
            canAttackTrue();
        }

        if (propname == HandDecors.WoodWeapon.ToString() && Prop_WoodWeapon)
        {
            Prop_WoodWeapon.SetActive(true);
            canAttackTrue();
        }

        if (propname == HandDecors.TapeRecorder.ToString() && Prop_TapeRecorder)
        {
            Prop_TapeRecorder.SetActive(true);
        }

        if (propname == HandDecors.RugbiBall.ToString() && Prop_RubbyBall)
        {
            Prop_RubbyBall.SetActive(true);
        }

        if (propname == HandDecors.Digger.ToString() && Prop_Digger)
        {
            Prop_Digger.SetActive(true);
            canAttackTrue();
        }
        if (propname == HandDecors.Axe.ToString() && Prop_Axe)
        {
            Prop_Axe.SetActive(true);
            canAttackTrue();
        }
    }

    /// <summary>
    /// Sets the static sharkCanAttack only for the owning client's copy during a multiplayer match,
    /// outside the SharkUpgrade scene. A copy without a PhotonView, a single-player run or the
    /// SharkUpgrade scene leaves the flag unchanged.
    /// </summary>
    private void canAttackTrue()
    {
        if (SceneManager.GetActiveScene().name != "SharkUpgrade" && RPhotonController._ismultiplayermode && GetComponent<PhotonView>() != null && GetComponent<PhotonView>().isMine)
        {
            GameManagers.sharkCanAttack = true;
        }
    }

    /// <summary>
    /// Turns off the chosen tail object if it exists; other values do nothing.
    /// </summary>
    public void HidePlayerProps(TailDecors titem)
    {
        if (titem == TailDecors.Shield)
        {
            if (Prop_Shield)
                Prop_Shield.SetActive(false);
        }

        if (titem == TailDecors.Fan)
        {
            if (Prop_FanBlade)
                Prop_FanBlade.SetActive(false);
        }

        if (titem == TailDecors.SwardBelt)
        {
            if (Prop_SwordBelt)
                Prop_SwordBelt.SetActive(false);
        }

        if (titem == TailDecors.Boost)
        {
            if (Prop_Boost)
                Prop_Boost.SetActive(false);
        }

        if (titem == TailDecors.Ornament)
        {
            if (Prop_Ornament)
                Prop_Ornament.SetActive(false);
        }

        if (titem == TailDecors.Joker)
        {
            if (Prop_Joker)
                Prop_Joker.SetActive(false);
        }

        if (titem == TailDecors.Belt)
        {
            if (Prop_Belt)
                Prop_Belt.SetActive(false);
        }

        if (titem == TailDecors.Ring)
        {
            if (Prop_Ring)
                Prop_Ring.SetActive(false);
        }
    }

    /// <summary>
    /// Clears sharkCanAttack before turning on the hand object, and nothing in this overload sets
    /// it back. In this component only the string overload, through canAttackTrue, sets it true.
    /// </summary>
    public void ShowPlayerProps(HandDecors hitem)
    {
        GameManagers.sharkCanAttack = false;
        if (hitem == HandDecors.ThorHammer)
        {
            if (Prop_ThorHammer)
                Prop_ThorHammer.SetActive(true);
        }

        if (hitem == HandDecors.Spoon)
        {
            if (Prop_Spoon)
                Prop_Spoon.SetActive(true);
        }

        if (hitem == HandDecors.SkateBoard)
        {
            if (Prop_SkateBoard)
                Prop_SkateBoard.SetActive(true);
        }

        if (hitem == HandDecors.MagicStick)
        {
            if (Prop_MagicStick)
                Prop_MagicStick.SetActive(true);
        }

        if (hitem == HandDecors.BaseBallStick)
        {
            if (Prop_BaseBallstick)
                Prop_BaseBallstick.SetActive(true);
        }

        if (hitem == HandDecors.AquaWeapon)
        {
            if (Prop_AquaWepon)
                Prop_AquaWepon.SetActive(true);
        }

        if (hitem == HandDecors.Sward)
        {
            if (Prop_Sword)
                Prop_Sword.SetActive(true);
        }

        if (hitem == HandDecors.WoodWeapon)
        {
            if (Prop_WoodWeapon)
                Prop_WoodWeapon.SetActive(true);
        }

        if (hitem == HandDecors.TapeRecorder)
        {
            if (Prop_TapeRecorder)
                Prop_TapeRecorder.SetActive(true);
        }

        if (hitem == HandDecors.RugbiBall)
        {
            if (Prop_RubbyBall)
                Prop_RubbyBall.SetActive(true);
        }

        if (hitem == HandDecors.Digger)
        {
            if (Prop_Digger)
                Prop_Digger.SetActive(true);
        }
        if (hitem == HandDecors.Axe)
        {
            if (Prop_Axe)
                Prop_Axe.SetActive(true);
        }
    }
    /// <summary>
    /// Clears sharkCanAttack whatever item is hidden, even one that never enabled attacks, then
    /// turns off that item's object if it exists.
    /// </summary>
    public void HidePlayerProps(HandDecors hitem)
    {
        GameManagers.sharkCanAttack = false;
        if (hitem == HandDecors.ThorHammer && Prop_ThorHammer)
        {
            Prop_ThorHammer.SetActive(false);
        }

        if (hitem == HandDecors.Spoon && Prop_Spoon)
        {
            Prop_Spoon.SetActive(false);
        }

        if (hitem == HandDecors.SkateBoard && Prop_SkateBoard)
        {
            Prop_SkateBoard.SetActive(false);
        }

        if (hitem == HandDecors.MagicStick && Prop_MagicStick)
        {
            Prop_MagicStick.SetActive(false);
        }

        if (hitem == HandDecors.BaseBallStick && Prop_BaseBallstick)
        {
            Prop_BaseBallstick.SetActive(false);
        }

        if (hitem == HandDecors.AquaWeapon && Prop_AquaWepon)
        {
            Prop_AquaWepon.SetActive(false);
        }

        if (hitem == HandDecors.Sward && Prop_Sword)
        {
            Prop_Sword.SetActive(false);
        }

        if (hitem == HandDecors.WoodWeapon && Prop_WoodWeapon)
        {
            Prop_WoodWeapon.SetActive(false);
        }

        if (hitem == HandDecors.TapeRecorder && Prop_TapeRecorder)
        {
            Prop_TapeRecorder.SetActive(false);
        }

        if (hitem == HandDecors.RugbiBall && Prop_RubbyBall)
        {
            Prop_RubbyBall.SetActive(false);
        }

        if (hitem == HandDecors.Digger && Prop_Digger)
        {
            Prop_Digger.SetActive(false);
        }
        if (hitem == HandDecors.Axe && Prop_Axe)
        {
            Prop_Axe.SetActive(false);
        }
    }

    /// <summary>
    /// Maps an enum name back to HeadDecors by exact, case-sensitive comparison with ToString. Any
    /// other string, including null, returns None.
    /// </summary>
    public static HeadDecors GetHeadPropType(string propname)
    {
        if (propname == HeadDecors.HeadPhones.ToString())
            return HeadDecors.HeadPhones;

        if (propname == HeadDecors.KingCrown.ToString())
            return HeadDecors.KingCrown;

        if (propname == HeadDecors.LeafCrown.ToString())
            return HeadDecors.LeafCrown;

        if (propname == HeadDecors.PirateHat.ToString())
            return HeadDecors.PirateHat;

        if (propname == HeadDecors.TribleCrown.ToString())
            return HeadDecors.TribleCrown;

        if (propname == HeadDecors.WitchHat.ToString())
            return HeadDecors.WitchHat;

        return HeadDecors.None;
    }

    /// <summary>
    /// Same lookup for tail names: an exact match returns that TailDecors value, and anything else
    /// returns None.
    /// </summary>
    public static TailDecors GetTailPropType(string propname)
    {
        if (propname == TailDecors.Belt.ToString())
            return TailDecors.Belt;

        if (propname == TailDecors.Boost.ToString())
            return TailDecors.Boost;

        if (propname == TailDecors.Fan.ToString())
            return TailDecors.Fan;

        if (propname == TailDecors.Joker.ToString())
            return TailDecors.Joker;

        if (propname == TailDecors.Ornament.ToString())
            return TailDecors.Ornament;

        if (propname == TailDecors.Ring.ToString())
            return TailDecors.Ring;

        if (propname == TailDecors.Shield.ToString())
            return TailDecors.Shield;

        if (propname == TailDecors.SwardBelt.ToString())
            return TailDecors.SwardBelt;



        return TailDecors.None;
    }

    /// <summary>
    /// Same lookup for hand names: an exact match returns that HandDecors value, and anything else
    /// returns None.
    /// </summary>
    public static HandDecors GetHandPropType(string propname)
    {
        if (propname == HandDecors.AquaWeapon.ToString())
            return HandDecors.AquaWeapon;

        if (propname == HandDecors.Axe.ToString())
            return HandDecors.Axe;

        if (propname == HandDecors.BaseBallStick.ToString())
            return HandDecors.BaseBallStick;

        if (propname == HandDecors.Digger.ToString())
            return HandDecors.Digger;

        if (propname == HandDecors.MagicStick.ToString())
            return HandDecors.MagicStick;

        if (propname == HandDecors.RugbiBall.ToString())
            return HandDecors.RugbiBall;

        if (propname == HandDecors.SkateBoard.ToString())
            return HandDecors.SkateBoard;

        if (propname == HandDecors.Spoon.ToString())
            return HandDecors.Spoon;

        if (propname == HandDecors.Sward.ToString())
            return HandDecors.Sward;

        if (propname == HandDecors.TapeRecorder.ToString())
            return HandDecors.TapeRecorder;

        if (propname == HandDecors.ThorHammer.ToString())
            return HandDecors.ThorHammer;

        if (propname == HandDecors.WoodWeapon.ToString())
            return HandDecors.WoodWeapon;

        return HandDecors.None;
    }
}
