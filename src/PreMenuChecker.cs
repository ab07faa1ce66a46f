/*
 * On start it registers itself as the static instance and, after one second, shows the super-fan
 * reward page if that PlayerPrefs key was never set, or checks the daily bonus otherwise. It also
 * applies the saved sound on/off setting.
 */
using UnityEngine;

public class PreMenuChecker : MonoBehaviour {

    public UIManager uimanager;
    public static PreMenuChecker instance;
    // Use this for initialization
    void Start () {
        instance = this;
		
		if (!PlayerPrefs.HasKey("TwoHeadSharkSuperFanRewKey"))
		{
			Invoke("DisplaySuperFanPage", 1f);
		}
		else
		{
            Invoke("DisplayDailyRewards", 1f);
        }

        // soundBtn defaults to 1, so a fresh install starts with sound on, and writing it back
        // stores that default.
        if (PlayerPrefs.GetInt("soundBtn",1) == 1) {
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("soundBtn", 1);
        } else {
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("soundBtn", 0);
        }
    }

    public void SetSuperFanInstallKey()
    {
        PlayerPrefs.SetString("TwoHeadSharkSuperFanRewKey", "GameInstallSuccess");
    }

    public bool HasInstallKey()
    {
        return PlayerPrefs.HasKey("TwoHeadSharkSuperFanRewKey");
    }

    /// <summary>
    /// Returns true when the super-fan key is missing or DailyBonus.CheckToShowPopup returns true;
    /// both checks always run.
    /// </summary>
    public static bool CanILoadPreMenu()
    {
        bool canLoad = false;

        if (!PlayerPrefs.HasKey("TwoHeadSharkSuperFanRewKey"))
        {
            canLoad = true;
        }

        if (DailyBonus.CheckToShowPopup())
        {
            canLoad = true;
        }

        return canLoad;
    }

    void DisplaySuperFanPage()
    {
        uimanager.ShowPage(PageType.SuperFanReward, ShowType.Alone);
    }

    void DisplayDailyRewards()
    {
		DailyBonus.CheckToShowPopup();
    }

    public void LoadMenu()
    {
        print("===========================");
        SceneLoader.sceneloader.LoadNextScene("Menu");
    }
}
