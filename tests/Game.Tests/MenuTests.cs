// Jobs 4 to 15 and 32: the menu and its pages, played through the host from the first start, and
// the rules they rest on (paid products, promo codes, the offline subscription benefit).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Most tests start on the menu after the first-start reward and check two things: the balances
	/// written to the save file (Saved) and the last label text the host printed (Shown).
	/// </summary>
	public class MenuTests
	{
		static Play StartInMenu(bool offline = false)
		{
			// The offline flag goes to the Play; the steps match LevelTests' first start.
			return new Play(offline: offline).Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6");
		}

		static GameData Saved(Play play)
		{
			return JsonUtility.FromJson<GameData>(File.ReadAllText(Path.Combine(play.DataDir, "GameData.dat")));
		}

		/// <summary>The last text the host printed for that label.</summary>
		static string Shown(Play play, string label)
		{
			string last = null;
			// Every line is scanned and the last match kept, so Shown gives the latest text, or
			// null if the label never printed.
			foreach (string line in play.Text.Split('\n'))
				if (line.StartsWith("[" + label + "] ")) last = line.Substring(label.Length + 3).TrimEnd('\r');
			return last;
		}

		/// <summary>Runs the lines and answers what the game logged meanwhile.</summary>
		static string Logged(Play play, params string[] lines)
		{
			// Console.Out is swapped for a StringWriter and put back in finally even if Do throws,
			// so only output written while these lines ran is returned.
			TextWriter was = Console.Out;
			StringWriter log = new StringWriter();
			Console.SetOut(log);
			try { play.Do(lines); }
			finally { Console.SetOut(was); }
			return log.ToString();
		}

		static string Json(DateTime date)
		{
			// The save keeps dates as GameData.JsonDateTime JSON, so test dates are converted the
			// same way before being stored.
			return JsonUtility.ToJson((GameData.JsonDateTime)date);
		}

		[Fact]
		public void TheMenuShowsTheBalanceSavesTheNameAndItsLoginButtonsWaitForTheTermsTick()
		{
			Play play = StartInMenu();
			// A new save shows 1000 gold and the name "Player".
			Assert.Equal("1000", Shown(play, "GoldCoins"));
			Assert.Equal("Player", Shown(play, "PlayerName"));
			play.Do("click Menu.openEnterNamePopup", "click SettingsNameText/Text.set_text Bob", "click Menu.onSettingsEnterNameClick");
			Assert.Equal("Bob", Shown(play, "PlayerName"));
			Assert.Equal("Bob", PlayerPrefs.GetString("playerName"));

			// With the tick pressed once, the guest button leaves MenuPageBtns unset; after the
			// second press below, it logs in as guest.
			play.Do("click LoginPageScript.TickBrnPressed", "click GuestBtn/Button.OnPointerClick");
			Assert.False(PlayerPrefs.HasKey("MenuPageBtns"));
			string log = Logged(play, "click LoginPageScript.TickBrnPressed", "click LoginPageScript.PrivacyBtnClick",
				"click GuestBtn/Button.OnPointerClick", "wait 2");
			// The privacy button opens the privacy policy page.
			Assert.Contains("OpenURL: https://studio.example/privacypolicy.html", log);
			Assert.Equal("true", PlayerPrefs.GetString("MenuPageBtns"));
			Assert.Equal((int)LoginHandler.LoginType.GUEST, PlayerPrefs.GetInt("LoginType"));
			// Splitting on the marker yields one more part than there are markers, so 2 means the
			// Menu scene loaded twice: at start and after the guest login.
			Assert.Equal(2, play.Text.Split("== scene Menu").Length - 1);
			Assert.Equal("Bob", Shown(play, "PlayerName"));
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void TheShopConverts500GoldToADiamondAndBackAndRefusesTooLittleGold()
		{
			Play play = StartInMenu().Do("click Menu.OnGoldClick", "click Shop.OnConversionClick", "click Shop.ToDiamond");
			// Converting 500 gold to 1 diamond takes 1000 → 500 gold and 10 → 11 diamonds; ToGold
			// reverses it.
			Assert.Contains("[Result] 500 Gold converted to 1 Diamond", play.Text);
			Assert.Equal(500, Saved(play).gold);
			Assert.Equal(11, Saved(play).diamonds);
			play.Do("click Shop.ToGold");
			Assert.Equal(1000, Saved(play).gold);
			Assert.Equal(10, Saved(play).diamonds);

			// From 1000: the first two conversions reach 0 gold and 12 diamonds, and the third is
			// refused with balances unchanged.
			play.Do("click Shop.ToDiamond", "click Shop.ToDiamond", "click Shop.ToDiamond");
			Assert.Equal("Not enough Gold", Shown(play, "Result"));
			Assert.Equal(0, Saved(play).gold);
			Assert.Equal(12, Saved(play).diamonds);
		}

		[Fact]
		public void UnpaidPurchasesGrantNothingAndAPaidOneGrantsItsProduct()
		{
			Play play = StartInMenu();
			// Clicks on four paid products and one purchase cancel; none of them completes a
			// payment.
			string log = Logged(play, "click Menu.OnGoldClick", "click Shop.GoldKettlePackClick", "click Menu.OncloseShopCLick",
				"click Menu.OnStoreClick", "click Store.OnNoAdsClick", "click Store.HideMe",
				"click UIManager.ShowPage TwoLakhCoins Alone", "click twoLakhCoins.buyTwoLakhCoins", "click twoLakhCoins.cancleBtn",
				"click UIManager.ShowPage BuyAllSharks Alone", "click unlockAllSharksScript.buyAllSharks");
			Assert.Contains("purchase of gold_200000_pack declined", log);
			Assert.Contains("purchase of unlock_all_sharks declined", log);
			Assert.Equal("Purchase Failed", Shown(play, "ToastText"));
			// A scene's button can't reach the persistent managers that grant paid content.
			Assert.Contains("no active BridgeManager_Caltavo.RestorePurchases", play.Do("click BridgeManager_Caltavo.RestorePurchases 14").Text);
			Assert.Contains("no active GameDataHandler.AddGold", play.Do("click GameDataHandler.AddGold 99999").Text);
			Assert.Equal(1000, Saved(play).gold);
			Assert.False(Saved(play).NoadsPurchased);
			// Shark 1 is still at lock level 2, so no shark was unlocked.
			Assert.Equal(2, Saved(play).allsharkdata[1]._sharklocklevel);

			// Only a completed purchase grants: 1000 + 200000 = 201000 gold.
			Assert.True(UnityPurchasing.TestCompletePurchase("gold_200000_pack"));
			Assert.Equal(201000, Saved(play).gold);
		}

		[Fact]
		public void APaidProductIsGrantedByItsGroupThroughRestorePurchases()
		{
			Play play = StartInMenu();
			// Each product is completed through the purchasing module, which reports success for
			// each.
			foreach (string id in new[] { "gold_kettle_pack", "diamond_kettle_pack", "unlock_all_sharks", "prop_headphones", "no_ads", "unlock_all_worlds", "contest_subscription_monthly" })
				Assert.True(UnityPurchasing.TestCompletePurchase(id));
			GameData saved = Saved(play);
			// 5000 gold and 50 diamonds from the packs, the subscription's first day 50 gold and 2 diamonds.
			Assert.Equal(1000 + 5000 + 50, saved.gold);
			Assert.Equal(10 + 50 + 2, saved.diamonds);
			// Unlock all sharks sets every shark's lock level to 0.
			Assert.All(saved.allsharkdata, shark => Assert.Equal(0, shark._sharklocklevel));
			Assert.Equal(0, GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.HeadPhones));
			Assert.True(saved.NoadsPurchased);
			// Unlocking all worlds shows up as the Theme3_Unlocked key.
			Assert.Equal("true", PlayerPrefs.GetString("Theme3_Unlocked"));
			Assert.True(saved.IsSubscription50Purchased);
			Assert.Equal(BridgeManager_Caltavo.Monthly, saved.SubscriptionType);
			// The monthly subscription's expiry is more than 25 days ahead.
			Assert.True((DateTime)JsonUtility.FromJson<GameData.JsonDateTime>(saved.SubScriptionExpiryDate) > DateTime.Now.AddDays(25));
		}

		[Fact]
		public void TheFreeGoldVideoPaysGoldThenOffersDiamonds()
		{
			Play play = StartInMenu().Do("click FreeVideo.OnVideoClick");
			// The video alternates: first +200 gold (1000 → 1200) and the label offers diamonds,
			// then +1 diamond (10 → 11) and the label offers gold again.
			Assert.Equal(1200, Saved(play).gold);
			Assert.Equal("Free Diamonds", Shown(play, "FreeVideoText"));
			play.Do("click FreeVideo.OnVideoClick");
			Assert.Equal(11, Saved(play).diamonds);
			Assert.Equal("Free Gold", Shown(play, "FreeVideoText"));
		}

		[Fact]
		public void AnUnknownPromoCodeFromTheSettingsIsRefused()
		{
			Play play = StartInMenu().Do("click Menu.OnSettingsClick", "click Settings_Menu.OnPromoClick");
			Assert.True(GameObject.Find("PromoCodePopup").activeInHierarchy);
			play.Do("click PromoText/Text.set_text NOSUCHCODE", "click Menu.PromoCodeBtnClick");
			// The unknown code changes no balance and records no used code.
			Assert.Equal(1000, Saved(play).gold);
			Assert.Equal(10, Saved(play).diamonds);
			Assert.False(PlayerPrefs.HasKey("PromoSuccessCodes"));
		}

		[Fact]
		public void APromoCodeFromTheServerWorksOnceAndNotAfterItsExpiry()
		{
			Play play = StartInMenu();
			// The server's expiry dates use this day-month-year#time form.
			string format = "dd-MM-yyyy#HH:mm:ss";
			List<GamePromo> promos = ServerDataHandler.Instance.BaseData.GamePromo;
			// Codes are added to the loaded server data, so the menu checks them without a server.
			promos.Add(new GamePromo { Promocode = "SharkDay", Data = "Diamonds", PromoCodeExpityDate = DateTime.Now.AddDays(1).ToString(format, CultureInfo.InvariantCulture) });
			promos.Add(new GamePromo { Promocode = "OldDay", Data = "Coins", PromoCodeExpityDate = DateTime.Now.AddDays(-1).ToString(format, CultureInfo.InvariantCulture) });

			// The lowercase "sharkday" matches "SharkDay", and it adds 500 diamonds: 10 → 510.
			play.Do("click Menu.openPromoCodePopup", "click PromoText/Text.set_text sharkday", "click Menu.PromoCodeBtnClick");
			Assert.Equal(510, Saved(play).diamonds);
			play.Do("click Menu.PromoCodeBtnClick");
			Assert.Equal("Promo code is already Used", Shown(play, "ToastText"));
			Assert.Equal(510, Saved(play).diamonds);

			// OLDDAY expired a day ago, so gold stays at 1000.
			play.Do("click PromoText/Text.set_text OLDDAY", "click Menu.PromoCodeBtnClick");
			Assert.Equal("promo code got expired", Shown(play, "ToastText"));
			Assert.Equal(1000, Saved(play).gold);
		}

		[Fact]
		public void TheMenuPaysASavedSubscriptionsDaysWhileOfflineOncePerDay()
		{
			Play first = StartInMenu();
			// A weekly subscription is saved, expiring in 5 days, with its benefit last paid 2
			// days ago.
			GameData data = GameDataHandler.Instance.GameData;
			data.IsSubscription50Purchased = true;
			data.SubscriptionType = BridgeManager_Caltavo.Weekly;
			data.SubScriptionExpiryDate = Json(DateTime.Now.AddDays(5));
			data.lastBenfitGivenDate = Json(DateTime.Now.AddDays(-2));
			GameDataHandler.Instance.SaveGameData();

			// A start online pays no offline benefit: gold stays 1000.
			Play online = new Play(first.DataDir).Do("wait 3");
			Assert.Equal(1000, Saved(online).gold);
			Play later = new Play(first.DataDir, offline: true).Do("wait 3");
			Assert.Equal("Menu", SceneManager.GetActiveScene().name);
			// Offline, the two unpaid days pay 2 × 50 gold and 2 × 2 diamonds.
			Assert.Equal(1000 + 2 * 50, Saved(later).gold);
			Assert.Equal(10 + 2 * 2, Saved(later).diamonds);
			// Another offline start on the same day pays nothing more.
			Play again = new Play(first.DataDir, offline: true).Do("wait 3");
			Assert.Equal(1100, Saved(again).gold);
		}

		[Fact]
		public void AnExpiredSubscriptionTakesBackNoAdsUnlessNoAdsWasBought()
		{
			StartInMenu(offline: true);
			GameData data = GameDataHandler.Instance.GameData;
			data.IsSubscription50Purchased = true;
			data.SubscriptionType = BridgeManager_Caltavo.Monthly;
			data.SubScriptionExpiryDate = Json(DateTime.Now.AddDays(-1));
			data.lastBenfitGivenDate = Json(DateTime.Now.AddDays(-3));
			data.NoadsPurchased = true;
			// The gold kettle pack adds 5000 to the new save's 1000.
			UnityPurchasing.TestCompletePurchase("gold_kettle_pack");
			BridgeManager_Caltavo.Instance.Give_OfflineSubscriptionBenifit();
			Assert.False(data.NoadsPurchased);
			// The expired subscription takes NoAds back, and gold stays 6000, so no days were
			// paid.
			Assert.Equal(6000, data.gold);

			UnityPurchasing.TestCompletePurchase("no_ads");
			// With the no_ads product bought, the same check leaves NoAds on.
			BridgeManager_Caltavo.Instance.Give_OfflineSubscriptionBenifit();
			Assert.True(data.NoadsPurchased);
		}

		[Fact]
		public void SettingsSaveTheSoundAndVolumeAndSwitchTabs()
		{
			Play play = StartInMenu().Do("click Menu.OnSettingsClick", "click Settings_Menu.onSoundClick");
			Assert.Equal("Sound On", Shown(play, "SoundBtnText"));
			Assert.Equal(0, PlayerPrefs.GetInt("soundBtn"));
			play.Do("click Settings_Menu.OnTabAboutClick");
			Assert.True(GameObject.Find("AboutTab").activeInHierarchy);
			// GameObject.Find returns only active objects, so null shows the profile tab was
			// hidden by the about tab.
			Assert.Null(GameObject.Find("ProfileTab"));
			play.Do("click VolumeSlider/Slider.set_value 0.5", "click Settings_Menu.OnCloseClick");
			Assert.Equal(0.5f, PlayerPrefs.GetFloat("gameVolume"));
			// The settings page is closed, so Find returns null.
			Assert.Null(GameObject.Find("Settings"));
		}

		[Fact]
		public void ChoosingALanguageChangesTheObservedTextsAndIsSaved()
		{
			Play play = StartInMenu();
			Assert.Equal("Great White", Shown(play, "SharkName"));
			try
			{
				// Dropdown index 1 is Spanish; the caption and shark name change and the index is
				// saved.
				play.Do("click Menu.OnLanguageClick", "click Dropdown.set_value 1");
				Assert.Equal("Español", Shown(play, "LanguageCaption"));
				Assert.Equal("Gran Tiburón Blanco", Shown(play, "SharkName"));
				Assert.Equal(1, PlayerPrefs.GetInt(GameConstants_CaltaVo.LANGUAGE_INDEX));
				play.Do("click UIManager.HideCurrentPage", "click Menu.OnSettingsClick");
				Assert.Equal("Conectar", Shown(play, "SettingsFbLoginText"));
			}
			finally
			{
				// The language lives in a singleton that outlives this Play, so it is set back for
				// the tests that follow.
				LanguageHandler.Instance.SetLanguageIndex("English");
			}
		}

		[Fact]
		public void TheProfileShowsTheSavedNumbers()
		{
			Play first = StartInMenu();
			// These changes are saved, so a restart on the same folder shows them in the profile.
			GameDataHandler.Instance.UnlockShark(SharkType.SHARK3, 0);
			GameDataHandler.Instance.UnlockHeadProp(HeadDecors.KingCrown, 0);
			GameDataHandler.Instance.AddScore(1234);

			Play play = new Play(first.DataDir).Do("wait 3", "click Menu.OnSettingsClick");
			GameData saved = Saved(play);
			Assert.Equal("Player", Shown(play, "ProfileName"));
			// The unlocked SHARK3 makes 2 of 10 sharks, KingCrown 1 of 26 accessories, and 1234
			// the high score.
			Assert.Equal("2 / 10", Shown(play, "ProfileSharks"));
			Assert.Equal("1 / 26", Shown(play, "ProfileAccessories"));
			Assert.Equal(saved.highscore.ToString(), Shown(play, "ProfileHighScore"));
			Assert.Equal("1234", Shown(play, "ProfileHighScore"));
			Assert.Equal(saved.missionscompleted.ToString(), Shown(play, "ProfileMissions"));
			Assert.Equal(saved.gold.ToString(), Shown(play, "ProfileGold"));
			Assert.Equal(saved.diamonds.ToString(), Shown(play, "ProfileDiamonds"));
		}

		[Fact]
		public void SignInIsRefusedByTheStandInsAndSignOutWorks()
		{
			Play play = StartInMenu();
			// Each sign-in here fails: the Facebook connection is cancelled, Twitter shows Login
			// Failed and Google Play stays signed out.
			Assert.Contains("FB login: cancelled", Logged(play, "click Menu.OnFConnectClick"));
			Assert.False(FB.IsLoggedIn);
			play.Do("click TwitterBtn/Button.OnPointerClick");
			Assert.Equal("Login Failed", Shown(play, "ToastText"));
			Assert.Equal(LoginHandler.LoginType.NONE, LoginHandler.Instance.getAuthenticatedType());
			play.Do("click Menu.OnGPlusClick");
			Assert.False(GooglePlayGamesHandler.Instance.isSignIn);
			Assert.Equal("Sign In", Shown(play, "GSignText"));

			// This static switch makes sign-in succeed; finally resets it because statics outlive
			// a Play.
			Social.TestSignInSucceeds = true;
			try
			{
				play.Do("click Menu.OnGPlusClick");
				Assert.Equal("Sign Out", Shown(play, "GSignText"));
				play.Do("click Menu.OnSettingsClick", "click Profile_SignOut.OnClickSignOut");
				Assert.False(GooglePlayGamesHandler.Instance.isSignIn);
				Assert.Equal("Sign In", Shown(play, "GSignText"));
			}
			finally
			{
				Social.TestSignInSucceeds = false;
			}
			// A Facebook logout while the settings are open gives no first-login gold.
			FacebookHandler_CaltaVo.Instance.LogOut();
			Assert.Equal(1000, Saved(play).gold);
			Assert.False(PlayerPrefs.HasKey("DHSharkFBFirstLogin"));
		}

		[Fact]
		public void TheLoginPagesFacebookButtonSignsInWhenFacebookIsAlreadyLoggedIn()
		{
			Play play = StartInMenu();
			// The static login switch is reset and Facebook logged out in finally so later tests
			// start logged out.
			FB.TestLoginSucceeds = true;
			try
			{
				play.Do("click Menu.OnFConnectClick", "click FbBtn/Button.OnPointerClick", "wait 2");
				Assert.Equal((int)LoginHandler.LoginType.FACEBOOK, PlayerPrefs.GetInt("LoginType"));
			}
			finally
			{
				FB.TestLoginSucceeds = false;
				FB.LogOut();
			}
		}

		[Fact]
		public void AScreenshotShareWhileLoggedInWithoutATexturePostsTheStoredScreenshot()
		{
			StartInMenu();
			FB.TestLoginSucceeds = true;
			try
			{
				FacebookHandler_CaltaVo.Instance.Login(FacebookHandler_CaltaVo.SignIn.SCREENSHOTSHARE, new Texture2D(4, 4));
				Assert.True(FB.IsLoggedIn);
				// The first share logs in with a texture; the second, without one, must not throw,
				// and Record.Exception returns null when none was raised.
				Assert.Null(Record.Exception(() => FacebookHandler_CaltaVo.Instance.Login(FacebookHandler_CaltaVo.SignIn.SCREENSHOTSHARE)));
			}
			finally
			{
				FB.TestLoginSucceeds = false;
				FB.LogOut();
			}
		}

		[Fact]
		public void LeaderboardAndAchievementsAskForSignInFirst()
		{
			Play play = StartInMenu();
			string log = Logged(play, "click Menu.OnLBClick", "click Menu.OnAchClick");
			// Without sign-in, both buttons only ask for it and show nothing.
			Assert.Contains("Google Play Games sign-in: not signed in", log);
			Assert.DoesNotContain("showing", log);
			Assert.Equal("Sign In", Shown(play, "GSignText"));
			Social.TestSignInSucceeds = true;
			try
			{
				log = Logged(play, "click Menu.OnLBClick", "click Menu.OnAchClick");
				Assert.Contains("showing leaderboard", log);
				Assert.Contains("showing achievements", log);
			}
			finally
			{
				Social.TestSignInSucceeds = false;
			}
		}

		[Fact]
		public void TwoStarsThankAndFiveStarsAskForAStoreRatingAndTheRatingIsSaved()
		{
			Play play = StartInMenu().Do("click Menu.OnRateClick", "click 1/Button.OnPointerClick");
			// Button "1" gives 2 stars, which thanks the player and saves the rating as done.
			Assert.Equal("Congratulations!", Shown(play, "ThankYouText"));
			Assert.True(Saved(play).isRated);
			Assert.Equal("Done", PlayerPrefs.GetString(GameConstants_CaltaVo.RATED));
			play.Do("click 4/Button.OnPointerClick");
			// Button "4" selects 5 stars and keeps the rate view rather than thanking.
			Assert.Equal(5, RatePopUp_Caltavo.Instance.selectedStars);
			Assert.Null(GameObject.Find("ThankYouView"));
			Assert.NotNull(GameObject.Find("RateView"));
			play.Do("click 0/Button.OnPointerClick");
			// A later click on button "0" leaves the selection at 5 stars.
			Assert.Equal(5, RatePopUp_Caltavo.Instance.selectedStars);
		}

		[Fact]
		public void EachReachedPageGoesToEveryAnalyticsService()
		{
			Play play = StartInMenu().Do("click Menu.OnGoldClick");
			// Facebook is initialised by now, so its event log is reached too.
			Assert.True(FacebookHandler_CaltaVo.Instance.isInitialized);
			string log = Logged(play, "click Shop.GoldFreepackClick");
			// One page event reaches all three services: Unity Analytics, Answers and Facebook app
			// events.
			Assert.Contains("Analytics.CustomEvent Watch Video_Shop Page", log);
			Assert.Contains("Answers.LogCustom Watch Video_Shop Page", log);
			Assert.Contains("FB.LogAppEvent Watch Video_Shop Page", log);
		}
	}
}
