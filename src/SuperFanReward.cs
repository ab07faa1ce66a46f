/*
 * Shows a reward popup and grants the reward when the player accepts. Accepting records the
 * super-fan install key and shrinks the popup. When that tween completes, the page is hidden, 1000
 * gold and 10 diamonds are added, and the claim page opens. The claim page closes after three
 * seconds, then the daily bonus popup or the menu follows, depending on HasInstallKey. The
 * claimPage field links showClaimed to CloseOnClaimPop.
 */
using UnityEngine;

public class SuperFanReward : MonoBehaviour
{

    public smallSounds smallSound;
    /// <summary>
    /// Set in showClaimed from the top page after the claim page is shown; CloseOnClaimPop reads it
    /// three seconds later.
    /// </summary>
    GameObject claimPage;

	void OnEnable()
	{
		iTween.ScaleFrom(gameObject,iTween.Hash("x", 0.5f, "y", 0.5f, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
	}

    public void OnAcceptBtnClick()
    {
        PreMenuChecker.instance.SetSuperFanInstallKey();
        // iTween calls tweenComplete on this object when the shrink finishes, so the reward is
        // granted only after the animation.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "easetype", iTween.EaseType.easeInBack, "time", 0.5f,"OnComplete","tweenComplete","onCompleteTarget",gameObject));
        smallSound.playButtonSound();
    }

    void tweenComplete()
    {
        UIManager.instance.HideCurrentPage();
		GameDataHandler.Instance.AddGold(1000);
		GameDataHandler.Instance.AddDiamonds(10);
        Invoke("showClaimed",0);
	}

    void showClaimed()
    {
        UIManager.instance.ShowPage(PageType.SuperFanRewClaim, ShowType.Alone);
        Invoke("CloseOnClaimPop", 3);

        claimPage = UIManager.instance.GetCurrentPage();

        if (claimPage.name == "SuperFanRewardClaim")
        {
            UIManager.instance.blastEffect.transform.position = new Vector3(UIManager.instance.blastEffect.transform.position.x, 368.8f, UIManager.instance.blastEffect.transform.position.z);
        }
    }

   public void CloseOnClaimPop()
    {
        if (claimPage.name == "SuperFanRewardClaim")
        {
            // The completion message is sent to claimPage, so tweenComplete1 runs on a component
            // of that page.
            iTween.ScaleTo(claimPage, iTween.Hash("x", 0.5f, "y", 0.5f, "easetype", iTween.EaseType.easeInBack, "time", 0.5f, "OnComplete", "tweenComplete1", "onCompleteTarget", claimPage));
            UIManager.instance.blastEffect.transform.position = new Vector3(UIManager.instance.blastEffect.transform.position.x, -368.8f, UIManager.instance.blastEffect.transform.position.z);
        }
    }

    void tweenComplete1()
    {
        UIManager.instance.HideCurrentPage();
        if(PreMenuChecker.instance.HasInstallKey())
            DailyBonus.CheckToShowPopup();
        else
            PreMenuChecker.instance.LoadMenu();
    }

}
