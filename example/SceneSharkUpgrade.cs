// The "SharkUpgrade" and "LevelSelection" scenes.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	static partial class Scenes
	{
		/// <summary>
		/// The shark screen: the ten sharks to browse and unlock, one shark's upgrades and accessories,
		/// the AR camera and the shop.
		/// </summary>
		static void SharkUpgrade()
		{
			// The loading screen is built first, before any other object of this scene; its
			// SceneLoader is not kept here.
			Loader();
			// One smallSounds object serves the whole scene: it goes to the selection page, the
			// single-upgrade page and, through SingleUpgradePage, to each of the three accessory
			// carousels.
			smallSounds sounds = Sounds();
			// SharkTable fills SharkSelection.SharkUpgrades from the "Sharks" text asset with
			// JsonUtility; the same component is handed to the selection page as its ss field.
			SharkSelection table = SharkTable();
			Add<PermissionAccessManager>("PermissionAccessManager");

			// The sharks stand in a row that slides to the one shown.
			Transform sharksRoot = Obj("Sharks").transform;
			// The row is the object SelectionPage stores as sharkSelParent, while the camera later
			// gets sharksRoot, the parent of the row and so of all ten sharks.
			GameObject row = Obj("SharkRow", sharksRoot);
			// Ten sharks, named Shark1 to Shark10 from the zero-based index; SelectionPage builds
			// sharksController from this array, so both arrays have the same order and length.
			GameObject[] sharks = new GameObject[10];
			for (int i = 0; i < sharks.Length; i++)
			{
				sharks[i] = ShowcaseShark("Shark" + (i + 1), row.transform);
				// Besides the Animator and props from ShowcaseShark, each selectable shark gets
				// rotateShark; the upgrade page's showcase sharks do not.
				sharks[i].AddComponent<rotateShark>();
			}

			// Both locals start null and are set from inside the page callbacks. Pages runs the
			// callbacks in argument order, so the selection page is filled before the two popups
			// write into selection; moving those entries ahead of UpgradeSharkSelect would make
			// them dereference null.
			UpgradeSharkSelection selection = null;
			GameObject screenshotPage = null;
			UIManager ui = Pages(
				(PageType.UpgradeSharkSelect, "UpgradeSharkSelect", page => selection = SelectionPage(page, sounds, table, sharks, row)),
				(PageType.GetSharkpopup, "GetShark_Popup", page =>
				{
					// The popup's labels and images become fields of the UpgradeSharkSelection
					// component on the selection page, not of a component on the popup itself.
					selection.SharkNamenPopup = Label("PopupSharkName", page.transform);
					selection.sharkunlockbar = Img("FreeUnlockBar", page.transform);
					selection.diamondcost = Label("SharkDiamondCost", page.transform);
					selection.offerPricePatch = UI("OfferPricePatch", page.transform, false);
					// The offer price label sits inside the offer patch, which is created with the
					// false argument, so the patch carries the label with it.
					selection.diamondOfferCost = Label("SharkDiamondOfferCost", selection.offerPricePatch.transform);
				}),
				(PageType.promoCodePopup, "PromoCodePopup", page =>
				{
					// The promo popup page itself is kept on selection, beside its text label.
					selection.PromoCodePopup = page;
					selection.PromoTextEnter = Label("PromoText", page.transform);
				}),
				(PageType.SingleSharkUpgrade, "SingleSharkUpgrade", page => SingleUpgradePage(page, sounds)),
				(PageType.PropUnlocker, "PropUnlocker", page => PropUnlockerPage(page)),
				(PageType.screenShotPopup, "ScreenShotParent", page => screenshotPage = page),
				(PageType.Shop, "Shop", ShopPage));
			ui.DefaultPage = PageType.UpgradeSharkSelect;
			// The upgrade background is a direct child of the canvas rather than a page, so it has
			// no entry in ui.Pages.
			ui.background_Upgrade = UI("Background_Upgrade", ui.transform);

			// The camera view slides in as the background slides out.
			ui.screenShot_popup = UI("CameraPanel", ui.transform);
			// PhoneCamera sits on the same CameraPanel object that UIManager holds as
			// screenShot_popup.
			PhoneCamera camera = ui.screenShot_popup.AddComponent<PhoneCamera>();
			camera.background = UI("CameraFeed", ui.screenShot_popup.transform).AddComponent<RawImage>();
			// The AspectRatioFitter goes on the RawImage's own object, the one whose size it
			// controls.
			camera.fit = camera.background.gameObject.AddComponent<AspectRatioFitter>();
			camera.defaultBackground = Blank<Texture>("UpgradeBackground");
			// Only the screenshot button is listed in otherElements; it is created with the false
			// argument.
			camera.otherElements = new[] { UI("TakeScreenshotBtn", ui.screenShot_popup.transform, false) };
			// sharksParent gets the root of the sharks hierarchy, so it covers the row and every
			// shark under it.
			camera.sharksParent = sharksRoot.gameObject;
			// screenshotPage is no longer null here: the ScreenShotParent callback ran inside
			// Pages, before Pages returned.
			camera.screenshotParent = screenshotPage;
			camera.screenshotHolder = Img("Screenshot", screenshotPage.transform);
		}

		/// <summary>A shark model as the showcase prefab holds it: every accessory model on it, hidden until worn.</summary>
		static GameObject ShowcaseShark(string name, Transform parent)
		{
			GameObject shark = Obj(name, parent);
			// This Animator is what SelectionPage collects into sharksController; a shark without
			// one would leave a null entry there.
			shark.AddComponent<Animator>();
			PlayerProps props = shark.AddComponent<PlayerProps>();
			// GetFields() returns the public fields of PlayerProps; each one of type GameObject
			// whose name starts with "Prop_" gets a new child named after the rest of its name, so
			// a field Prop_X gets a child X, as Substring(5) drops the five characters of "Prop_".
			// Fields of other types or names stay unset.
			foreach (FieldInfo field in typeof(PlayerProps).GetFields())
				if (field.FieldType == typeof(GameObject) && field.Name.StartsWith("Prop_"))
					field.SetValue(props, Obj(field.Name.Substring(5), shark.transform));
			return shark;
		}

		/// <summary>
		/// Puts UpgradeSharkSelection on the selection page, wires it to the shared sounds, the
		/// shark table, the ten sharks and their row, and builds the labels and buttons it reads;
		/// the component is returned so the popup callbacks in SharkUpgrade can add their fields to
		/// it.
		/// </summary>
		static UpgradeSharkSelection SelectionPage(GameObject page, smallSounds sounds, SharkSelection table, GameObject[] sharks, GameObject row)
		{
			Transform t = page.transform;
			UpgradeSharkSelection s = page.AddComponent<UpgradeSharkSelection>();
			s.smallSound = sounds;
			s.ss = table;
			s.sharks = sharks;
			// ConvertAll keeps index order, so sharksController[i] is the Animator of sharks[i].
			s.sharksController = Array.ConvertAll(sharks, shark => shark.GetComponent<Animator>());
			s.sharkSelParent = row;
			s.goldavl = Label("SelectionGold", t);
			s.diamavail = Label("SelectionDiamonds", t);
			s.sharkname = Label("SharkName", t);
			s.survivaltime = Label("SharkSurvivalTime", t);
			s.SharkSpeed = Label("SharkSpeed", t);
			s.BitePower = Label("SharkBitePower", t);
			s.sharkDiscountTimeTxt = Label("SharkOfferTime", t);
			s.shark_2UnlockTxt = Label("SecondSharkFreeIn", t);
			s.SecondSharkPriceTxt = Label("SecondSharkPrice", t);
			// These three objects are created with the false argument, unlike the labels above.
			s.antsharkDesc = UI("AntarcticSharkInfo", t, false);
			s.camCloseBtn = UI("CamCloseBtn", t, false);
			s.sharkUnlockedBlasts = UI("UnlockBlast", t, false);
			// The glow gets scaleShark but is not stored on the component.
			UI("UnlockGlow", t).AddComponent<scaleShark>();

			Transform buttons = UI("AllButtons", t).transform;
			s.AllButtons = buttons.gameObject;
			// Only the next and previous buttons, and the diamond unlock button below, get a
			// Button component in this page.
			s.nxtbtn = UI("NextBtn", buttons);
			s.nxtbtn.AddComponent<Button>();
			s.prevbtn = UI("PrevBtn", buttons);
			s.prevbtn.AddComponent<Button>();
			s.FbShareBtn = UI("FbShareBtn", buttons, false);
			s.offerSharkImg = UI("OfferBadge", buttons, false);
			// One button per lock level: select (owned), buy with gold, unlock with diamonds.
			s.LockBtns = UI("LockBtns", buttons).transform;
			UI("SelectBtn", s.LockBtns);
			// The gold price label is a child of the gold buy button, so it moves and shows with
			// that button.
			s.sharkcost = Label("SharkGoldCost", UI("BuyWithGoldBtn", s.LockBtns).transform);
			GameObject diamondBtn = UI("UnlockWithDiamondsBtn", s.LockBtns);
			diamondBtn.AddComponent<Button>();
			UI("Icon", diamondBtn.transform);
			UI("Glow", diamondBtn.transform);
			return s;
		}

		/// <summary>
		/// Puts SingleSharkUpgrade on its page and builds what it shows: the coin labels, a second
		/// set of ten showcase sharks, four animated tab icons, three stat rows and three accessory
		/// tabs.
		/// </summary>
		static void SingleUpgradePage(GameObject page, smallSounds sounds)
		{
			Transform t = page.transform;
			SingleSharkUpgrade single = page.AddComponent<SingleSharkUpgrade>();
			single.smallSound = sounds;
			single.SharkName = Label("UpgradeSharkName", t);
			single.GoldAvl = Label("UpgradeGold", t);
			single.DiamondsAvl = Label("UpgradeDiamonds", t);
			single.Multiplayerloader = UI("MultiplayerLoader", t);
			Transform showcase = Obj("Showcase", t).transform;
			// These ten sharks, ShowcaseShark1 to ShowcaseShark10, are objects apart from the
			// selection row's sharks.
			single.sharkshowcase = new GameObject[10];
			for (int i = 0; i < single.sharkshowcase.Length; i++)
				single.sharkshowcase[i] = ShowcaseShark("ShowcaseShark" + (i + 1), showcase);
			UI("HelpHand", t).AddComponent<handSymbol>();

			// The array length matches the four icon names; each icon's Glow child gets rotateMe
			// with ZZ set to true.
			single.iconsAnimate = new GameObject[4];
			string[] icons = { "PowersIcon", "HeadIcon", "TailIcon", "WingIcon" };
			for (int i = 0; i < icons.Length; i++)
			{
				single.iconsAnimate[i] = UI(icons[i], t);
				UI("Glow", single.iconsAnimate[i].transform).AddComponent<rotateMe>().ZZ = true;
			}

			// Powers: value, next step, price, bar, buy button and "full" mark of each stat.
			Transform powers = UI("Powers", t, false).transform;
			single.PowerObj = powers.gameObject;
			(Text value, Text hint, Text cost, ColorProgresser bar, GameObject buy, GameObject full) Stat(string name)
			{
				// Stat builds one stat row under powers from the stat name: for "Speed" it makes
				// the labels Speed, SpeedStep and SpeedCost (inside SpeedPrice), the bar SpeedBar
				// with fill SpeedBarFill, the button BuySpeedBtn and the mark SpeedFull, the only
				// one created with the false argument.
				return (Label(name, powers), Label(name + "Step", powers), Label(name + "Cost", UI(name + "Price", powers).transform),
					StatBar(name + "Bar", powers), UI("Buy" + name + "Btn", powers), UI(name + "Full", powers, false));
			}
			// Each tuple is unpacked into the six matching fields of the component, in the same
			// order for all three stats.
			var surv = Stat("SurvivalTime");
			single.CSurvTime = surv.value; single.SurvTimePurchHint = surv.hint; single.ExtTimeCost = surv.cost;
			single.SurvTimeProgress = surv.bar; single.BuySurvivalTimeBtn = surv.buy; single.SurvivalTimeFull = surv.full;
			var bite = Stat("BitePower");
			single.CBitePower = bite.value; single.BitePowerPurcHint = bite.hint; single.BitePowerCost = bite.cost;
			single.BitePwrProgress = bite.bar; single.BuyBitePowerBtn = bite.buy; single.BitePowerFull = bite.full;
			var speed = Stat("Speed");
			single.CSpeed = speed.value; single.SpeedPurchHint = speed.hint; single.SpeedCost = speed.cost;
			single.SpeedProgress = speed.bar; single.BuySpeedBtn = speed.buy; single.SpeedFull = speed.full;

			// The item counts 6, 8 and 12 match the HeadProp, TailProp and HandProp sprite counts
			// in PropUnlockerPage, the wing tab pairing with the hand props.
			single.HeadObj = AccessoryCarousel("Head", t, "head", 6, sounds);
			single.TailObj = AccessoryCarousel("Tail", t, "tail", 8, sounds);
			single.WingObj = AccessoryCarousel("Wing", t, "wing", 12, sounds);
			// The sword timer and its label both sit inside the wing tab.
			Add<timerForSharks>("SwordTimer", single.WingObj.transform).knifeAvailable = Label("SwordAvailable", single.WingObj.transform);
		}

		/// <summary>
		/// The fill image is a child named after the bar plus "Fill"; ColorProgresser.ShowProgress
		/// sets its fillAmount and colour.
		/// </summary>
		static ColorProgresser StatBar(string name, Transform parent)
		{
			ColorProgresser bar = UI(name, parent).AddComponent<ColorProgresser>();
			bar.fillBar = Img(name + "Fill", bar.transform);
			return bar;
		}

		/// <summary>
		/// One accessory tab: the carousel of items (the game's Slider) centred on CenterRef, the item's
		/// name and price, and one panel per lock level (owned: equip / unequip; buy with gold; buy for
		/// money or diamonds).
		/// </summary>
		static GameObject AccessoryCarousel(string name, Transform parent, string itemtype, int count, smallSounds sounds)
		{
			// The tab is created with the false argument and is what the caller stores as HeadObj,
			// TailObj or WingObj.
			Transform tab = UI(name + "Items", parent, false).transform;
			GameObject locks = UI(name + "Locks", tab);
			Transform owned = UI("Owned", locks.transform).transform;
			UI("EquipBtn", owned);
			UI("UnEquipBtn", owned);
			UI("BuyWithGoldBtn", UI("GoldPrice", locks.transform).transform);
			Transform locked = UI("Locked", locks.transform).transform;
			// BuyForMoneyBtn is made with Label, so it carries text where its sibling is a plain
			// UI object.
			Label("BuyForMoneyBtn", locked);
			UI("GetWithDiamondsBtn", locked);

			// itemtype is the lower-case name passed in, which also prefixes each item's name
			// below.
			Slider carousel = UI(name + "Carousel", tab).AddComponent<Slider>();
			carousel.itemtype = itemtype;
			carousel.smallSound = sounds;
			carousel.CenterRef = UI("CenterRef", tab).transform;
			carousel.ItemName = Label(name + "ItemName", tab);
			carousel.ItemCostDisplay = Label(name + "ItemCost", tab);
			carousel.MainHierchyLocks = locks;
			// Items 30 units apart, the next one to the left: a finger moving right brings it to the centre.
			carousel.TopLimit = 0f;
			carousel.BottomLimit = (count - 1) * 30f;
			for (int i = 0; i < count; i++)
				UI(itemtype + "Item" + i, carousel.transform).transform.localPosition = new Vector3(-i * 30f, 0f, 0f);
			return tab.gameObject;
		}

		static void PropUnlockerPage(GameObject page)
		{
			Transform t = page.transform;
			// The sprite arrays come from Sprites, whose names are one-based, unlike the
			// zero-based carousel items.
			PropPurchaser purchaser = page.AddComponent<PropPurchaser>();
			purchaser.propname = Label("PropName", t);
			purchaser.propcostdiamond = Label("PropDiamondCost", t);
			purchaser.PropImage = Img("PropImage", t);
			purchaser.propbg = Img("PropGlow", t);
			purchaser.HeadProps = Sprites("HeadProp", 6);
			purchaser.TailProps = Sprites("TailProp", 8);
			purchaser.HandProps = Sprites("HandProp", 12);
		}

		static Sprite[] Sprites(string name, int count)
		{
			Sprite[] sprites = new Sprite[count];
			// i + 1 makes the names one-based: Sprites("TailProp", 8) yields TailProp1 to
			// TailProp8.
			for (int i = 0; i < count; i++) sprites[i] = Blank<Sprite>(name + (i + 1));
			return sprites;
		}

		/// <summary>
		/// World selection: five world icons on a map (tapped through OnMouseSelect), their titles, lock
		/// marks and play button, the Antarctica and Bandra buy popups, the shop, and the map's camera
		/// and swimming shark.
		/// </summary>
		static void LevelSelection()
		{
			Loader();
			smallSounds sounds = Sounds();
			// Set by the two popup callbacks while Pages runs, and read after it returns, when
			// they are handed to SelectLevel.
			GameObject antarctica = null, bandra = null;
			UIManager ui = Pages(
				(PageType.buyAntarticaPopup, "Buy_Antartica_Popup", page => antarctica = page),
				(PageType.buyBandraPopup, "Buy_Bandra_Popup", page => bandra = page),
				(PageType.Shop, "Shop", ShopPage));
			Transform canvas = ui.transform;

			// The map is a scene object outside the canvas; the world icons, selection marks,
			// countdown text and shark waypoints go under it, while titles and lock marks are UI
			// under the canvas.
			Transform map = Obj("WorldMap").transform;
			Transform titles = UI("WorldTitles", canvas).transform;
			Transform marks = UI("WorldLocks", canvas).transform;
			SelectLevel select = Add<SelectLevel>("SelectLevel", canvas);
			select.smallSound = sounds;
			select.BeachImages = titles.gameObject;
			// The three arrays have five slots, one per entry of worlds; a sixth world name would
			// index past them.
			select.selectedTheme_Particle = new GameObject[5];
			select.ThemeStatus_ImgLock = new GameObject[5];
			select.ThemeStatus_ImgUnlock = new GameObject[5];
			string[] worlds = { "BrazilBeach", "Antarctica", "CityPort", "World4", "World5" };
			for (int i = 0; i < worlds.Length; i++)
			{
				// selectedno is one-based: BrazilBeach, the first world, gets 1 and World5 gets 5,
				// while the arrays below use the zero-based i.
				Add<OnMouseSelect>("World" + (i + 1), map).selectedno = i + 1;
				UI(worlds[i] + "Title", titles);
				select.selectedTheme_Particle[i] = Obj(worlds[i] + "Selected", map);
				select.ThemeStatus_ImgLock[i] = UI(worlds[i] + "Locked", marks);
				// Each world's locked mark is created plainly and its unlocked mark with the false
				// argument.
				select.ThemeStatus_ImgUnlock[i] = UI(worlds[i] + "Unlocked", marks, false);
			}
			select.PlaynLocks = UI("PlaynLocks", canvas).transform;
			UI("PlayBtn", select.PlaynLocks);
			UI("LockedBtn", select.PlaynLocks, false);
			UI("ComingSoon", select.PlaynLocks, false);
			// The Antarctica countdown is a TextMesh on a map object rather than a UI label,
			// created with the false argument.
			select.UnlockText_Obj = Obj("AntarcticaFreeInDays", map, false);
			select.UnlockText_Obj.AddComponent<TextMesh>();
			select.AntarticaBuyBtn = UI("AntarticaBuyBtn", canvas, false);
			select.Buy_Antartica_Popup = antarctica;
			select.Buy_Bandra_Popup = bandra;
			select.completedMissionsTxt1 = Label("AntarcticaMissions", canvas);
			select.completedMissionsTxt2 = Label("CityPortMissions", canvas);
			select.FinalGoldTxt = Label("WorldsGold", canvas);
			select.FinalDiamTxt = Label("WorldsDiamonds", canvas);
			select.blastParticle = UI("UnlockBlast", canvas, false);
			select.Antartica_Congrats = UI("AntarcticaCongrats", canvas);
			select.Bandra_Congrats = UI("CityPortCongrats", canvas);
			select.LoadingPage = UI("LoadingPage", canvas, false);

			// Both cameras are children of the MapZoom object; LevelSelectionLook then receives
			// the selector, the zoom and the map.
			DummyZoom zoom = Add<DummyZoom>("MapZoom");
			zoom.LevelsCamera = Add<Camera>("LevelsCamera", zoom.transform);
			zoom.LevelsCamera1 = Add<Camera>("LevelsZoomCamera", zoom.transform);
			LevelSelectionLook(select, zoom, map);

			levelsel_SharkRoot shark = Add<levelsel_SharkRoot>("MapShark", map);
			shark.Waypoint = new Transform[3];
			for (int i = 0; i < shark.Waypoint.Length; i++)
			{
				shark.Waypoint[i] = Obj("SharkWaypoint" + (i + 1), map).transform;
				// i % 2 alternates the z offset, so the three waypoints sit at (0, 0, 0), (5, 0,
				// 5) and (10, 0, 0); position sets them in world space.
				shark.Waypoint[i].position = new Vector3(i * 5f, 0f, (i % 2) * 5f);
			}
		}
	}
}
