using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup shown after the daily bonus is claimed. It shows the gold given and offers to double it
/// by watching a rewarded video; closing it goes on with the start-up flow.
/// </summary>
public class DailBonusRewardClaim : MonoBehaviour
{
    public static DailBonusRewardClaim instance;

    public Text RewardText;
    public GameObject DoubleRewardBtn;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        RewardText.text = DailyBonus.ClaimedReward.ToString();
        DoubleRewardBtn.SetActive(true);
    }

    public void OnDoubleRewardClick()
    {
        if (PluginManager.Instance)
        {
            PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.DailyBonusDoubeReward);
        }
    }

    /// <summary>
    /// Called by BridgeManager_Caltavo when the rewarded video has finished: the claimed gold is
    /// given once more. The button is hidden so it can be doubled only once.
    /// </summary>
    public void DoubleRewardSuccess()
    {
        GameDataHandler.Instance.AddGold(DailyBonus.ClaimedReward);
        RewardText.text = (DailyBonus.ClaimedReward * 2).ToString();
        DoubleRewardBtn.SetActive(false);
        if (PluginManager.Instance)
        {
            PluginManager.Instance.ShowToast(DailyBonus.ClaimedReward + " Coins added Sucessfully");
        }
    }

    public void OnCloseClick()
    {
        UIManager.instance.HideCurrentPage();
        DailyBonus.ContinueStartUp();
    }
}
