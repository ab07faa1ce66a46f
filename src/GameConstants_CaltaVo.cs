/*
 * Holds the game's key strings, a remote time URL and the local save file path in one place; the
 * class has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameConstants_CaltaVo : MonoBehaviour
{			

	public const string MENUAD_DOWNLOADED = "last_download_time";

    /// <summary>
    /// Built from Application.persistentDataPath when the class is first used; unlike the const
    /// members it is a plain static field and can be reassigned.
    /// </summary>
    public static string LocalGameDataPath =  Application.persistentDataPath + "/GameData.dat";

    public const string INSTALLCOUNT_INCREASE = "CountIncreasedOnInstall";
    public const string CaltaVoAd = "caltavo_ad";
    public const string PreviousAdPkg = "previous_pkg";
    public const string NOTIFICATION_IDS = "NotificationIds";
    public const string CLOUD_DATA = "TwoHeadSharkPlayerData";
    public const string NOADS = "NoAdsRequired";
    public const string RATED = "RatedAlready";
    public const string HIGHSCORE_PGS = "PlayGameServicesHighScore";
    
    public const string LANGUAGE_INDEX = "LanguageIndex";
    
    public const string DATE_TIME_URL = "https://timeserver.example/time.php";

    public const string PROMOS_USED = "PromoSuccessCodes";
}
