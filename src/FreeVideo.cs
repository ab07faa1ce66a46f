/*
 * Keeps a saved flag that picks between a gold and a diamond reward, shows the matching localized
 * label, and asks for a rewarded video ad of the same kind. OnEnable sets the label from the flag,
 * ChangeStatus flips the flag and the label together, and OnVideoClick reads it to pick the ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeVideo : MonoBehaviour
{
    public Text DisplayText;

    /// <summary>
    /// Assigned in Start, so it is null until this object's Start has run.
    /// </summary>
    public static FreeVideo instance;

    // Use this for initialization
    void Start()
    {
        instance = this;
    }

    int GetStatus()
    {
        // On first use the key is written as 0, so the default reward is gold.
        if(!PlayerPrefs.HasKey("DHSharkRew"))
        {
            PlayerPrefs.SetInt("DHSharkRew", 0);
        }

        return PlayerPrefs.GetInt("DHSharkRew", 0);
    }

    void OnEnable()
    {
        if (GetStatus() == 0)
        {
            DisplayText.text = LanguageHandler.GetCurrentLanguageText("freegold");
        }
        else
        {
            DisplayText.text = LanguageHandler.GetCurrentLanguageText("freediamonds");
        }
    }

    public void ChangeStatus()
    {
        // A stored 0 becomes 1; any other value, not just 1, resets to 0.
        if(GetStatus() == 0)
        {
            PlayerPrefs.SetInt("DHSharkRew", 1);
            
            DisplayText.text = LanguageHandler.GetCurrentLanguageText("freediamonds");
        }
        else
        {
            PlayerPrefs.SetInt("DHSharkRew", 0);
            DisplayText.text = LanguageHandler.GetCurrentLanguageText("freegold");
        }
    }

    public void OnVideoClick()
    {
        if (GetStatus() == 0)
        {
            // If no PluginManager instance exists, the click does nothing.
            if (PluginManager.Instance)
            {
                PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.Coins);
            }
        }
        else
        {
            if (PluginManager.Instance)
            {
                PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.Diamonds);
            }
        }
    }
}
