/*
 * Drives the results screen shown after a run. On each enable it counts the visit and hides the
 * double-reward button if no gold was earned. It then uses iTween to animate earned gold, total
 * gold, diamonds, score and best score up from zero, writing each tweened integer into its Text
 * field through the Update* methods named in the onUpdate entries. Static counters gate a promo,
 * and button handlers start a purchase, a rewarded video, sharing or the move to the next scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCompletePage : MonoBehaviour {

	public static LevelCompletePage instance = null;
	
	public Text EarnedGold;
	public Text TotalGold;
	public Text EarnedScore;
	public Text BestScore;
	public Text SurvivalTime;
	public Text totalDiamonds;
	public GameObject DoubleReward;

	public GameObject ratePopup;
	public GameObject sharePopup;

	/// <summary>
	/// These counts are static, so they outlive each page instance for the whole run of the app.
	/// </summary>
	public static int LevelCompIAP_popupCount = 0;
	public static int showRateSharePopup = 0;
	public static int MissionCompletedCount = 0;

	void Awake(){
		instance = this;
	}

	void OnEnable(){

		LevelCompIAP_popupCount ++;
		// With no gold earned this session there is nothing to double, so the double-reward button
		// is hidden.
		if(PlayerProps.sessiongoldearned == 0)
		{
			DoubleReward.gameObject.SetActive(false);
		}

		// Keeps a saved counter cycling through 1 to 12: a missing key reads as 0 and becomes 1,
		// and a step from 12 to 13 is set back to 1.
		PlayerPrefs.SetInt("showSharksDiscountPopup", PlayerPrefs.GetInt("showSharksDiscountPopup")+1);
		if(PlayerPrefs.GetInt("showSharksDiscountPopup") >=13) {
			PlayerPrefs.SetInt("showSharksDiscountPopup", 1);
		}
		updateLCtext ();

		if(PluginManager.Instance){
			PluginManager.Instance.ShowLevelFailedInterstitialAd();
		}

		// Runs half a second after the server's level-failed ad delay, and only once server base
		// data has loaded.
		if(ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null)
			Invoke("showIAPpromoPopup", ServerDataHandler.Instance.BaseData.AdsDelay.LevelFailedDelay + 0.5f);

		MissionCompletedCount ++;
	}


	void	showIAPpromoPopup()
	{
		showRateSharePopup ++;
	}

	void OnApplicationFocus(bool focus)
	{
		// The promo shows on regaining focus only when the enable count is a multiple of 4, such
		// as the 4th and 8th visits.
		if(focus && LevelCompIAP_popupCount % 4 == 0 && UnityAdsHandler_CaltaVo.Instance)
		{
			UnityAdsHandler_CaltaVo.Instance.ShowPromo(PromoPlacement.LevelFail);
		}
	}

	public void UnlockAllSharks(){
		PluginManager.Instance.PurchaseProduct(14, PluginManager.InAppPriceType.Normal_Subscription);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("Unlock all Sharks Button Clicked_Level Complete");
	}

	public void doubleCoins()
	{
		// The old values are kept so both tweens start from what is already on screen. With 50
		// earned and 200 total, AddGold(50) runs, earned animates from 50 to 100, and total
		// animates from 200 to the stored total read after the add.
		int oldEarnedGold = PlayerProps.sessiongoldearned;
		int oldTotalGold = GameDataHandler.Instance.GetGold();
		GameDataHandler.Instance.AddGold(PlayerProps.sessiongoldearned);
		PlayerProps.sessiongoldearned = PlayerProps.sessiongoldearned*2;
		iTween.ValueTo(gameObject, iTween.Hash("from", oldEarnedGold, "to", PlayerProps.sessiongoldearned,"time",1.0f,"easetype","Linear",
		                                       "onUpdate","UpdateSessionGold"));
		iTween.ValueTo(gameObject, iTween.Hash("from", oldTotalGold, "to", GameDataHandler.Instance.GetGold(),"time",1.0f,"easetype","Linear",
		                                       "onUpdate","UpdateTotalGold"));
		DoubleReward.gameObject.SetActive (false);
	}

	public void updateLCtext()
	{
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", PlayerProps.sessiongoldearned,"time",1.0f,"easetype","Linear",
			                                       "onUpdate","UpdateSessionGold"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", GameDataHandler.Instance.GetGold(),"time",1.0f,"easetype","Linear",
			                                       "onUpdate","UpdateTotalGold"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", GameDataHandler.Instance.GetDiamond(),"time",1.0f,"easetype","Linear",
			                                       "onUpdate","UpdateTotalDiamonds"));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", PlayerProps.sessionscoreearned,"time",1.0f,"easetype","Linear",
		                                       "onUpdate","UpdateScore"));
		
		// A first-ever score becomes the best. After that the saved best is only raised, never
		// lowered.
		if(!PlayerPrefs.HasKey("BestScore")) PlayerPrefs.SetInt("BestScore",PlayerProps.sessionscoreearned);
		if(PlayerPrefs.GetInt("BestScore")<PlayerProps.sessionscoreearned){
			PlayerPrefs.SetInt("BestScore",PlayerProps.sessionscoreearned);
		}

		GameDataHandler.Instance.AddScore (PlayerProps.sessionscoreearned);
		int bestscore = PlayerPrefs.GetInt ("BestScore");
		iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", bestscore,"time",1.0f,"easetype","Linear",
		                                       "onUpdate","UpdateTotalScore"));


		// Argument 1, the quotient by 60, prints first and the remainder prints second, each
		// padded to two digits.
		SurvivalTime.text = string.Format ("{1:00}:{0:00}", PlayerProps.sessiontimesurvived % 60, PlayerProps.sessiontimesurvived / 60);
	}

	void UpdateSessionGold(int totalValue){
		EarnedGold.text = "" + totalValue;
	}
	void UpdateTotalGold(int totalValue){
		TotalGold.text = ""+totalValue;
	}
	void UpdateScore(int totalValue){
		EarnedScore.text = ""+totalValue;
	}
	void UpdateTotalScore(int totalValue){
		BestScore.text = ""+totalValue;
	}

	void UpdateTotalDiamonds(int totalValue){
		totalDiamonds.text = ""+totalValue;
	}

	public void showMoregames()
	{
		if(PluginManager.Instance)
		{
			PluginManager.Instance.MoreGames();
		}
	}
	public void on2xReward()
	{
		if(PluginManager.Instance)
		{
			PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_CaltaVo.LCDoubleReward);
		}
	}
	// Instead of loading GameScene directly, load "SharkUpgrade" by default.
	public void OnNextClick(){
		// Removes the last entry of the shared popup list, so that list must not be empty here.
		GameManagers.Instance.lastOpenedPopup.RemoveAt (GameManagers.Instance.lastOpenedPopup.Count - 1);
		Time.timeScale =1;
		Menu.ratePopUpPlacement = RatePopUpPlacement.Gameplay;
		SceneLoader.sceneloader.LoadNextScene("SharkUpgrade");
	}

	public void OnFbShareUnlockClick()
	{
        FacebookHandler_CaltaVo.Instance.Login (FacebookHandler_CaltaVo.SignIn.SHARE,null);
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage("FaceBook Share Button Clicked");
	}
	
}
