using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// Holds the player save (GameData) for the whole session. It lives on a persistent object, reads
/// the save file once in Awake, writes a fresh save on the first start, and writes the whole save
/// back after every change made through its methods.
/// </summary>
public class GameDataHandler : MonoBehaviour
{
    public static GameDataHandler Instance;

    public GameData GameData;

    public delegate void CoinsUpdate();
    /// <summary>
    /// Raised after every change of gold or diamonds, so open screens can refresh their counters.
    /// </summary>
    public event CoinsUpdate coinsupdated;

    /// <summary>
    /// Lock levels: 0 owned, 1 found/free to buy with gold, 2 locked (diamonds, purchase or missions).
    /// </summary>
    const int OWNED = 0;
    const int LOCKED = 2;

    /// <summary>
    /// Three mission slots take turns through one flattened mission list: slot 1 starts at 0,
    /// slot 2 at 1 and slot 3 at 2, and each completed mission moves its slot three ahead.
    /// </summary>
    const int MISSION_SLOTS = 3;
    const int MISSIONS_PER_ROW = 25;

    /// <summary>
    /// Hours from the first start until the second shark unlocks by itself (UpgradeSharkSelection
    /// counts DayToUnlockShark down in hours).
    /// </summary>
    const int SECOND_SHARK_FREE_HOURS = 24;

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        LoadGameData();
    }

    void OnApplicationPause(bool paused)
    {
        if (paused) SaveGameData();
    }

    void OnApplicationQuit()
    {
        SaveGameData();
    }

    #region Load and save

    void LoadGameData()
    {
        string path = GameConstants_CaltaVo.LocalGameDataPath;
        if (File.Exists(path))
        {
            GameData = JsonUtility.FromJson<GameData>(File.ReadAllText(path));
        }
        if (GameData == null || GameData.allsharkdata == null || GameData.allsharkdata.Length == 0)
        {
            GameData = CreateNewGameData();
            SetDefaultThemes();
            // A new save has no player name yet ("false", as every screen compares) and full volume.
            if (!PlayerPrefs.HasKey("playerName")) PlayerPrefs.SetString("playerName", "false");
            if (!PlayerPrefs.HasKey("gameVolume")) PlayerPrefs.SetFloat("gameVolume", 1f);
        }
        GameData.GameOpenedCount++;
        SaveGameData();
        GameData.assigned = true;
    }

    /// <summary>
    /// Writes the whole save. Fields that other scripts change directly on GameData are written
    /// with the next change made here.
    /// </summary>
    public void SaveGameData()
    {
        if (GameData == null) return;
        string path = GameConstants_CaltaVo.LocalGameDataPath;
        string folder = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(folder)) Directory.CreateDirectory(folder);
        File.WriteAllText(path, JsonUtility.ToJson(GameData));
    }

    GameData CreateNewGameData()
    {
        GameData data = new GameData();
        DateTime now = CurrentTime();

        // One entry per SharkType in enum order, so a shark's index is its SharkType value. The
        // first shark is owned; every other shark starts locked and is freed by missions
        // (UpgradeSharkSelection.CheckForLocks), diamonds or purchase.
        SharkType[] sharks = (SharkType[])Enum.GetValues(typeof(SharkType));
        data.allsharkdata = new GameData.SharkData[sharks.Length];
        for (int i = 0; i < sharks.Length; i++)
        {
            data.allsharkdata[i].sharkname = sharks[i].ToString();
            data.allsharkdata[i]._sharklocklevel = sharks[i] == SharkType.SHARK1 ? OWNED : LOCKED;
            data.allsharkdata[i].FinalSurvivalTime = -1;
            data.allsharkdata[i].FinalSharkSpeed = -1;
            data.allsharkdata[i].FinalBitePower = -1;
            data.allsharkdata[i]._assignedprops = new List<string>();
        }

        // Every prop starts locked; finding it in a mission drops it to 1 (buy with gold).
        data.allheadProps = NewProps(typeof(HeadDecors));
        data.alltailProps = NewProps(typeof(TailDecors));
        data.allhandProps = NewProps(typeof(HandDecors));

        data.m1 = 0;
        data.m2 = 1;
        data.m3 = 2;
        data.achuserlevel = 1;

        data.SubScriptionExpiryDate = string.Empty;
        data.lastBenfitGivenDate = string.Empty;
        data.DayToUnlockSet = string.Empty;
        data.DayToUnlockShark = JsonUtility.ToJson((GameData.JsonDateTime)now.AddHours(SECOND_SHARK_FREE_HOURS));
        // The golden door of the bonus level is open from the first start.
        data.TimeToDailyBonus = JsonUtility.ToJson((GameData.JsonDateTime)now);

        data.SinglePlayerCards = new List<GameData.Card>();
        data.MultiPlayerCards = new List<GameData.Card>();
        data.SinglePlayerCardsTobeFound = new List<int>();
        data.MultiPlayerCardsTobeFound = new List<int>();
        return data;
    }

    static GameData.PropData[] NewProps(Type decorEnum)
    {
        List<GameData.PropData> props = new List<GameData.PropData>();
        foreach (object item in Enum.GetValues(decorEnum))
        {
            if ((int)item == 0) continue; // None
            GameData.PropData prop = new GameData.PropData();
            prop._propname = item.ToString();
            prop._locklevel = LOCKED;
            props.Add(prop);
        }
        return props.ToArray();
    }

    /// <summary>
    /// Worlds are kept in PlayerPrefs (SelectLevel reads "ThemeN_Unlocked" as "true"/"false").
    /// The first world is open, the others wait for missions or a purchase.
    /// </summary>
    static void SetDefaultThemes()
    {
        for (int i = 1; i <= 5; i++)
        {
            string key = "Theme" + i + "_Unlocked";
            if (!PlayerPrefs.HasKey(key))
            {
                PlayerPrefs.SetString(key, i == 1 ? "true" : "false");
            }
        }
    }

    static DateTime CurrentTime()
    {
        return PluginManager.Instance ? PluginManager.Instance.CurrentDateTime : DateTime.Now;
    }

    #endregion

    #region Gold and diamonds

    public int GetGold()
    {
        return GameData.gold;
    }

    public int GetDiamond()
    {
        return GameData.diamonds;
    }

    public void AddGold(int amount)
    {
        GameData.gold += amount;
        OnBalanceChanged();
    }

    public void AddDiamonds(int amount)
    {
        GameData.diamonds += amount;
        OnBalanceChanged();
    }

    /// <summary>
    /// Callers check the balance first; an amount larger than the balance is refused and nothing
    /// changes, so the balance never goes below zero.
    /// </summary>
    public void DeductGold(int amount)
    {
        if (amount > GameData.gold) return;
        GameData.gold -= amount;
        OnBalanceChanged();
    }

    public void DeductDiamonds(int amount)
    {
        if (amount > GameData.diamonds) return;
        GameData.diamonds -= amount;
        OnBalanceChanged();
    }

    void OnBalanceChanged()
    {
        SaveGameData();
        if (coinsupdated != null) coinsupdated();
    }

    #endregion

    #region Sharks

    public int GetSharkLock(SharkType shark)
    {
        return GetSharkLock((int)shark);
    }

    public int GetSharkLock(int sharkindex)
    {
        return GameData.allsharkdata[sharkindex]._sharklocklevel;
    }

    /// <summary>
    /// Lowers the shark's lock level to the given one; a call never locks a shark again.
    /// </summary>
    public void UnlockShark(SharkType shark, int locklevel)
    {
        int i = (int)shark;
        if (locklevel < GameData.allsharkdata[i]._sharklocklevel)
        {
            GameData.allsharkdata[i]._sharklocklevel = locklevel;
        }
        SaveGameData();
    }

    public void UnlockAllSharks()
    {
        for (int i = 0; i < GameData.allsharkdata.Length; i++)
        {
            GameData.allsharkdata[i]._sharklocklevel = OWNED;
        }
        SaveGameData();
    }

    public void UnlockSecondShark()
    {
        UnlockShark(SharkType.SHARK2, OWNED);
    }

    /// <summary>
    /// Stats read below zero until the shark's base value is stored (see SHARK.FinalSurvivalTime).
    /// </summary>
    public int GetSharkSurvivalTime(int sharkindex)
    {
        return GameData.allsharkdata[sharkindex].FinalSurvivalTime;
    }

    public void SetSharkSurvivalTime(int sharkindex, int value)
    {
        GameData.allsharkdata[sharkindex].FinalSurvivalTime = value;
        SaveGameData();
    }

    public int GetSharkSpeed(int sharkindex)
    {
        return GameData.allsharkdata[sharkindex].FinalSharkSpeed;
    }

    public void SetSharkSpeed(int sharkindex, int value)
    {
        GameData.allsharkdata[sharkindex].FinalSharkSpeed = value;
        SaveGameData();
    }

    public int GetSharkBitePower(int sharkindex)
    {
        return GameData.allsharkdata[sharkindex].FinalBitePower;
    }

    public void SetSharkBitePower(int sharkindex, int value)
    {
        GameData.allsharkdata[sharkindex].FinalBitePower = value;
        SaveGameData();
    }

    #endregion

    #region Props

    public int GetHeadPropLockStatus(HeadDecors prop)
    {
        return GetPropLock(GameData.allheadProps, prop.ToString());
    }

    public int GetTailPropLockStatus(TailDecors prop)
    {
        return GetPropLock(GameData.alltailProps, prop.ToString());
    }

    public int GetHandPropLockStatus(HandDecors prop)
    {
        return GetPropLock(GameData.allhandProps, prop.ToString());
    }

    public void UnlockHeadProp(HeadDecors prop, int locklevel)
    {
        UnlockProp(GameData.allheadProps, prop.ToString(), locklevel);
    }

    public void UnlockTailProp(TailDecors prop, int locklevel)
    {
        UnlockProp(GameData.alltailProps, prop.ToString(), locklevel);
    }

    public void UnlockHandProp(HandDecors prop, int locklevel)
    {
        UnlockProp(GameData.allhandProps, prop.ToString(), locklevel);
    }

    static int GetPropLock(GameData.PropData[] props, string propname)
    {
        for (int i = 0; i < props.Length; i++)
        {
            if (props[i]._propname == propname) return props[i]._locklevel;
        }
        return LOCKED;
    }

    /// <summary>
    /// Lowers the prop's lock level only, so finding an owned prop again (PlayerProps.FoundItem,
    /// slots 2 and 3) does not lock it back to 1.
    /// </summary>
    void UnlockProp(GameData.PropData[] props, string propname, int locklevel)
    {
        for (int i = 0; i < props.Length; i++)
        {
            if (props[i]._propname == propname && locklevel < props[i]._locklevel)
            {
                props[i]._locklevel = locklevel;
            }
        }
        SaveGameData();
    }

    public void AssignPropToShark(int sharkindex, string propname)
    {
        List<string> props = GameData.allsharkdata[sharkindex]._assignedprops;
        if (!props.Contains(propname)) props.Add(propname);
        SaveGameData();
    }

    public void RemovePropToShark(int sharkindex, string propname)
    {
        GameData.allsharkdata[sharkindex]._assignedprops.RemoveAll(p => p == propname);
        SaveGameData();
    }

    public bool CheckPropOnShark(int sharkindex, string propname)
    {
        return GameData.allsharkdata[sharkindex]._assignedprops.Contains(propname);
    }

    #endregion

    #region Themes

    /// <summary>
    /// Same keys as SelectLevel.UnlockAllThemes, for scenes without the level selection screen.
    /// </summary>
    public void UnlockAllThemes()
    {
        PlayerPrefs.SetString("Theme2_Unlocked", "true");
        PlayerPrefs.SetString("Theme3_Unlocked", "true");
    }

    public void UnlockAntarticaTheme()
    {
        PlayerPrefs.SetString("Theme2_Unlocked", "true");
        PlayerPrefs.SetInt("SelectedTheme", 2);
    }

    #endregion

    #region Missions, score and level

    public int getM1()
    {
        return GameData.m1;
    }

    public int getM2()
    {
        return GameData.m2;
    }

    public int getM3()
    {
        return GameData.m3;
    }

    public void IncM1()
    {
        GameData.m1 = NextMission(GameData.m1);
        SaveGameData();
    }

    public void IncM2()
    {
        GameData.m2 = NextMission(GameData.m2);
        SaveGameData();
    }

    public void IncM3()
    {
        GameData.m3 = NextMission(GameData.m3);
        SaveGameData();
    }

    /// <summary>
    /// Moves a slot three missions ahead. Past the last mission row it starts the list over on
    /// the same slot position.
    /// </summary>
    static int NextMission(int current)
    {
        int next = current + MISSION_SLOTS;
        if (MissionsHandler.Instance && MissionsHandler.Instance.targetMissions != null)
        {
            int rows = MissionsHandler.Instance.targetMissions.Count;
            int row = next / MISSIONS_PER_ROW;
            if (row >= rows || next % MISSIONS_PER_ROW >= MissionsHandler.Instance.targetMissions[row].missionDetails.Count)
            {
                next = current % MISSION_SLOTS;
            }
        }
        return next;
    }

    /// <summary>
    /// Missions completed so far (GameManagers.AddPlayerMissCount counts them in GameData).
    /// </summary>
    public int GetMissionCount()
    {
        return GameData.missionscompleted;
    }

    /// <summary>
    /// Keeps the best session score.
    /// </summary>
    public void AddScore(int score)
    {
        if (score > GameData.highscore)
        {
            GameData.highscore = score;
        }
        SaveGameData();
    }

    public int GetHighScore()
    {
        return GameData.highscore;
    }

    /// <summary>
    /// One level per three completed missions (a full set of mission slots), starting at 1.
    /// </summary>
    public int GetUserPlayLevel()
    {
        GameData.achuserlevel = 1 + GameData.missionscompleted / MISSION_SLOTS;
        return GameData.achuserlevel;
    }

    #endregion
}
