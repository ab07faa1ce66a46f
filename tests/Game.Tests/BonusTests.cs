// Jobs 27 to 30 inside a level started from the host: the golden door's bonus level, found items and
// the decor popup, the pickups (chest, bonus coin, video box, bomb) and the cards; and the rules
// they rest on (decor costs, card states).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Six facts, each driving the game through a Play script of "wait" and "click" steps and
	/// checking scene objects, PlayerPrefs and the saved GameData.dat. Every fact ends by asserting
	/// that EngineLoop.Errors is empty, so a logged error fails a test even when its own checks
	/// pass.
	/// </summary>
	public class BonusTests
	{
		/// <summary>
		/// First start, the tutorial already played, then the menu's Play, the first shark and world
		/// 1, as a player goes; setUp runs on the save just before the level loads. Play starts 10
		/// seconds after the level has loaded.
		/// </summary>
		static Play StartLevel(Action setUp = null)
		{
			// Same opening steps as Menu(): wait for the start, accept the SuperFanReward popup,
			// then wait for the menu.
			Play play = new Play().Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6");
			PlayerPrefs.SetString("showHelpGame", "true");
			play.Do("click Menu.OnPlayClick", "wait 3", "click UpgradeSharkSelection.OnSelectFishClick", "wait 1", "click SingleSharkUpgrade.OnPlayClick", "wait 3",
				"click World1/OnMouseSelect.OnMouseUp");
			// setUp runs after the world is chosen but before SelectLevel's Play, so changes it
			// makes to the save or to Random are in place while the level loads; one fact uses
			// Random.InitState(3) here to fix which video boxes the level shows.
			if (setUp != null) setUp();
			play.Do("click SelectLevel.OnPlayClick");
			// Polls the active scene every 0.1 seconds, at most 50 times, so the level has about 5
			// seconds to load before the next assert fails.
			for (int i = 0; i < 50 && SceneManager.GetActiveScene().name != "InGame_BrazilBeach"; i++) play.Do("wait 0.1");
			Assert.Equal("InGame_BrazilBeach", SceneManager.GetActiveScene().name);
			// Do returns the Play, so the caller gets the running play after the 10 second wait.
			return play.Do("wait 10");
		}

		static GameData SavedData(Play play)
		{
			// Reads the save file from the play's data folder rather than GameDataHandler's copy
			// in memory, so asserts on it check what was actually written.
			return JsonUtility.FromJson<GameData>(File.ReadAllText(Path.Combine(play.DataDir, "GameData.dat")));
		}

		static string Num(float f)
		{
			// Invariant culture keeps a dot as the decimal separator in click arguments on any
			// locale: 12.5 stays "12.5", never "12,5".
			return f.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The player's thumb: each tenth of a second the stick is dragged from the shark's mouth
		/// towards the target, and boost is tapped whenever the bar is full and the target far, until
		/// done or the time is up.
		/// </summary>
		static void Steer(Play play, Func<Transform> target, Func<bool> done, float seconds)
		{
			// done is checked before each round, so a target already reached costs no step; at 0.1
			// per round, 10 seconds allows about 100 rounds.
			for (float t = 0; t < seconds && !done(); t += 0.1f)
			{
				// d runs from the mouth collider, not the shark's centre, to the target, and
				// serves both as the drag direction and as the distance.
				Vector3 d = target().position - Player.Instance.mouthTriggerCollider.transform.position;
				// Only x and y are passed to the joystick; any z difference is dropped.
				play.Do("click UIJoystick.Drag " + Num(d.x) + " " + Num(d.y));
				// Boost is spent only on a full bar and a target farther than 60 units: at 30
				// units away the shark just swims.
				if (GameManagers.Instance.BoostBar.fillAmount >= 1f && d.magnitude > 60f) play.Do("click Player.sharkBoostSpeed");
				play.Do("wait 0.1");
			}
			// Fails the fact when the time runs out before done turns true.
			Assert.True(done());
		}

		static Transform NearestCoin()
		{
			Transform best = null;
			float bestDistance = float.MaxValue;
			foreach (bonusCoinScript coin in UnityEngine.Object.FindObjectsOfType<bonusCoinScript>())
			{
				float d = (coin.transform.position - Player.Instance.mouthTriggerCollider.transform.position).magnitude;
				// Coins whose BoxCollider2D is disabled are skipped, so collected coins are not
				// chased again; with no enabled coin the result is null.
				if (coin.GetComponent<BoxCollider2D>().enabled && d < bestDistance) { bestDistance = d; best = coin.transform; }
			}
			return best;
		}

		[Fact]
		public void TheGoldenDoorLeadsToASixtySecondBonusLevelWithCoinsAndClosesForADay()
		{
			Play play = StartLevel();
			GameManagers gm = GameManagers.Instance;
			goldenDoorScript door = gm.goldenDoor.GetComponent<goldenDoorScript>();
			// The door's effect must show at level start; its position is kept so the shark's
			// return point can be checked later.
			Assert.True(door.effect.activeSelf);
			Vector3 portal = door.effect.transform.position;
			Steer(play, () => door.effect.transform, () => GameManagers.bonusLevelActivated, 10f);

			// After 4 seconds the bonus level's objects must be shown and the normal level's
			// hidden.
			play.Do("wait 4");
			Assert.True(gm.showForBonusLevel[0].activeSelf && !gm.hideForBonusLevel[0].activeSelf);
			Steer(play, NearestCoin, () => gm.bonusCoins == 40, 10f);
			play.Do("wait 1");
			// The labels are checked through play.Text in its "[Name] text" form rather than by
			// reading the Text components.
			Assert.Contains("[BonusCoins] 40", play.Text);
			Assert.Contains("[BonusTime] 00:58", play.Text);

			// A further 57 seconds runs the bonus clock out: the completed banner replaces the
			// remaining-time text and all fishes stop.
			play.Do("wait 57");
			cointDownTimer timer = gm.showForBonusLevel[1].GetComponent<cointDownTimer>();
			Assert.True(timer.bonusCompleted.activeSelf && !timer.remainingTime_Txt.gameObject.activeSelf);
			Assert.True(GameManagers.stopAllFishes_ForPause);
			// Going back puts the shark within 1 unit of the portal it entered.
			play.Do("click GameManagers.revertSharkFronBonusLevel");
			Assert.True((Player.Instance.transform.position - portal).magnitude < 1f);
			play.Do("wait 3");
			Assert.False(GameManagers.bonusLevelActivated);
			Assert.False(gm.showForBonusLevel[0].activeSelf || gm.showForBonusLevel[1].activeSelf);
			Assert.True(gm.hideForBonusLevel[0].activeSelf);
			// The shark's scale must be back to 8 on every axis after the bonus level.
			Assert.Equal(Vector3.one * 8f, Player.Instance.transform.localScale);
			Assert.True(door.door.activeSelf && !door.effect.activeSelf);
			Assert.Equal("false", PlayerPrefs.GetString("showGoldenGate"));

			// Quitting writes the save; TimeToDailyBonus is stored as JsonDateTime JSON and must
			// lie 24 hours ahead, within 0.1 hour (6 minutes) either way.
			play.Do("quit");
			DateTime open = (DateTime)JsonUtility.FromJson<GameData.JsonDateTime>(SavedData(play).TimeToDailyBonus);
			Assert.InRange((open - DateTime.Now).TotalHours, 23.9, 24.1);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void AFoundItemAdvancesItsFindMissionAndItsPopupSellsTheDecorForGoldAndEquipsIt()
		{
			// Slot 1 plays mission 6 of the list, "Find King Crown" (findable prefab 0).
			Play play = StartLevel(() => GameDataHandler.Instance.GameData.m1 = 6);
			GameManagers gm = GameManagers.Instance;
			Assert.Equal("Find kingcrown", gm.Slot1Mission.dt);
			Transform crown = GameObject.Find("kingcrown(Clone)").transform;
			// The crown is spawned among the objects hidden during a bonus level.
			Assert.Same(gm.hideForBonusLevel[1].transform, crown.parent);
			// Steering ends when the decor purchase popup opens, which is what touching the crown
			// does.
			Steer(play, () => crown, () => gm.gamedecorpurchaser.activeSelf, 15f);
			Assert.False(crown.gameObject.activeSelf);
			Assert.True(gm.Slot1Mission.a);
			// Finding the crown sets its head prop lock status to 1; buying it later makes the
			// saved lock level 0.
			Assert.Equal(1, GameDataHandler.Instance.GetHeadPropLockStatus(HeadDecors.KingCrown));
			// The game is paused (time scale 0) while the popup is open and runs again after
			// equipping.
			Assert.Equal(0f, Time.timeScale);
			Assert.Contains("[DecorName] King Crown", play.Text);
			Assert.Contains("[DecorCost] 2500", play.Text);
			int gold = GameDataHandler.Instance.GetGold();
			// Gold below the 2500 price makes Buy open the shop instead of buying.
			Assert.True(gold < 2500);

			// Too little gold: the shop opens; three diamonds turned into gold there are enough.
			play.Do("click GameDecorPurchaser.OnBuyClick");
			Assert.True(gm.shop.activeSelf);
			// Each ToGold click adds 500 gold, 3 × 500 = 1500 in all, as the next assert expects.
			play.Do("click Shop.OnConversionClick", "click Shop.ToGold", "click Shop.ToGold", "click Shop.ToGold", "click GameManagers.OnShopCloseCLick");
			Assert.Contains("[DecorGoldAvailable] " + (gold + 1500), play.Text);
			play.Do("click GameDecorPurchaser.OnBuyClick");
			// The purchase takes exactly the 2500 shown.
			Assert.Equal(gold + 1500 - 2500, GameDataHandler.Instance.GetGold());
			// allheadProps is indexed by the HeadDecors value minus 1, so KingCrown's entry sits
			// one below its enum value.
			Assert.Equal(0, SavedData(play).allheadProps[(int)HeadDecors.KingCrown - 1]._locklevel);
			play.Do("click GameDecorPurchaser.OnEquipItemClick", "wait 1");
			Assert.False(gm.gamedecorpurchaser.activeSelf);
			Assert.Equal(1f, Time.timeScale);
			Assert.True(Player.Instance.GetComponent<PlayerProps>().Prop_KingCrown1.activeSelf);
			// Equipping writes "KingCrown" into the first shark's assigned props in the save.
			Assert.Contains("KingCrown", SavedData(play).allsharkdata[0]._assignedprops);

			// A crown found again pays the achieved mission no more.
			gold = GameDataHandler.Instance.GetGold();
			// Called directly, without steering, to check that a second find adds no gold.
			PlayerProps.instance.FoundItem(MissionFindables.kingcrown);
			Assert.Equal(gold, GameDataHandler.Instance.GetGold());
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void ABombKnocksTheSharkBackAndHurtsAChestGivesGoldAndAVideoBoxGivesItsRewardAfterTheAd()
		{
			// Online, the level shows one of its video boxes; the seed picks the boxes on the left.
			Play play = StartLevel(() => UnityEngine.Random.InitState(3));
			GameManagers gm = GameManagers.Instance;
			BombScript bomb = UnityEngine.Object.FindObjectOfType<BombScript>();
			float life = 0f;
			// The target lambda records the life bar on each round, so life holds the value just
			// before the hit; steering stops once the bomb's collider is disabled.
			Steer(play, () => { life = gm.LifeBar.fillAmount; return bomb.transform; }, () => !bomb.GetComponent<BoxCollider2D>().enabled, 15f);
			// The hit must take between 10/60 and 11/60 of the life bar.
			Assert.InRange(life - gm.LifeBar.fillAmount, 10f / 60f, 11f / 60f);
			Assert.True(bomb.blastEffect.activeSelf && !bomb.bombMesh.activeSelf);
			float distance = (Player.Instance.transform.position - bomb.transform.position).magnitude;
			// With the stick released, the knock-back alone must carry the shark more than 15
			// units farther from the bomb within half a second.
			play.Do("click UIJoystick.OnPointerUp", "wait 0.5");
			Assert.True((Player.Instance.transform.position - bomb.transform.position).magnitude > distance + 15f);
			play.Do("wait 1.5");
			// Two seconds after the blast the bomb object must be destroyed.
			Assert.True(bomb == null);

			chestBoxScript chest = UnityEngine.Object.FindObjectOfType<chestBoxScript>();
			int gold = GameDataHandler.Instance.GetGold(), session = PlayerProps.sessiongoldearned;
			Steer(play, () => chest.transform, () => chest.openedChest.activeSelf, 15f);
			// A chest pays 250 to 399 gold; the same sum must enter the session earnings and the
			// save at once.
			Assert.InRange(GameDataHandler.Instance.GetGold() - gold, 250, 399);
			Assert.Equal(GameDataHandler.Instance.GetGold() - gold, PlayerProps.sessiongoldearned - session);
			Assert.Equal(GameDataHandler.Instance.GetGold(), SavedData(play).gold);
			Assert.True(chest.treasure.activeSelf);

			VideoBoxScript video = UnityEngine.Object.FindObjectOfType<VideoBoxScript>();
			gold = GameDataHandler.Instance.GetGold();
			Steer(play, () => video.transform, () => video.openEffect.activeSelf, 15f);
			play.Do("wait 0.1");
			int reward = GameDataHandler.Instance.GetGold() - gold;
			// The video box pays 250 to 499 gold 0.1 seconds after its open effect, and the toast
			// names that exact sum.
			Assert.InRange(reward, 250, 499);
			Assert.Contains("[ToastText] " + reward + " Coins added Sucessfully", play.Text);
			Assert.Equal(GameDataHandler.Instance.GetGold(), SavedData(play).gold);
			Assert.Empty(EngineLoop.Errors);
		}

		static void SaveMission(int slot, Mission mission)
		{
			mission.di = new string[0];
			mission.fi = mission.pi = new int[0];
			// Stored under "TwoHeadSharkMission" plus the slot plus "Data", e.g.
			// "TwoHeadSharkMission1Data" for slot 1, before the level reads it.
			PlayerPrefs.SetString("TwoHeadSharkMission" + slot + "Data", JsonUtility.ToJson(mission));
		}

		[Fact]
		public void FinishingAllThreeMissionsRevealsACardThatTheCardsPageOffersToClaimAndClaimingSavesIt()
		{
			Play play = StartLevel(() =>
			{
				// Three easy missions are saved before the level loads, so 4 seconds of swimming
				// right is enough to achieve all three.
				SaveMission(1, new Mission(MissionType.Eat, 1, EnemyType.SmallCrab, 10, ""));
				SaveMission(2, new Mission(MissionType.Swim, 30, 20, ""));
				SaveMission(3, new Mission(MissionType.Survive, 2, 30, ""));
			});
			GameManagers gm = GameManagers.Instance;
			// There are 26 single-player cards; finding one must leave 25 to be found.
			Assert.Equal(26, GameDataHandler.Instance.GameData.SinglePlayerCards.Count);
			Assert.False(gm.cardFoundPopup.activeSelf);
			play.Do("click UIJoystick.Drag 100 0", "wait 4");
			Assert.True(gm.Slot1Mission.a && gm.Slot2Mission.a && gm.Slot3Mission.a);
			Assert.True(gm.cardFoundPopup.activeSelf);
			GameData data = GameDataHandler.Instance.GameData;
			// The revealed card is the only one in the Unlocked state; it must leave the
			// to-be-found list and be the sprite the popup shows.
			int card = data.SinglePlayerCards.FindIndex(c => c.State == GameData.CardState.Unlocked);
			Assert.Equal(25, data.SinglePlayerCardsTobeFound.Count);
			Assert.DoesNotContain(card, data.SinglePlayerCardsTobeFound);
			Assert.Same(CardsData.Instance.singlePlayerCardsData[card], gm.cardFoundPopup.GetComponent<OnCardFound>().card.sprite);

			play.Do("click GameManagers.OnPauseClick", "click Pause.showCards");
			Transform cards = gm.PausePage.GetComponentInChildren<CardsStore>().SinglePlayerCardsObj.transform;
			Assert.Contains("[Card" + card + "State] Claim", play.Text);
			// Index 1 is used when the found card is 0, otherwise index 0, so the checked card is
			// a different one, still locked, with its picture at half alpha.
			Assert.Equal(0.5f, cards.GetChild(card == 0 ? 1 : 0).GetChild(0).GetComponent<Image>().color.a);
			// Claiming by index turns the state label to Claimed and writes the new state to the
			// save.
			play.Do("click CardsStore.OnClaimClick " + card);
			Assert.Contains("[Card" + card + "State] Claimed", play.Text);
			Assert.Equal(GameData.CardState.Claimed, SavedData(play).SinglePlayerCards[card].State);
			Assert.Empty(EngineLoop.Errors);
		}

		static Play Menu()
		{
			return new Play().Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6");
		}

		static GameObject Child(string name, Transform parent, bool active = true)
		{
			GameObject go = new GameObject(name);
			// SetParent with false keeps the child's local position, so it sits at its parent's
			// origin.
			go.transform.SetParent(parent, false);
			go.SetActive(active);
			return go;
		}

		static Text Label(string name, Transform parent, string text = "")
		{
			Text label = Child(name, parent).AddComponent<Text>();
			label.text = text;
			return label;
		}

		[Fact]
		public void AFindableIsPricedAsTheDecorItIsAndBuyingTakesMoreGoldThanThePrice()
		{
			Play play = Menu();
			GameDecorPurchaser popup = null;
			EngineLoop.Build(() =>
			{
				popup = new GameObject("DecorPurchasePopup").AddComponent<GameDecorPurchaser>();
				popup.displayimg = Child("DecorPictures", popup.transform).transform;
				// One inactive picture is added per MissionFindables value in enum order, so child
				// index (int)item is that item's picture, which the loop below relies on.
				foreach (MissionFindables item in Enum.GetValues(typeof(MissionFindables))) Child(item.ToString(), popup.displayimg, false);
				popup.propname = Label("DecorName", popup.transform);
				popup.goldreq = Label("DecorCost", popup.transform);
				popup.availgold = Label("DecorGoldAvailable", popup.transform);
				popup.Purchaser = Child("Purchaser", popup.transform);
				popup.Equipper = Child("Equipper", popup.transform, false);
			});
			(MissionFindables item, string name, int cost)[] table =
			{
				(MissionFindables.kingcrown, "King Crown", 2500), (MissionFindables.shield, "Shield", 2600),
				(MissionFindables.thorhammer, "Thor Hammer", 4500), (MissionFindables.tribalhat, "Tribal Crown", 3800),
				(MissionFindables.fanblade, "Fan Blade", 4100), (MissionFindables.SketeBoard, "Skateboard", 2550),
				(MissionFindables.Bigger, "Digger", 2500), (MissionFindables.Sword, "Sword", 5000)
			};
			foreach ((MissionFindables item, string name, int cost) in table)
			{
				// Each SetItem must show the item's cost and name and make its picture the only
				// active one.
				popup.SetItem(item);
				Assert.Equal(cost.ToString(), popup.goldreq.text);
				Assert.Equal(name, popup.propname.text);
				Assert.True(popup.displayimg.GetChild((int)item).gameObject.activeSelf);
				Assert.Equal(1, popup.displayimg.Cast<Transform>().Count(t => t.gameObject.activeSelf));
			}
			// SharkDecors.GetCost gives 0 for the king crown while the popup shows 2500 for it.
			Assert.Equal(0, SharkDecors.GetCost(MissionFindables.kingcrown));

			popup.SetItem(MissionFindables.shield);
			// The menu start leaves 1000 gold, so adding 1601 makes 2601, one more than the
			// Shield's 2600.
			GameDataHandler.Instance.AddGold(2601 - 1000);
			Assert.Equal("2601", popup.availgold.text);
			popup.OnBuyClick();
			// Buying the Shield leaves 1 of the 2601 gold.
			Assert.Equal(1, GameDataHandler.Instance.GetGold());
			// The Shield is a tail decor; after buying, its lock status is 0 and the popup swaps
			// Purchaser for Equipper.
			Assert.Equal(0, GameDataHandler.Instance.GetTailPropLockStatus(TailDecors.Shield));
			Assert.True(popup.Equipper.activeSelf && !popup.Purchaser.activeSelf);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void CardsAreFoundOnceEachAndShownLockedClaimableOrClaimedAndOnlyAFoundCardIsClaimed()
		{
			Play play = Menu();
			OnCardFound found = null;
			CardsStore store = null;
			EngineLoop.Build(() =>
			{
				CardsData data = new GameObject("CardsData").AddComponent<CardsData>();
				for (int i = 0; i < 3; i++)
				{
					data.singlePlayerCardsData.Add(Resources.Load<Sprite>("Card" + i));
					data.multiplayerCardsData.Add(Resources.Load<Sprite>("LetterCard" + i));
				}
				// The names follow the order of the letter card sprites: cat is card 0, mud 1,
				// jelly 2.
				data.multiplayerCardsNames.AddRange(new[] { "cat", "mud", "jelly" });
				found = new GameObject("CardFound").AddComponent<OnCardFound>();
				// Built inactive so the found-card page unlocks a card only when the test
				// activates it below.
				found.gameObject.SetActive(false);
				found.cardObj = Child("Card", found.transform);
				found.card = found.cardObj.AddComponent<Image>();
				store = new GameObject("Cards").AddComponent<CardsStore>();
				store.gameObject.SetActive(false);
				store.SinglePlayerCardsObj = Child("SinglePlayerCards", store.transform);
				store.MultiplayerCardsObj = Child("MultiplayerCards", store.transform);
				foreach (Transform list in new[] { store.SinglePlayerCardsObj.transform, store.MultiplayerCardsObj.transform })
					for (int i = 0; i < 3; i++)
					{
						GameObject card = Child("Card" + i, list);
						// Each card gets Frame (child 0) with a Picture image under it, and a
						// State label (child 1); the checks below read these paths.
						Child("Picture", Child("Frame", card.transform).AddComponent<Image>().transform).AddComponent<Image>();
						Label("State", card.transform, "Locked");
					}
			});
			GameData save = GameDataHandler.Instance.GameData;
			// A fresh save lists every card index, 0 to 2, as still to be found.
			Assert.Equal(new[] { 0, 1, 2 }, save.SinglePlayerCardsTobeFound);
			Assert.Equal(new[] { 0, 1, 2 }, save.MultiPlayerCardsTobeFound);

			// A letter card is the word's card, whatever was found before it.
			found.GenarateNewLetterCard("cat");
			found.GenarateNewLetterCard("mud");
			// After cat and mud, only jelly's index 2 remains, and mud's card 1 is Unlocked.
			Assert.Equal(new[] { 2 }, save.MultiPlayerCardsTobeFound);
			Assert.Equal(GameData.CardState.Unlocked, save.MultiPlayerCards[1].State);
			Assert.Equal(GameData.CardState.Locked, save.MultiPlayerCards[2].State);

			// Each showing of the found-card page unlocks one card not found yet.
			found.gameObject.SetActive(true);
			// locked is the next index mod 3, e.g. card 2 gives 0; it is still locked because only
			// one card was unlocked.
			int card = save.SinglePlayerCards.FindIndex(c => c.State == GameData.CardState.Unlocked), locked = (card + 1) % 3;
			Assert.Equal(2, save.SinglePlayerCardsTobeFound.Count);
			Assert.DoesNotContain(card, save.SinglePlayerCardsTobeFound);

			store.gameObject.SetActive(true);
			Transform cards = store.SinglePlayerCardsObj.transform;
			Assert.Equal("Claim", cards.GetChild(card).GetChild(1).GetComponent<Text>().text);
			// A found card's frame is fully opaque, while a locked card's picture is at half
			// alpha.
			Assert.Equal(1f, cards.GetChild(card).GetChild(0).GetComponent<Image>().color.a);
			Assert.Equal("Locked", cards.GetChild(locked).GetChild(1).GetComponent<Text>().text);
			Assert.Equal(0.5f, cards.GetChild(locked).GetChild(0).GetChild(0).GetComponent<Image>().color.a);
			// The letter card for "cat", index 0, is claimable too.
			Assert.Equal("Claim", store.MultiplayerCardsObj.transform.GetChild(0).GetChild(1).GetComponent<Text>().text);

			// Claiming a card that was never found leaves it Locked; claiming the found card twice
			// still ends in Claimed.
			store.OnClaimClick(locked);
			Assert.Equal(GameData.CardState.Locked, save.SinglePlayerCards[locked].State);
			store.OnClaimClick(card);
			store.OnClaimClick(card);
			Assert.Equal("Claimed", cards.GetChild(card).GetChild(1).GetComponent<Text>().text);
			Assert.Equal(GameData.CardState.Claimed, SavedData(play).SinglePlayerCards[card].State);
			Assert.Empty(EngineLoop.Errors);
		}
	}
}
