// The host's scene table: for each scene that the game loads, the objects with the game's
// components that the scene holds and their inspector values, as the Unity editor would lay them out.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	static partial class Scenes
	{
		/// <summary>
		/// First names the scene registered first in Register.
		/// </summary>
		public const string First = "PreMenu";

		public static void Register()
		{
			// Clearing both collections first lets Register run again without listing any name
			// twice in scenesInBuild.
			SceneManager.scenesInBuild.Clear();
			SceneManager.sceneBuilders.Clear();
			Add("PreMenu", PreMenu);
			Add("Menu", Menu);
			Add("SharkUpgrade", SharkUpgrade);
			Add("LevelSelection", LevelSelection);
			Add("InGame_BrazilBeach", InGame_BrazilBeach);
			Add("InGame_AntarticOcean", InGame_AntarticOcean);
			Add("InGame_CityPortBeach", InGame_CityPortBeach);
			Add("MultiplayerSet", MultiplayerSet);
			Add("MultiplayerSet_Ice", MultiplayerSet_Ice);
		}

		/// <summary>
		/// Add appends the name and stores the builder under it; a repeated name would be listed
		/// twice while the indexer kept only its last builder.
		/// </summary>
		static void Add(string name, Action build)
		{
			SceneManager.scenesInBuild.Add(name);
			SceneManager.sceneBuilders[name] = build;
		}

		/// <summary>The first scene: the game's persistent managers, the install reward and daily bonus pages.</summary>
		static void PreMenu()
		{
			// All the persistent managers below are children of GameSet, which carries
			// dontDestroy_GameSet.
			Transform set = Obj("GameSet").transform;
			set.gameObject.AddComponent<dontDestroy_GameSet>();
			Add<GameDataHandler>("GameDataHandler", set);
			PluginManager plugin = Add<PluginManager>("PluginManager", set);
			Add<InappPurchaseHandler>("InappPurchaseHandler", set);
			Add<ServerDataHandler>("ServerDataHandler", set);
			Add<LanguageHandler>("LanguageHandler", set);
			Add<AnalyticsHandler_CaltaVo>("AnalyticsHandler", set);
			Add<UnityAnalyticsHandler_CaltaVo>("UnityAnalyticsHandler", set);
			Add<CrashlyticsHandler_CaltaVo>("CrashlyticsHandler", set);
			Add<FacebookHandler_CaltaVo>("FacebookHandler", set);
			Add<TwitterHandler>("TwitterHandler", set);
			Add<LoginHandler>("LoginHandler", set);
			Add<GooglePlayGamesHandler>("GooglePlayGamesHandler", set);
			Add<BridgeManager_Caltavo>("BridgeManager", set);
			Add<UnityAdsHandler_CaltaVo>("UnityAdsHandler", set);
			Add<LocalNotificationHandler_CaltaVo>("LocalNotificationHandler", set);
			Add<Runtime_PermissionHandler_CaltaVo>("PermissionHandler", set);
			Add<MainThread>("MainThread", set);
			// The toast canvas is under GameSet too; the toast, created with the false argument,
			// gets ToastPopupScript and a text child, and PluginManager keeps it as toastPopUp.
			Transform toastCanvas = Canvas("ToastCanvas", set).transform;
			GameObject toast = UI("Toast", toastCanvas, false);
			toast.AddComponent<ToastPopupScript>();
			Label("ToastText", toast.transform);
			plugin.toastPopUp = toast;

			GameObject music = Obj("Music");
			// MenuSound receives the GameObject of the AudioSource child, not the AudioSource
			// itself.
			music.AddComponent<dontDestroy>().MenuSound = Add<AudioSource>("MenuSound", music.transform).gameObject;

			smallSounds sounds = Sounds();
			UIManager ui = Pages(
				(PageType.SuperFanReward, "SuperFanReward", page => page.AddComponent<SuperFanReward>().smallSound = sounds),
				(PageType.SuperFanRewClaim, "SuperFanRewardClaim", page => page.AddComponent<SuperFanReward>().smallSound = sounds),
				(PageType.DailyBonus, "DailyBonus", DailyBonusPage),
				(PageType.DailyBonusRewardPopup, "DailyBonusRewardPopup", DailyBonusClaimPage));
			Add<PreMenuChecker>("PreMenuChecker").uimanager = ui;
			// Here the loader is built last, after the pages, unlike the other scenes that call
			// Loader first.
			Loader();
		}

		static void DailyBonusPage(GameObject page)
		{
			DailyBonus bonus = page.AddComponent<DailyBonus>();
			bonus.DayText = Label("DayText", page.transform);
			bonus.RewardText = Label("RewardText", page.transform);
		}

		static void DailyBonusClaimPage(GameObject page)
		{
			DailBonusRewardClaim claim = page.AddComponent<DailBonusRewardClaim>();
			claim.RewardText = Label("ClaimRewardText", page.transform);
			claim.DoubleRewardBtn = UI("DoubleRewardBtn", page.transform);
		}

		static smallSounds Sounds()
		{
			GameObject go = Obj("SmallSounds");
			// The AudioSource goes on the same object before smallSounds; each call makes a new
			// SmallSounds object.
			go.AddComponent<AudioSource>();
			return go.AddComponent<smallSounds>();
		}

		/// <summary>A canvas with UIManager and its pages, each page an inactive child shown by name.</summary>
		static UIManager Pages(params (PageType type, string name, Action<GameObject> fill)[] pages)
		{
			// Each fill callback runs on its page before Page wraps it, in argument order, and
			// ui.Pages[i] matches the i-th argument; scene builders that share locals between
			// callbacks depend on this order.
			Canvas canvas = Canvas("Canvas");
			UIManager ui = canvas.gameObject.AddComponent<UIManager>();
			// blastEffect is a child of the canvas, made before any page.
			ui.blastEffect = UI("BlastEffect", canvas.transform);
			ui.Pages = new DisplayPages[pages.Length];
			for (int i = 0; i < pages.Length; i++)
			{
				GameObject page = UI(pages[i].name, canvas.transform, false);
				pages[i].fill(page);
				ui.Pages[i] = Page(pages[i].type, canvas, page);
			}
			return ui;
		}

		/// <summary>The loading screen that SceneLoader shows while the next scene loads.</summary>
		static SceneLoader Loader()
		{
			SceneLoader loader = Add<SceneLoader>("SceneLoader");
			loader.loadingImg = UI("LoadingImg", loader.transform, false);
			loader.LoadingText = Label("LoadingText", loader.loadingImg.transform);
			// The full name selects Unity's UI Slider here, not the Slider component the accessory
			// carousels use.
			loader.myslider = UI("LoadingSlider", loader.loadingImg.transform).AddComponent<UnityEngine.UI.Slider>();
			return loader;
		}
	}
}
