// Jobs 16 to 20: shark selection and unlock, shark upgrade, accessories, AR camera and world
// selection, played through the host's "SharkUpgrade" and "LevelSelection" scenes.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class UpgradeTests
	{
		static GameData SavedData(Play play)
		{
			return JsonUtility.FromJson<GameData>(File.ReadAllText(Path.Combine(play.DataDir, "GameData.dat")));
		}

		static GameDataHandler Save { get { return GameDataHandler.Instance; } }

		/// <summary>
		/// First start (1000 gold, 10 diamonds), the tutorial level already played, then the save set
		/// up as a longer play-through would leave it, and Play on the menu goes to "SharkUpgrade".
		/// </summary>
		static Play AtSharkUpgrade(Action setup = null)
		{
			Play play = new Play().Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6");
			// The flag is set before Play is clicked; setup runs after first start, so gold,
			// diamonds or unlocks it adds are on top of the 1000 gold and 10 diamonds when the
			// scene loads.
			PlayerPrefs.SetString("showHelpGame", "true");
			if (setup != null) setup();
			play.Do("click Menu.OnPlayClick", "wait 3");
			Assert.Equal("SharkUpgrade", SceneManager.GetActiveScene().name);
			return play;
		}

		static T Find<T>() where T : UnityEngine.Object
		{
			return UnityEngine.Object.FindObjectOfType<T>();
		}

		static string TopPage()
		{
			// Name of the page the UI manager reports as current, used to check which page a click
			// opened.
			return UIManager.instance.GetCurrentPage().name;
		}

		static void PlayedMissions(int count)
		{
			// The played-mission count read from PlayerPrefs moves sharks to lower lock levels, as
			// the tests' own comments describe.
			PlayerPrefs.SetInt("DoubleSharkPlayedMissCount", count);
		}

		[Fact]
		public void SharksAreBrowsedAndBoughtWithGoldAndTooLittleGoldOrDiamondsOpensTheShop()
		{
			// 84 missions played free SHARK2 to SHARK4 for gold; the gold they earned is added.
			Play play = AtSharkUpgrade(() => { PlayedMissions(84); Save.AddGold(4500); });
			// Browsing forward logs the next shark's name; browsing back restores the first
			// shark's name in the label.
			play.Do("click UpgradeSharkSelection.OnNextSharkSel", "wait 1", "click UpgradeSharkSelection.OnPrevSharkSel", "wait 1");
			Assert.Contains("[SharkName] Great White Double Head", play.Text);
			Assert.Equal("Great White", Find<UpgradeSharkSelection>().sharkname.text);

			play.Do("click UpgradeSharkSelection.OnNextSharkSel", "click UpgradeSharkSelection.OnNextSharkSel", "wait 1");
			Assert.Contains("[SharkGoldCost] 5000", play.Text);
			// SHARK3 costs 5000; with 1000 + 4500 gold the purchase leaves 500 and sets its lock
			// to 0.
			play.Do("click UpgradeSharkSelection.OnSharkBuyClick", "wait 1");
			Assert.Equal(500, SavedData(play).gold);
			Assert.Equal(0, SavedData(play).allsharkdata[(int)SharkType.SHARK3]._sharklocklevel);
			Assert.Contains("[SelectionGold] 500", play.Text);

			// SHARK4 is out of reach with 500 gold, so the buy opens the shop on its gold tab and
			// neither the gold nor its lock of 1 changes.
			play.Do("click UpgradeSharkSelection.OnNextSharkSel", "wait 1", "click UpgradeSharkSelection.OnSharkBuyClick", "wait 1");
			Assert.Equal("Shop", TopPage());
			Assert.True(Find<Shop>().GoldTab.activeSelf);
			Assert.Equal(500, SavedData(play).gold);
			Assert.Equal(1, SavedData(play).allsharkdata[(int)SharkType.SHARK4]._sharklocklevel);

			// SHARK5 is still at lock 2 and is unlocked with diamonds; 10 are too few, so the shop
			// opens on its diamond tab.
			play.Do("click UpgradeSharkSelection.OncloseShopCLick", "click UpgradeSharkSelection.OnNextSharkSel", "wait 1",
				"click UpgradeSharkSelection.OpenDiamUnlockPopup", "click UpgradeSharkSelection.GetWithDiamonds", "wait 1");
			Assert.Equal("Shop", TopPage());
			Assert.True(Find<Shop>().DiamTab.activeSelf);
			Assert.Equal(10, SavedData(play).diamonds);
			Assert.Equal(2, SavedData(play).allsharkdata[(int)SharkType.SHARK5]._sharklocklevel);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void ASurvivalTimeUpgradeCostsGoldAndRaisesTheStatAndItsBar()
		{
			Play play = AtSharkUpgrade();
			play.Do("click UpgradeSharkSelection.OnSelectFishClick", "wait 1", "click SingleSharkUpgrade.OnPowersMainIconClick",
				"click SingleSharkUpgrade.OnBuySurvTime", "wait 1");
			Assert.Equal(900, SavedData(play).gold);
			Assert.Equal(70, SavedData(play).allsharkdata[0].FinalSurvivalTime);
			Assert.Contains("[SurvivalTime] 70", play.Text);
			Assert.Contains("[UpgradeGold] 900", play.Text);
			// The bar shows survival time out of 120, so 70 gives about 0.583, compared to three
			// decimal places.
			Assert.Equal(70f / 120f, Find<SingleSharkUpgrade>().SurvTimeProgress.fillBar.fillAmount, 3);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void AccessoriesAreBoughtWithGoldOrDiamondsAndWornOrTakenOffTheShark()
		{
			// The crown was found in a mission (lock 1: for gold); the gold and diamonds were earned.
			Play play = AtSharkUpgrade(() =>
			{
				// Lock 1 makes the crown buyable for gold; 1000 + 1500 gold exactly covers its
				// 2500 cost, so buying empties the gold.
				Save.UnlockHeadProp(HeadDecors.KingCrown, 1);
				Save.AddGold(1500);
				Save.AddDiamonds(5);
			});
			play.Do("click UpgradeSharkSelection.OnSelectFishClick", "wait 1");
			Assert.Contains("[HeadItemCost] 2500", play.Text);
			// Buying then equipping adds KingCrown to the first shark's assigned props and shows
			// the crown on the selected shark.
			play.Do("click Slider.OnBuyPropClick", "click Slider.OnEquipClick", "wait 1");
			Assert.Equal(0, SavedData(play).gold);
			Assert.Equal(0, SavedData(play).allheadProps[0]._locklevel);
			Assert.Contains("KingCrown", SavedData(play).allsharkdata[0]._assignedprops);
			Assert.True(SingleSharkUpgrade._selectedsharkdata.Prop_KingCrown1.activeSelf);

			play.Do("click Slider.OnUnEquipClick", "wait 1");
			Assert.Empty(SavedData(play).allsharkdata[0]._assignedprops);
			Assert.False(SingleSharkUpgrade._selectedsharkdata.Prop_KingCrown1.activeSelf);

			// The Shield is bought directly for 15 diamonds, exactly the 10 + 5 held; it is saved
			// at index 0 of the tail props.
			play.Do("click SingleSharkUpgrade.OnBodyItemIconClick", "click Slider.OnGetDirectPropClick", "wait 1");
			Assert.Contains("[PropName] Shield", play.Text);
			Assert.Contains("[PropDiamondCost] 15", play.Text);
			play.Do("click PropPurchaser.OnBuyPropClick", "wait 1");
			Assert.Equal(0, SavedData(play).diamonds);
			Assert.Equal(0, SavedData(play).alltailProps[0]._locklevel);
			Assert.Equal("Successfully Unlocked", Toast());
			Assert.Equal("SingleSharkUpgrade", TopPage());
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void DraggingTheHeadCarouselBringsTheNextItemToBuyAndWear()
		{
			// A 200 drag moves the carousel to the Tribal Crown at 3800, which 1000 + 2800 gold
			// exactly covers.
			Play play = AtSharkUpgrade(() => { Save.UnlockHeadProp(HeadDecors.TribleCrown, 1); Save.AddGold(2800); });
			play.Do("click UpgradeSharkSelection.OnSelectFishClick", "wait 1", "drag HeadCarousel 200", "wait 1");
			Assert.Contains("[HeadItemName] Tribal Crown", play.Text);
			Assert.Contains("[HeadItemCost] 3800", play.Text);
			play.Do("click Slider.OnBuyPropClick", "click Slider.OnEquipClick", "wait 1");
			Assert.Equal(0, SavedData(play).gold);
			Assert.Contains("TribleCrown", SavedData(play).allsharkdata[0]._assignedprops);
		}

		[Fact]
		public void TheBackKeyOpensTheMenusExitPageAndClosesTheCamera()
		{
			Play play = new Play().Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6", "key Escape");
			Assert.NotNull(GameObject.Find("ExitPage"));
			PlayerPrefs.SetString("showHelpGame", "true");
			// The exit page is closed through HideCurrentPage before the flow goes on to the
			// camera.
			play.Do("click UIManager.HideCurrentPage", "click Menu.OnPlayClick", "wait 3", "click UpgradeSharkSelection.camBtnClick", "wait 1");
			UpgradeSharkSelection selection = Find<UpgradeSharkSelection>();
			Assert.True(selection.camCloseBtn.activeSelf);
			// Escape with the camera open closes it and brings back the selection buttons, the
			// same end state as the close button below.
			play.Do("key Escape", "wait 1");
			Assert.False(selection.camCloseBtn.activeSelf);
			Assert.True(selection.AllButtons.activeSelf);
		}

		static string Toast()
		{
			// Passing true includes inactive children, so the toast's text is read even when the
			// popup is hidden.
			return PluginManager.Instance.toastPopUp.GetComponentInChildren<Text>(true).text;
		}

		[Fact]
		public void TheCameraButtonAsksPermissionOpensTheCameraTakesAScreenshotAndCloses()
		{
			Play play = AtSharkUpgrade();
			UpgradeSharkSelection selection = Find<UpgradeSharkSelection>();
			play.Do("click UpgradeSharkSelection.camBtnClick", "wait 1");
			// The camera click grants the Android camera permission, shows the close button, hides
			// the other buttons and starts a WebCamTexture feed.
			Assert.True(AndroidPermissionsManager.IsPermissionGranted("android.permission.CAMERA"));
			Assert.True(selection.camCloseBtn.activeSelf);
			Assert.False(selection.AllButtons.activeSelf);
			PhoneCamera camera = PhoneCamera.instance;
			WebCamTexture feed = Assert.IsType<WebCamTexture>(camera.background.texture);
			Assert.True(feed.isPlaying);

			// The screenshot is screen-wide, is used as the holder sprite's texture, and hides the
			// sharks while shown.
			play.Do("click PhoneCamera.TakeScreenshot", "wait 1");
			Assert.Equal("ScreenShotParent", TopPage());
			Assert.Same(camera.screenshotTex, camera.screenshotHolder.sprite.texture);
			Assert.Equal(Screen.width, camera.screenshotTex.width);
			Assert.False(camera.sharksParent.activeSelf);

			// Closing the screenshot and then the camera restores the selection page and the
			// sharks and stops the feed.
			play.Do("click PhoneCamera.CloseScreenShot", "click UpgradeSharkSelection.camCloseClick", "wait 1");
			Assert.Equal("UpgradeSharkSelect", TopPage());
			Assert.True(camera.sharksParent.activeSelf);
			Assert.False(feed.isPlaying);
			Assert.True(selection.AllButtons.activeSelf);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void WorldSelectionShowsLockedWorldsRefusesAnAntarcticaWithoutDiamondsAndPlaysTheFirstWorld()
		{
			Play play = AtSharkUpgrade();
			play.Do("click UpgradeSharkSelection.OnSelectFishClick", "wait 1", "click SingleSharkUpgrade.OnPlayClick", "wait 3");
			Assert.Equal("LevelSelection", SceneManager.GetActiveScene().name);
			SelectLevel select = Find<SelectLevel>();
			// On a new save only the first world is unlocked, worlds 1 to 4 show locked, and
			// Antarctica offers a buy button at 0 of 40 missions.
			Assert.True(select.ThemeStatus_ImgUnlock[0].activeSelf);
			for (int i = 1; i < 5; i++) Assert.True(select.ThemeStatus_ImgLock[i].activeSelf);
			Assert.True(select.AntarticaBuyBtn.activeSelf);
			Assert.Contains("[AntarcticaMissions] 0/40", play.Text);

			// Buying Antarctica with only 10 diamonds opens the shop; diamonds stay 10 and
			// Theme2_Unlocked stays false.
			play.Do("click World2/OnMouseSelect.OnMouseUp", "click SelectLevel.Antartica_BuyBtn", "wait 1");
			Assert.Equal("Shop", TopPage());
			Assert.Equal(10, SavedData(play).diamonds);
			Assert.Equal("false", PlayerPrefs.GetString("Theme2_Unlocked"));

			// Closing both popups, selecting the first world and playing loads its beach scene.
			play.Do("click SelectLevel.OncloseShopCLick", "click SelectLevel.Buy_Antartica_Close",
				"click World1/OnMouseSelect.OnMouseUp", "click SelectLevel.OnPlayClick", "wait 3");
			Assert.Equal("InGame_BrazilBeach", SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void EachLockLevelShowsItsButtonAndTheSecondSharkIsUnlockedBySharing()
		{
			Play play = AtSharkUpgrade(() => { PlayedMissions(56); Save.UnlockShark(SharkType.SHARK4, 3); });
			UpgradeSharkSelection selection = Find<UpgradeSharkSelection>();
			// Returns the first active child of LockBtns, or the share button when none is active
			// and it is.
			string Shown()
			{
				for (int i = 0; i < selection.LockBtns.childCount; i++)
					if (selection.LockBtns.GetChild(i).gameObject.activeSelf) return selection.LockBtns.GetChild(i).name;
				return selection.FbShareBtn.activeSelf ? "FbShareBtn" : "none";
			}
			Assert.Equal("SelectBtn", Shown());
			play.Do("click UpgradeSharkSelection.OnNextSharkSel", "wait 1");
			Assert.Equal("FbShareBtn", Shown());
			// Without a Facebook login the share does not unlock the second shark, and buying it
			// fails with a toast, leaving its lock at 1.
			play.Do("click UpgradeSharkSelection.OnFbShareUnlockClick");
			Assert.False(Facebook.Unity.FB.IsLoggedIn);
			play.Do("click UpgradeSharkSelection.OnSecondSharkBuyClick", "wait 1");
			Assert.Equal("Purchase Failed", Toast());
			Assert.Equal(1, Save.GetSharkLock(SharkType.SHARK2));
			play.Do("click UpgradeSharkSelection.OnNextSharkSel", "wait 1");
			Assert.Equal("BuyWithGoldBtn", Shown());
			play.Do("click UpgradeSharkSelection.OnNextSharkSel", "wait 1");
			Assert.Equal("UnlockWithDiamondsBtn", Shown());
			play.Do("click UpgradeSharkSelection.OnNextSharkSel", "wait 1");
			Assert.Equal("UnlockWithDiamondsBtn", Shown());
		}

		[Fact]
		public void TheOfferedSharkCostsHalfItsDiamondsRoundedDownEvenAfterARestart()
		{
			Play play = AtSharkUpgrade(() => Save.AddDiamonds(200));
			// The offered shark is saved in PlayerPrefs and lies between 2 and 9.
			int offered = PlayerPrefs.GetInt("sharkDiscountFor24");
			Assert.InRange(offered, 2, 9);
			// A restart forgets the session's choice; the saved one still holds.
			UpgradeSharkSelection.offeredSharkNum = 0;
			PlayerPrefs.SetInt("lastUsedShark", 0);
			// From shark 0, stepping forward offered times lands on the offered shark.
			for (int i = 0; i < offered; i++) play.Do("click UpgradeSharkSelection.OnNextSharkSel");
			play.Do("wait 1", "click UpgradeSharkSelection.OpenDiamUnlockPopup", "click UpgradeSharkSelection.GetWithDiamonds", "wait 1");
			int cost = Find<SharkSelection>().GetShark(offered).sharkcostwDiamond;
			// Half the diamond price uses integer division, e.g. a cost of 75 gives 37, so the 210
			// held drops to 173.
			Assert.Equal(210 - cost / 2, SavedData(play).diamonds);
			Assert.Equal(0, Save.GetSharkLock(offered));
		}

		[Fact]
		public void UpgradePricesGrowWithEachStepAndTheBuyButtonGoesAtTheMax()
		{
			// 1000 + 1100 gold pays exactly for six steps at 100, 200 up to 600, which sum to
			// 2100.
			Play play = AtSharkUpgrade(() => Save.AddGold(1100));
			play.Do("click UpgradeSharkSelection.OnSelectFishClick", "wait 1", "click SingleSharkUpgrade.OnPowersMainIconClick");
			SingleSharkUpgrade single = Find<SingleSharkUpgrade>();
			for (int step = 1; step <= 6; step++)
			{
				Assert.Equal((step * 100).ToString(), single.ExtTimeCost.text);
				play.Do("click SingleSharkUpgrade.OnBuySurvTime");
			}
			Assert.Equal(0, Save.GetGold());
			Assert.Equal(120, Save.GetSharkSurvivalTime(0));
			// At 120 the buy button hides, the full marker shows and the bar is full.
			Assert.False(single.BuySurvivalTimeBtn.activeSelf);
			Assert.True(single.SurvivalTimeFull.activeSelf);
			Assert.Equal(1f, single.SurvTimeProgress.fillBar.fillAmount);
		}

		[Fact]
		public void WorldsUnlockByMissionsOrByTheDaysCountdownAndNotByAnUnpaidPurchase()
		{
			Play play = AtSharkUpgrade();
			SceneManager.LoadScene("LevelSelection");
			play.Do("wait 1");
			DateTime due = (DateTime)JsonUtility.FromJson<GameData.JsonDateTime>(Save.GameData.DayToUnlockSet);
			// A new save puts the unlock five days ahead while the countdown text shows 4; the
			// unlock click before then changes nothing.
			Assert.Equal(DateTime.Now.Date.AddDays(5), due);
			Assert.Equal("false", PlayerPrefs.GetString("Theme2_Unlocked"));
			Assert.Equal("4", Find<SelectLevel>().UnlockText_Obj.GetComponent<TextMesh>().text);
			play.Do("click SelectLevel.UnlockAntarticaBtnClick", "wait 1");
			Assert.Equal("false", PlayerPrefs.GetString("Theme2_Unlocked"));

			// A due time 20 hours away is enough: reloading LevelSelection unlocks Theme2 and
			// selects theme 2.
			Save.GameData.DayToUnlockSet = JsonUtility.ToJson((GameData.JsonDateTime)DateTime.Now.AddHours(20));
			SceneManager.LoadScene("LevelSelection");
			play.Do("wait 1");
			Assert.Equal("true", PlayerPrefs.GetString("Theme2_Unlocked"));
			Assert.Equal(2, PlayerPrefs.GetInt("SelectedTheme"));
			Assert.Equal("false", PlayerPrefs.GetString("Theme3_Unlocked"));

			// 80 completed missions unlock Theme3 without any countdown, and playing World3 loads
			// its city port scene.
			Save.GameData.missionscompleted = 80;
			SceneManager.LoadScene("LevelSelection");
			play.Do("wait 1", "click World3/OnMouseSelect.OnMouseUp", "click SelectLevel.OnPlayClick", "wait 3");
			Assert.Equal("true", PlayerPrefs.GetString("Theme3_Unlocked"));
			Assert.Equal("InGame_CityPortBeach", SceneManager.GetActiveScene().name);
		}
	}
}
