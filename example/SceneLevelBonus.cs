// The level scenes' bonus level, findables, pickups and cards: the golden door with its portal, the
// bonus area (coins around the portal, the 60 s countdown, the tint that covers the teleport), the
// findable prefabs and their places, a chest, a video box and a bomb on the sea bed, the decor
// purchase popup, the found-card page and the cards tab of the pause page. The pickups lie in a row
// on the sea bed (y = -160) well below the fish, 80 apart, leaving the way straight down from the
// shark's start free to the golden door further down.
using System;
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	static partial class Scenes
	{
		const float SeaBed = -160f;

		static void LevelBonus(GameManagers gm, Transform world)
		{
			Transform canvas = gm.ingameHeader.transform.parent;

			gm.goldenDoor = GoldenDoor(world, new Vector3(0f, SeaBed - 80f, 0f));
			GameObject findables = Obj("Findables", world);
			gm.hideForBonusLevel = new[] { gm.hideForBonus_AI, findables, Pickups(world) };
			gm.showForBonusLevel = new[] { BonusArea(world, gm.goldenDoor.transform.position), BonusScreen(gm, canvas) };
			gm.bonusTint = Img("BonusTint", canvas, false).gameObject;
			gm.bonusTint.AddComponent<Fade>();
			gm.audio_Coin = Add<AudioManager_Coin>("CoinSound");
			gm.audio_Coin.gameObject.AddComponent<AudioSource>();

			gm.FindablePrefsPositions = Obj("FindablePlaces", world);
			Vector3[] places = { new Vector3(80f, SeaBed, 0f), new Vector3(120f, SeaBed + 40f, 0f), new Vector3(-120f, SeaBed + 40f, 0f) };
			for (int i = 0; i < places.Length; i++)
				Obj("Place" + (i + 1), gm.FindablePrefsPositions.transform).transform.position = places[i];
			// A Find mission's prefab index (pi) picks the prefab; each is named after the item it is.
			MissionFindables[] items = { MissionFindables.kingcrown, MissionFindables.shield, MissionFindables.thorhammer, MissionFindables.tribalhat, MissionFindables.fanblade };
			gm.FindablePrefabs = new GameObject[items.Length];
			for (int i = 0; i < items.Length; i++)
			{
				string item = items[i].ToString();
				gm.FindablePrefabs[i] = EngineLoop.Asset(() => Touchable(item, null, "Findable", Vector3.zero));
			}
			gm.resetLife_Particle = EngineLoop.Asset(() =>
			{
				GameObject particle = new GameObject("ResetLifeParticle");
				particle.AddComponent<ParticleSystem>();
				return particle;
			});

			gm.gamedecorpurchaser = DecorPurchasePopup(canvas);
			Cards(gm);
		}

		/// <summary>A thing the shark's mouth meets: a trigger 6 units wide with the tag the mouth checks.</summary>
		static GameObject Touchable(string name, Transform parent, string tag, Vector3 position)
		{
			GameObject go = Obj(name, parent);
			go.tag = tag;
			go.transform.position = position;
			go.transform.localScale = new Vector3(6f, 6f, 1f);
			go.AddComponent<BoxCollider2D>().isTrigger = true;
			return go;
		}

		/// <summary>The door, and the portal (its open effect) that takes the shark to the bonus level.</summary>
		static GameObject GoldenDoor(Transform world, Vector3 position)
		{
			goldenDoorScript door = Add<goldenDoorScript>("GoldenDoor", world);
			door.transform.position = position;
			door.door = Obj("Door", door.transform);
			door.effect = Touchable("Portal", door.transform, "Teleport", position);
			return door.gameObject;
		}

		/// <summary>The bonus coins, in a row to the right of the portal where the shark comes out.</summary>
		static GameObject BonusArea(Transform world, Vector3 portal)
		{
			GameObject area = Obj("BonusArea", world, false);
			for (int i = 0; i < 8; i++)
			{
				GameObject coin = Touchable("BonusCoin" + (i + 1), area.transform, "BonusCoin", portal + new Vector3(20f + 10f * i, 0f, 0f));
				bonusCoinScript script = coin.AddComponent<bonusCoinScript>();
				script.coinMesh = Obj("CoinMesh", coin.transform);
				script.particleEff = Obj("CoinSparkle", coin.transform, false);
			}
			return area;
		}

		/// <summary>The bonus level's screen: the countdown, the coins taken and the page shown at its end.</summary>
		static GameObject BonusScreen(GameManagers gm, Transform canvas)
		{
			GameObject screen = UI("BonusScreen", canvas, false);
			cointDownTimer timer = screen.AddComponent<cointDownTimer>();
			timer._gamemanager = gm;
			timer.remainingTime_Txt = Label("BonusTime", screen.transform, "01:00");
			gm.bonusCoins_Txt = Label("BonusCoins", screen.transform, "0");
			timer.bonusCompleted = UI("BonusCompleted", screen.transform, false);
			Label("BonusCompletedText", timer.bonusCompleted.transform, "Bonus level completed");
			UI("ContinueButton", timer.bonusCompleted.transform).AddComponent<Button>();
			return screen;
		}

		/// <summary>Two chests (randomChest shows one), two video boxes (randomVideo shows one when online) and a bomb.</summary>
		static GameObject Pickups(Transform world)
		{
			GameObject pickups = Obj("Pickups", world);
			randomChest chests = Add<randomChest>("Chests", pickups.transform);
			chests.chest = true;
			chests.chestArray = new[] { Chest("Chest1", chests.transform, -160f), Chest("Chest2", chests.transform, 160f) };

			randomVideo videos = Add<randomVideo>("VideoBoxes", pickups.transform);
			videos.VideoArray = new[] { VideoBox("VideoBox1", videos.transform, -240f), VideoBox("VideoBox2", videos.transform, 240f) };

			GameObject bomb = Touchable("Bomb", pickups.transform, "Enemy_Bomb", new Vector3(-80f, SeaBed, 0f));
			BombScript script = bomb.AddComponent<BombScript>();
			script.bombMesh = Obj("BombMesh", bomb.transform);
			script.blastEffect = Obj("BlastEffect", bomb.transform, false);
			return pickups;
		}

		static GameObject Chest(string name, Transform parent, float x)
		{
			GameObject go = Touchable(name, parent, "chestBox", new Vector3(x, SeaBed, 0f));
			chestBoxScript chest = go.AddComponent<chestBoxScript>();
			chest.closedChest = Obj("ClosedChest", go.transform);
			chest.openedChest = Obj("OpenedChest", go.transform, false);
			chest.treasure = Obj("Treasure", go.transform, false);
			chest.treasure.AddComponent<treasureBoxAnim>();
			return go;
		}

		static GameObject VideoBox(string name, Transform parent, float x)
		{
			GameObject go = Touchable(name, parent, "VideoTrigger", new Vector3(x, SeaBed, 0f));
			VideoBoxScript box = go.AddComponent<VideoBoxScript>();
			box.boxMesh = Obj("BoxMesh", go.transform);
			box.openEffect = Obj("OpenEffect", go.transform, false);
			return go;
		}

		/// <summary>
		/// The popup that offers a found decor for gold: one picture per findable (in MissionFindables
		/// order), its name, price and the player's gold, the buy panel and the equip panel. Its name
		/// is the one GameManagers' back button looks for.
		/// </summary>
		static GameObject DecorPurchasePopup(Transform canvas)
		{
			GameObject page = UI("DecorPurchasePopup", canvas, false);
			GameDecorPurchaser popup = page.AddComponent<GameDecorPurchaser>();
			popup.displayimg = UI("DecorPictures", page.transform).transform;
			foreach (MissionFindables item in Enum.GetValues(typeof(MissionFindables)))
				Img(item.ToString(), popup.displayimg, false);
			popup.propname = Label("DecorName", page.transform);
			popup.goldreq = Label("DecorCost", page.transform);
			popup.availgold = Label("DecorGoldAvailable", page.transform);
			popup.Purchaser = UI("Purchaser", page.transform);
			UI("BuyButton", popup.Purchaser.transform).AddComponent<Button>();
			popup.Equipper = UI("Equipper", page.transform, false);
			UI("EquipButton", popup.Equipper.transform).AddComponent<Button>();
			UI("CloseButton", page.transform).AddComponent<Button>();
			return page;
		}

		/// <summary>
		/// The cards: CardsData with one single-player card picture per findable decor, the found-card
		/// page (OnCardFound) and the pause page's cards tab (CardsStore), shown whenever the pause
		/// page opens and uncovered by its cards button.
		/// </summary>
		static void Cards(GameManagers gm)
		{
			CardsData data = Add<CardsData>("CardsData");
			data.singlePlayerCardsData = new System.Collections.Generic.List<Sprite>();
			foreach (MissionFindables item in Enum.GetValues(typeof(MissionFindables)))
				data.singlePlayerCardsData.Add(Blank<Sprite>("Card_" + item));
			data.multiplayerCardsData = new System.Collections.Generic.List<Sprite>();
			data.multiplayerCardsNames = new System.Collections.Generic.List<string>();

			OnCardFound found = gm.cardFoundPopup.AddComponent<OnCardFound>();
			found.cardObj = UI("Card", gm.cardFoundPopup.transform);
			found.card = found.cardObj.AddComponent<Image>();
			Label("CardFoundText", gm.cardFoundPopup.transform, "You found a card!");

			CardsStore store = UI("CardsTab", gm.PausePage.transform).AddComponent<CardsStore>();
			store.SinglePlayerCardsObj = UI("SinglePlayerCards", store.transform);
			for (int i = 0; i < data.singlePlayerCardsData.Count; i++)
			{
				GameObject card = UI("Card" + (i + 1), store.SinglePlayerCardsObj.transform);
				Image frame = Img("Frame", card.transform);
				Img("Picture", frame.transform);
				Label("State", card.transform, "Locked");
				card.AddComponent<Button>();
			}
			store.MultiplayerCardsObj = UI("MultiplayerCards", store.transform);
		}
	}
}
