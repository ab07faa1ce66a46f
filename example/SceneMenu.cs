// The "Menu" scene: the main menu (Menu) with its buttons, the login page (LoginPageScript) that
// stands on the menu as its login buttons (Menu.MenuLoginBtns), the background fish, and the
// UIManager pages the menu opens: shop, store, subscriptions, promo code, names, settings with the
// profile, language, rate, offers and the daily bonus.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	static partial class Scenes
	{
		/// <summary>
		/// Holds the parsed language list that JsonUtility fills in LanguagePage; the field name
		/// has to match the JSON key for the array to be filled.
		/// </summary>
		class LanguageNames
		{
			/// <summary>
			/// Left null if the JSON has no matching key, and LanguagePage copies it straight into
			/// a new List, which throws on null; so the Languages text must carry this array.
			/// </summary>
			public string[] languages;
		}

		/// <summary>
		/// Builds the whole menu scene around one Menu component on the canvas root. Its fields are
		/// filled before LoginPage and the page builders run, because those builders hand Menu's
		/// methods and fields to buttons and pages. MenuLook comes last: it looks up a SceneLoader
		/// in the scene and puts hints on its loading image, so one has to exist by then.
		/// </summary>
		static void Menu()
		{
			smallSounds sounds = Sounds();
			Transform root = Canvas("MenuCanvas").transform;
			global::Menu menu = root.gameObject.AddComponent<global::Menu>();
			menu.smallSound = sounds;
			menu.ss = SharkTable();
			GameObject photon = Obj("PhotonController");
			// View ID 1 is fixed here; the multiplayer scene gives its MultiplayerTask view ID 2,
			// so the two scene-owned views never share an ID.
			photon.AddComponent<PhotonView>().viewID = 1;
			photon.AddComponent<RPhotonController>();
			// This CardsData gets none of its card lists filled, unlike the one the level scenes
			// build in Cards.
			Add<CardsData>("CardsData");
			menu.GoldCoins = Label("GoldCoins", root);
			menu.Diamonds = Label("Diamonds", root);
			menu.goldbtn = UI("GoldBtn", root).transform;
			menu.diamondbtn = UI("DiamondBtn", root).transform;
			menu.GSignText = Label("GSignText", root);
			menu.fbLoginText = Label("FbLoginText", root);
			menu.lgrewtxt = Label("LoginRewardText", root, "Login and get 100 gold");
			menu.internetstatus = Label("InternetStatus", root);
			// The connection message exists from the start but stays hidden until something turns
			// it on.
			menu.internetstatus.gameObject.SetActive(false);
			menu.playerNametext = Label("PlayerName", root);
			// Observed hands back the label it was given, so the label can be stored in Menu and
			// bound to the "Player" key in one step.
			menu.UserNameSaved = Observed(Label("UserNameSaved", root), "Player");
			Observed(Label("SharkName", root), "SHARK1");
			// A 3D title that follows the same "SHARK1" key as the SharkName label above, through
			// a TextMesh instead of a UI Text.
			TextObserver title = Add<TextObserver>("SharkTitle3D", root);
			title.textHolder = title.gameObject.AddComponent<TextMesh>();
			title.key = "SHARK1";
			// Img returns the Image it created, so the GetComponent below finds that same Image on
			// the logo.
			ImageObserver logo = Img("Logo", root).gameObject.AddComponent<ImageObserver>();
			logo.targetImg = logo.GetComponent<Image>();
			// The logo swaps between these three sprites following the "Player" key.
			logo.sourceSprites = new[] { Blank<Sprite>("Logo_EN"), Blank<Sprite>("Logo_ES"), Blank<Sprite>("Logo_FR") };
			logo.key = "Player";
			// The multiplayer panel is built hidden, with its message label inside it.
			menu.MultiplayerUi = UI("MultiplayerUi", root, false);
			menu.mul_disptext = Label("MultiplayerText", menu.MultiplayerUi.transform);
			menu.PromoCodeBtn = UI("PromoCodeBtn", root);
			menu.subscriptionBtn = UI("SubscriptionBtn", root);
			menu.promoMsgTxt = Label("PromoMsgText", root);

			// The menu's buttons, with the free-gold video button and the screen's small animations.
			menu.MenuAllBtns = UI("MenuAllBtns", root);
			// The play, free-video, title, help-hand and shark-icon controls all sit under
			// MenuAllBtns.
			Transform buttons = menu.MenuAllBtns.transform;
			FreeVideo freeVideo = UI("FreeVideoBtn", buttons).AddComponent<FreeVideo>();
			freeVideo.DisplayText = Label("FreeVideoText", freeVideo.transform);
			// The free-video and play buttons get a tween with scaleThis set.
			freeVideo.gameObject.AddComponent<tweenOnEnable>().scaleThis = true;
			UI("PlayBtn", buttons).AddComponent<tweenOnEnable>().scaleThis = true;
			UI("TitleBtn", buttons).AddComponent<showDetails>();
			UI("HelpHand", buttons).AddComponent<handSymbol>();
			GameObject sharkIcon = UI("SharkIcon", buttons);
			sharkIcon.AddComponent<Animator>();
			sharkIcon.AddComponent<randomAnimation>();

			// LoginPage receives the menu so each sign-in button can call the menu's handler
			// before it calls LoginHandler.
			menu.MenuLoginBtns = LoginPage(root, menu);
			menu.bgFishes = BackgroundFish();

			// Each tuple pairs a PageType with the page object's name and a builder that is handed
			// the new page. The lambdas close over menu so they can store page references in it.
			// An empty builder leaves that page with no children or scripts.
			UIManager ui = Pages(
				(PageType.DailyBonus, "DailyBonus", DailyBonusPage),
				(PageType.DailyBonusRewardPopup, "DailyBonusRewardPopup", DailyBonusClaimPage),
				(PageType.Shop, "Shop", ShopPage),
				(PageType.Store, "Store", page => StorePage(page)),
				(PageType.subscription, "Subscription", page =>
				{
					menu.Subscription_Page = page;
					// The list order is yearly, monthly, weekly, so index 0 is the yearly price;
					// any code that reads SubscriptionPrices by index depends on this order.
					menu.SubscriptionPrices = new List<Text> { Label("YearlyPrice", page.transform), Label("MonthlyPrice", page.transform), Label("WeeklyPrice", page.transform) };
					// The three plan titles follow their own text keys, and the title labels are
					// not stored anywhere.
					Observed(Label("WeeklyTitle", page.transform), "weekly pack");
					Observed(Label("MonthlyTitle", page.transform), "monthly pack");
					Observed(Label("YearlyTitle", page.transform), "yearly pack");
				}),
				(PageType.subscriptionDetails, "SubscriptionDetails", page => menu.SubscriptionDetailsObject = SubscriptionDetailsPage(page)),
				(PageType.promoCodePopup, "PromoCodePopup", page =>
				{
					// The popup itself and its entry label are both kept, so the menu can open it
					// and read the code typed in.
					menu.PromoCodePopup = page;
					menu.PromoTextEnter = Label("PromoText", page.transform);
				}),
				(PageType.EnterNamePopup, "EnterNamePopup", page =>
				{
					// The typed name label and the "enter your name" prompt share one popup.
					menu.UserName = Label("NameText", page.transform);
					menu.enternameYourName = UI("EnterYourName", page.transform);
				}),
				(PageType.enterSettingsNamePopup, "EnterSettingsNamePopup", page => menu.playerNameSettingsTxt = Label("SettingsNameText", page.transform)),
				(PageType.EnterNamePopupGuest, "EnterNamePopupGuest", page => menu.UserNameGuest = Label("GuestNameText", page.transform)),
				(PageType.Settings, "Settings", page => SettingsPage(page)),
				(PageType.FeedBackSuggestion, "FeedBackSuggestion", page => { }),
				(PageType.LanguageSelection, "LanguageSelection", page => LanguagePage(page)),
				(PageType.Rate, "RatePopUp", page => menu.RatePopUp = RatePage(page)),
				(PageType.TwoLakhCoins, "TwoLakhCoins", page => page.AddComponent<twoLakhCoins>().buyText = Label("TwoLakhBuyText", page.transform)),
				(PageType.BuyAllSharks, "BuyAllSharks", page => page.AddComponent<unlockAllSharksScript>().buyText = Label("AllSharksBuyText", page.transform)),
				(PageType.tempBonus, "TempBonus", page => { }),
				(PageType.gameDetails, "GameDetails", page => { }),
				(PageType.exitPage, "ExitPage", page => { }),
				(PageType.exitPageGame, "ExitPageGame", page => { }));
			// Loader runs before MenuLook, which needs a SceneLoader to add its loading hints to.
			Loader();
			MenuLook();
		}

		/// <summary>
		/// Adds a UITextObserver to the label, points it back at that label with the given key, and
		/// returns the label so calls can be chained.
		/// </summary>
		static Text Observed(Text label, string key)
		{
			UITextObserver observer = label.gameObject.AddComponent<UITextObserver>();
			observer.textHolder = label;
			observer.key = key;
			return label;
		}

		/// <summary>
		/// The login page on the menu: the terms tick box gates the guest, Twitter and Facebook
		/// buttons; each button shows the menu's buttons and signs in through LoginHandler, which
		/// goes on to "Menu" when the sign-in succeeds.
		/// </summary>
		static GameObject LoginPage(Transform root, global::Menu menu)
		{
			// The login page is a child of the canvas root and is stored as Menu.MenuLoginBtns.
			GameObject go = UI("MenuLoginBtns", root);
			LoginPageScript login = go.AddComponent<LoginPageScript>();
			login.PrivacyPage = UI("PrivacyPage", go.transform, false);
			login.AgreementPage = UI("AgreementPage", go.transform, false);
			login.tickMarkBtn = UI("TickMarkBtn", go.transform);
			// The tick mark is a child of the tick button.
			UI("TickMark", login.tickMarkBtn.transform);
			login.GuestBtn = UI("GuestBtn", go.transform).AddComponent<Button>();
			// UnityEvent calls listeners in the order they were added, so the menu's handler runs
			// before the sign-in starts.
			login.GuestBtn.onClick.AddListener(menu.GuestBtnClick);
			// LoginHandler.Instance is read only when the button is clicked, so it doesn't have to
			// exist while the menu is being built.
			login.GuestBtn.onClick.AddListener(() => LoginHandler.Instance.LoginAsGuest());
			login.TwitterBtn = UI("TwitterBtn", go.transform).AddComponent<Button>();
			login.TwitterBtn.onClick.AddListener(menu.TwitterBtnClick);
			login.TwitterBtn.onClick.AddListener(() => LoginHandler.Instance.LoginWithTwitter());
			login.FbBtn = UI("FbBtn", go.transform).AddComponent<Button>();
			login.FbBtn.onClick.AddListener(menu.FacebookBtnClick);
			login.FbBtn.onClick.AddListener(() => LoginHandler.Instance.LoginWithFacebook());
			return go;
		}

		/// <summary>The fish swimming behind the menu: one flock from a fish prefab, spawned at child 0.</summary>
		static GameObject BackgroundFish()
		{
			GameObject fish = EngineLoop.Asset(() =>
			{
				GameObject go = Obj("BgFish");
				Obj("FishBody", go.transform);
				return go;
			});
			BgFishGenerator generator = Add<BgFishGenerator>("BgFishes");
			// The spawn point is the generator's first child created here, which is where fish
			// appear.
			Obj("SpawnPoint", generator.transform);
			// The fish stay inside a 600 by 400 box centred on the origin: x from -300 to 300 and
			// y from -200 to 200.
			generator.left = -300;
			generator.right = 300;
			generator.top = 200;
			generator.bottom = -200;
			// A single flock whose size is picked at random between 5 and 6 fish.
			generator.flockingBehaviour = new[] { new FlockingProps { FishPrefab = fish, RandomFishCount = true, MaxFishCount = 6, MinFishCount = 5 } };
			return generator.gameObject;
		}

		static void ShopPage(GameObject page)
		{
			Transform t = page.transform;
			Shop shop = page.AddComponent<Shop>();
			// The gold tab opens visible and the diamond, conversion and free-gold tabs start
			// hidden; each tab has a head built by Tab.
			shop.GoldTab = UI("GoldTab", t);
			shop.DiamTab = UI("DiamTab", t, false);
			shop.ConvTab = UI("ConvTab", t, false);
			shop.freeGoldTab = UI("FreeGoldTab", t, false);
			shop.GoldHead = Tab("GoldHead", t);
			shop.DiamHead = Tab("DiamHead", t);
			shop.ConvHead = Tab("ConvHead", t);
			shop.freeeGoldHead = Tab("FreeGoldHead", t);
			// Both balances and the conversion result live inside the conversion tab.
			shop.goldavailable = Label("GoldAvailable", shop.ConvTab.transform);
			shop.diamavailable = Label("DiamAvailable", shop.ConvTab.transform);
			shop.result = Label("Result", shop.ConvTab.transform);
			// Costs[i] and DiamondCosts[i] match the labels GoldCost{i} and DiamondCost{i}, i from
			// 0 to 5.
			shop.Costs = new Text[6];
			shop.DiamondCosts = new Text[6];
			for (int i = 0; i < 6; i++)
			{
				shop.Costs[i] = Label("GoldCost" + i, shop.GoldTab.transform);
				shop.DiamondCosts[i] = Label("DiamondCost" + i, shop.DiamTab.transform);
			}
			shop.FinalGoldTxt = Label("ShopGold", t);
			shop.FinalDiamTxt = Label("ShopDiamonds", t);
			shop.WelcomeVIP = UI("WelcomeVIP", t, false);
		}

		/// <summary>A tab head: its first child is the highlight.</summary>
		static GameObject Tab(string name, Transform parent)
		{
			// The highlight is created first under the head, so it is child 0 there, and it starts
			// hidden.
			GameObject head = UI(name, parent);
			UI(name + "Highlight", head.transform, false);
			return head;
		}

		static void StorePage(GameObject page)
		{
			Transform t = page.transform;
			// Labels for the balances and the price text of every pack; only the no-ads title
			// follows a text key.
			Store store = page.AddComponent<Store>();
			store.availgold = Label("StoreGold", t);
			store.availdiam = Label("StoreDiamonds", t);
			store.noadsbuy = Label("NoAdsBuyText", t);
			store.unlockallsharksbuy = Label("UnlockAllSharksBuyText", t);
			store.yearlyPackBuyTxt = Label("YearlyPackBuyText", t);
			store.monthlyPackBuyTxt = Label("MonthlyPackBuyText", t);
			store.weeklyPackBuyTxt = Label("WeeklyPackBuyText", t);
			Observed(Label("NoAdsTitle", t), "Remove Ads");
		}

		/// <summary>The plan details: four benefit rows (gold, diamonds, no ads, zombie shark), each with its text as child 2.</summary>
		static SubscriptionDetails SubscriptionDetailsPage(GameObject page)
		{
			SubscriptionDetails details = page.AddComponent<SubscriptionDetails>();
			details.Benifts = new List<GameObject>();
			details.TextPosition = new List<Vector3>();
			string[] rows = { "GoldBenefit", "DiamondBenefit", "NoAdsBenefit", "SharkBenefit" };
			for (int i = 0; i < rows.Length; i++)
			{
				// Children are created in the order icon, tick, text, so the text label is child 2
				// of each row.
				GameObject row = UI(rows[i], page.transform, false);
				UI("Icon", row.transform);
				UI("Tick", row.transform);
				Label(rows[i] + "Text", row.transform);
				details.Benifts.Add(row);
				// The rows' text y positions are 90 - 60 * i, which gives 90, 30, -30 and -90 for
				// the four rows.
				details.TextPosition.Add(new Vector3(0, 90 - 60 * i, 0));
			}
			details.TimePeriodText = Label("TimePeriodText", page.transform);
			details.Price = Label("SubscriptionPrice", page.transform);
			// These three lists are left empty here.
			details.BenfitTextArrangement = new List<int>();
			details.BenfitTextDisables = new List<int>();
			details.BenifitTexts = new List<string>();
			return details;
		}

		/// <summary>Settings with its About, Controls and Profile tabs; the profile tab holds the player's profile and cards.</summary>
		static void SettingsPage(GameObject page)
		{
			Transform t = page.transform;
			Settings_Menu settings = page.AddComponent<Settings_Menu>();
			settings.soundBtn = UI("SoundBtn", t);
			Label("SoundBtnText", settings.soundBtn.transform);
			settings.AboutTab = UI("AboutTab", t, false);
			settings.ControlsTab = UI("ControlsTab", t, false);
			// The three tabs start hidden, and each has its own highlight image.
			settings.ProfileTab = UI("ProfileTab", t, false);
			// UnityEngine.UI is spelled out for Slider.
			settings.mainSlider = UI("VolumeSlider", t).AddComponent<UnityEngine.UI.Slider>();
			settings.AboutHiImg = Img("AboutHighlight", t);
			settings.ControlsHiImg = Img("ControlsHighlight", t);
			settings.ProfileHiImg = Img("ProfileHighlight", t);
			settings.loginhead = UI("LoginHead", t);
			settings.fbLoginText = Label("SettingsFbLoginText", t);
			settings.coinsavail = Label("SettingsGold", t);
			settings.diamavail = Label("SettingsDiamonds", t);
			settings.playerNametext = Label("SettingsPlayerName", t);
			settings.FacebookBtn = UI("SettingsFacebookBtn", t, false);
			settings.TwitterBtn = UI("SettingsTwitterBtn", t, false);

			Transform tab = settings.ProfileTab.transform;
			// The profile, its sign-out button, the multiplayer profile and a cards store all sit
			// in the profile tab.
			UserProfile profile = tab.gameObject.AddComponent<UserProfile>();
			profile.playername = Observed(Label("ProfileName", tab), "Player");
			profile.UserImage = Img("ProfileImage", tab);
			profile.userlevel = Label("ProfileLevel", tab);
			profile.totalmissionsachieved = Label("ProfileMissions", tab);
			profile.highscore = Label("ProfileHighScore", tab);
			profile.achievementsunlocked = Label("ProfileAchievements", tab);
			profile.sharksunlocked = Label("ProfileSharks", tab);
			profile.accessoresunlocked = Label("ProfileAccessories", tab);
			profile.totalgold = Label("ProfileGold", tab);
			profile.totaldiamonds = Label("ProfileDiamonds", tab);
			profile.SignOutButton = UI("SignOutBtn", tab).transform;
			profile.SignOutButton.gameObject.AddComponent<Profile_SignOut>();
			UserProfileMultiplayer multi = UI("MultiplayerProfile", tab).AddComponent<UserProfileMultiplayer>();
			multi.playername = Label("MpProfileName", multi.transform);
			multi.UserImage = Img("MpProfileImage", multi.transform);
			multi.userlevel = Label("MpProfileLevel", multi.transform);
			multi.totalSharksUnlocked = Label("MpProfileSharks", multi.transform);
			multi.totalAccUnlocked = Label("MpProfileAccessories", multi.transform);
			multi.totalSharksAchieved = Label("MpProfileSharksEaten", multi.transform);
			multi.totalWordsAchieved = Label("MpProfileWords", multi.transform);
			multi.totalLettersAchieved = Label("MpProfileLetters", multi.transform);
			// This cards store gets only the two empty containers; no card children are built
			// under them, unlike the pause page's cards tab.
			CardsStore cards = UI("Cards", tab).AddComponent<CardsStore>();
			cards.SinglePlayerCardsObj = UI("SinglePlayerCards", cards.transform);
			cards.MultiplayerCardsObj = UI("MultiplayerCards", cards.transform);
		}

		/// <summary>The language dropdown lists the languages of data/Languages.json in their order; choosing one calls SelectLanguage.</summary>
		static void LanguagePage(GameObject page)
		{
			Dropdown dropdown = UI("LanguageDropdown", page.transform).AddComponent<Dropdown>();
			dropdown.captionText = Label("LanguageCaption", dropdown.transform);
			// The options are the Languages text's array in file order, so option index i is the
			// i-th language listed.
			dropdown.AddOptions(new List<string>(JsonUtility.FromJson<LanguageNames>(Resources.Load<TextAsset>("Languages").text).languages));
			SelectLanguageHandler handler = page.AddComponent<SelectLanguageHandler>();
			handler.dropDownListMultiLanguage = dropdown;
			// The chosen index is not passed on; the handler keeps a reference to the dropdown,
			// set on the line above.
			dropdown.onValueChanged.AddListener(index => handler.SelectLanguage());
		}

		/// <summary>
		/// The star rating popup: five stars named 0 to 4 (each lit by its first child), the
		/// thank-you view and the view asking for a store rating.
		/// </summary>
		static GameObject RatePage(GameObject page)
		{
			Transform t = page.transform;
			page.AddComponent<Rate>();
			// Rate and RatePopUp_Caltavo share the same page object.
			RatePopUp_Caltavo popup = page.AddComponent<RatePopUp_Caltavo>();
			popup.Stars = new Transform[5];
			for (int i = 0; i < 5; i++)
			{
				// Stars are named "0" to "4" after their index, so Stars[i] is the star named i.
				GameObject star = UI(i.ToString(), t);
				UI("Lit", star.transform, false);
				star.AddComponent<Button>();
				// Every star gets a Button, an OnClickRate and a hidden "Lit" child as its first
				// child.
				star.AddComponent<OnClickRate>();
				popup.Stars[i] = star.transform;
			}
			popup.ThankYouView = UI("ThankYouView", t, false);
			Observed(Label("ThankYouText", popup.ThankYouView.transform), "Congratulations");
			popup.RateView = UI("RateView", t, false);
			// Returns the page itself, and the menu stores it as RatePopUp.
			return page;
		}
	}
}
