// Jobs 21 to 26 and 33: a level played through the host's scenes (entrance, shark, missions, eating,
// life and death, pause, results, tutorial), and the rules they rest on.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Each test starts a new Play and then reads the game's singletons and statics directly; Do
	/// returns after its steps have run, so an assert right after a Do sees the state those steps
	/// left.
	/// </summary>
	public class LevelTests
	{
		/// <summary>
		/// First start, the tutorial level already played, then Play on the menu, the first shark
		/// and world 1, as a player goes; answers when the level has loaded. Its entrance, the
		/// mission window and the start of play take the first 10 seconds.
		/// </summary>
		static Play StartLevel()
		{
			// The "wait" steps advance the game by that many seconds; the reward popup must be
			// accepted before the menu's buttons are reached.
			Play play = new Play().Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6");
			// Marks the tutorial as done. Without this key the menu's Play opens the tutorial
			// level instead of the shark selection, as
			// TheFirstPlayOfANewSaveIsTheTutorialLevelAndItsCompletionIsSaved shows.
			PlayerPrefs.SetString("showHelpGame", "true");
			// With the tutorial marked done, Play on the menu ends in the SharkUpgrade scene,
			// where PlayWorld1 carries on.
			play.Do("click Menu.OnPlayClick", "wait 3");
			return PlayWorld1(play);
		}

		/// <summary>From "SharkUpgrade": the selected shark, its Play button, world 1 and Play.</summary>
		static Play PlayWorld1(Play play)
		{
			// The order follows the scenes: each click needs the page the previous click opened.
			// "World1/OnMouseSelect" names the component on the World1 object.
			play.Do("click UpgradeSharkSelection.OnSelectFishClick", "wait 1", "click SingleSharkUpgrade.OnPlayClick", "wait 3",
				"click World1/OnMouseSelect.OnMouseUp", "click SelectLevel.OnPlayClick");
			// World 1's level is the InGame_BrazilBeach scene; scene loads take game time, so
			// Loaded waits for it.
			return Loaded(play, "InGame_BrazilBeach");
		}

		/// <summary>
		/// Polls in 0.1 s steps at most 50 times, so it gives a scene up to 5 seconds of game time
		/// and stops early once the name matches. The assert fails the test if the scene never
		/// arrives. It returns the same play for chaining.
		/// </summary>
		static Play Loaded(Play play, string scene)
		{
			for (int i = 0; i < 50 && SceneManager.GetActiveScene().name != scene; i++) play.Do("wait 0.1");
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
			return play;
		}

		/// <summary>
		/// Reads the save file from this play's data folder rather than the in-memory GameData, so
		/// an assert proves the value was written to disk.
		/// </summary>
		static GameData SavedData(Play play)
		{
			return JsonUtility.FromJson<GameData>(File.ReadAllText(Path.Combine(play.DataDir, "GameData.dat")));
		}

		/// <summary>
		/// The slot's mission is kept in PlayerPrefs as JSON under a key built from the slot
		/// number, e.g. slot 1 reads "TwoHeadSharkMission1Data".
		/// </summary>
		static Mission SavedMission(int slot)
		{
			return JsonUtility.FromJson<Mission>(PlayerPrefs.GetString("TwoHeadSharkMission" + slot + "Data"));
		}

		/// <summary>
		/// Invariant culture keeps a dot as the decimal separator in the drag command whatever the
		/// machine's locale, e.g. 1.5 and never 1,5.
		/// </summary>
		static string Num(float f)
		{
			return f.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The player's thumb: each tenth of a second the stick is dragged from the shark towards the
		/// target, and boost is tapped when the bar is full and the target near, until done or the
		/// time is up.
		/// </summary>
		static void Steer(Play play, Func<Transform> target, Func<bool> done, float seconds)
		{
			Player shark = Player.Instance;
			// t advances by 0.1 for each 0.1 s wait, so 30 seconds allows about 300 steps. done()
			// is checked before every step, so a goal that is already reached does nothing.
			for (float t = 0; t < seconds && !done(); t += 0.1f)
			{
				// The target is asked for again at every step, so a moving fish or a new nearest
				// one is followed; a null target only lets time pass.
				Transform to = target();
				if (to != null)
				{
					// The stick is dragged by the raw world offset from the shark to the target;
					// only x and y are sent.
					Vector3 d = to.position - shark.transform.position;
					play.Do("click UIJoystick.Drag " + Num(d.x) + " " + Num(d.y));
					// Boost is tapped only with the bar at least 70% full and the target within 40
					// units. That distance is measured from the mouth trigger, not from the
					// shark's origin.
					if (GameManagers.Instance.BoostBar.fillAmount >= 0.7f && (to.position - shark.mouthTriggerCollider.transform.position).magnitude < 40f) play.Do("click Player.sharkBoostSpeed");
				}
				play.Do("wait 0.1");
			}
		}

		/// <summary>The live fish nearest to the shark's mouth; with goldFirst a gold one up to 80 units further goes first.</summary>
		static Transform NearestFish(bool goldFirst)
		{
			Transform best = null;
			float bestDistance = float.MaxValue;
			foreach (Flocker fish in UnityEngine.Object.FindObjectsOfType<Flocker>())
			{
				// Fish with no controlprops and dead fish are skipped.
				if (fish.controlprops == null || !fish.controlprops._isalive) continue;
				float d = (fish.transform.position - Player.Instance.mouthTriggerCollider.transform.position).magnitude;
				// Subtracting 80 ranks a gold fish as if it were closer: one at 100 units (score
				// 20) beats a plain fish at 30.
				if (goldFirst && fish.GetComponentInChildren<Enemy>().goldCharacter) d -= 80f;
				if (d < bestDistance) { bestDistance = d; best = fish.transform; }
			}
			// Null when no live fish is found; Steer then only waits.
			return best;
		}

		[Fact]
		public void ThePlayedSharkSpawnsAfterTheEntranceSwimsWithTheStickBoostsAndJumps()
		{
			// Four seconds after loading, the entrance has spawned the shark.
			Play play = StartLevel().Do("wait 4");
			Player shark = Player.Instance;
			// Unity names an instantiated prefab with "(Clone)", so this shows the first shark was
			// spawned from its prefab.
			Assert.Equal("Shark1(Clone)", shark.name);
			Assert.True(shark.sharkForRotation.activeSelf);
			Assert.Same(shark, GameManagers.Instance.mainShark_Player);
			Assert.Same(shark.sharkCamTarget.transform, Camera.main.GetComponent<CameraFollowTarget>().target);

			// Waiting 6 more seconds ends the first 10 seconds of entrance and mission window, so
			// the stick works from here.
			play.Do("wait 6", "click UIJoystick.Drag 100 0", "wait 1");
			float x = shark.transform.position.x;
			Assert.True(x > 20f);
			play.Do("wait 1");
			// swim is the distance covered in one second of plain swimming.
			float swim = shark.transform.position.x - x;
			play.Do("click Player.sharkBoostSpeed", "wait 1");
			// shark.x − x covers two seconds, so subtracting swim leaves the boosted second alone.
			// With swim 10, the boosted second must cover more than 15.
			Assert.True(shark.transform.position.x - x - swim > 1.5f * swim);
			Assert.True(GameManagers.Instance.BoostBar.fillAmount < 0.5f);

			// Steering straight up and boosting must lift the shark out of the water exactly once.
			play.Do("wait 8", "click UIJoystick.Drag 0 100", "click Player.sharkBoostSpeed", "wait 1");
			Assert.Equal(1, shark.jumpcount);
			// EngineLoop.Errors collects errors raised while the game ran; each test here ends by
			// requiring it empty.
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void TheSharkEatsSmallFishForLifeScoreAndGoldAndATooBigPreyIsRefused()
		{
			// A fish turns gold 1 time in 14 (Enemy.changeToGold); the seed makes the chase repeatable.
			Play play = StartLevel();
			// Seeding after StartLevel fixes only the draws made from here on, which include the
			// fish spawned during the wait.
			UnityEngine.Random.InitState(2);
			// 25 seconds lets fish spawn before the chase.
			play.Do("wait 25");
			Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<Flocker>());
			float life = 0f;
			// The target lambda records the life fill before each step, so after the loop `life`
			// holds the fill just before the first score. The 0.05 rise therefore comes from
			// eating, despite the drain.
			Steer(play, () => { life = GameManagers.Instance.LifeBar.fillAmount; return NearestFish(false); }, () => PlayerProps.sessionscoreearned > 0, 30f);
			Assert.True(GameManagers.Instance.LifeBar.fillAmount > life + 0.05f);
			// play.Text holds the labels the host printed, so this shows the HUD showed the exact
			// session score.
			Assert.Contains("[Score] " + PlayerProps.sessionscoreearned, play.Text);

			Steer(play, () => NearestFish(true), () => PlayerProps.sessiongoldearned > 0, 45f);
			Assert.True(PlayerProps.sessiongoldearned > 0);
			Assert.Contains("[Gold] " + PlayerProps.sessiongoldearned, play.Text);
			// Saved gold already includes the run's gold during play, on top of the new save's
			// 1000.
			Assert.True(SavedData(play).gold >= 1000 + PlayerProps.sessiongoldearned);

			// The medium turtle is too big for the first shark: steering into it must bring up the
			// needBiggerShark text and leave it uneaten.
			AI_Manager turtle = GameObject.Find("MediumTurtleAI").GetComponent<AI_Manager>();
			Steer(play, () => turtle.transform, () => GameManagers.Instance.needBiggerShark_Txt.activeSelf, 20f);
			Assert.True(GameManagers.Instance.needBiggerShark_Txt.activeSelf);
			Assert.False(turtle.eatenByShark);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void APreyTouchedWhileTheSharkStillBitesScoresOnlyOnceEaten()
		{
			// The shark eats the five crabs (70 each), the last one near the swimmer (80), and
			// touches the swimmer while that bite still plays.
			Play play = StartLevel().Do("wait 10");
			AI_Manager crab = GameObject.Find("SmallCrab5AI").GetComponent<AI_Manager>(), swimmer = GameObject.Find("SwimmerAI").GetComponent<AI_Manager>();
			Steer(play, () => crab.transform, () => crab.eatenByShark, 10f);
			Steer(play, () => swimmer.transform, () => swimmer.eatenByShark, 10f);
			Assert.True(swimmer.eatenByShark);
			// 5 × 70 + 80 = 430 exactly, so the swimmer, touched during the crab's bite, scored
			// once and not twice.
			Assert.Equal(5 * 70 + 80, PlayerProps.sessionscoreearned);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void LifeDrainsUntilTheSharkDiesAndTheSaveMeAdBringsItBack()
		{
			// The 10 seconds of entrance are over, so the countdown is running.
			Play play = StartLevel().Do("wait 10");
			float full = GameManagers.Instance.LifeBar.fillAmount;
			play.Do("wait 10");
			// 10 seconds take between 9/60 and 11/60 of the bar, about 1/60 a second, so a full
			// bar lasts roughly a minute.
			Assert.InRange(full - GameManagers.Instance.LifeBar.fillAmount, 9f / 60f, 11f / 60f);

			play.Do("wait 60");
			Assert.False(Player.Instance.IsSharkAlive);
			Assert.True(GameManagers.Instance.LifeEndPage.activeSelf);
			// Time.timeScale 0 freezes the game under the save-me page.
			Assert.Equal(0f, Time.timeScale);

			// Resume is the save-me ad's button; it revives the shark, restarts time and refills
			// life.
			play.Do("click LifeEndPopup.OnResumeClick", "wait 5");
			Assert.False(GameManagers.Instance.LifeEndPage.activeSelf);
			Assert.True(Player.Instance.IsSharkAlive);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(Vector3.one * 8f, Player.Instance.transform.localScale);
			Assert.InRange(GameManagers.Instance.LifeBar.fillAmount, 0.9f, 1f);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void ThreeMissionsLoadAndACompletedOneIsRewardedAndReplacedNextRun()
		{
			// The mission window has printed the three missions by now.
			Play play = StartLevel(); play.Do("wait 6");
			Assert.Contains("[Mission1] Eat 5 SmallCrab", play.Text);
			Assert.Contains("[Mission2] Go swimming for 1500m", play.Text);
			Assert.Contains("[Mission3] Jump 5 times over the surface", play.Text);

			// Swimming right from the spawn for 4 seconds completes slot 1's "Eat 5 SmallCrab".
			play.Do("wait 4", "click UIJoystick.Drag 100 0", "wait 4");
			GameManagers gm = GameManagers.Instance;
			// `a` marks a mission as achieved; it is saved to PlayerPrefs at once, while slot 2
			// stays open.
			Assert.True(gm.Slot1Mission.a);
			Assert.True(SavedMission(1).a);
			// The saved gold is the new save's 1000 plus 50 more plus the gold eaten this run.
			Assert.Equal(1050 + PlayerProps.sessiongoldearned, SavedData(play).gold);
			Assert.True(gm.pausescreen.Mission1Icon.transform.GetChild(3).gameObject.activeSelf);
			Assert.True(gm.missionCompletedPopup.activeSelf);
			Assert.False(SavedMission(2).a);

			play.Do("click GameManagers.OnPauseClick", "click GameManagers.ExitGameClick", "wait 2");
			Assert.Equal("SharkUpgrade", SceneManager.GetActiveScene().name);
			// Pause → exit leads to SharkUpgrade, so PlayWorld1 can start the level again from
			// there.
			PlayWorld1(play).Do("wait 6");
			Assert.Contains("[Mission1] Collect 100 Gold", play.Text);
			// On the next run slot 1 gets the mission at saved index m1, here 3, an Earn mission,
			// in place of the completed one.
			Assert.Equal(3, SavedData(play).m1);
			Assert.Equal(MissionType.Earn, SavedMission(1).mty);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void PauseStopsTheGameOffersItsTabsAndVolumeAndResumes()
		{
			// Pause comes after a second of swimming right, so the shark is moving when the game
			// stops.
			Play play = StartLevel().Do("wait 10", "click UIJoystick.Drag 100 0", "wait 1", "click GameManagers.OnPauseClick");
			Player shark = Player.Instance;
			Transform fish = UnityEngine.Object.FindObjectOfType<Flocker>().transform;
			Vector3 sharkAt = shark.transform.position, fishAt = fish.position;
			string timer = GameManagers.Instance.timertext.text;
			// Over five paused seconds the shark, a fish and the timer text must not change.
			play.Do("wait 5");
			Assert.True(GameManagers.GamePaused);
			Assert.Equal(sharkAt, shark.transform.position);
			Assert.Equal(fishAt, fish.position);
			Assert.Equal(timer, GameManagers.Instance.timertext.text);
			Assert.Equal("Eat 5 SmallCrab", GameManagers.Instance.pausescreen.DisplayMissionsTxt_1.text);

			Pause pause = GameManagers.Instance.pausescreen;
			play.Do("click Pause.showMap");
			Assert.True(pause.mapObj.activeSelf && !pause.missionsObj.activeSelf);
			// The slider sets AudioListener.volume at once; the saved gameVolume is checked after
			// the pause closes.
			play.Do("click Pause.showSettings", "click VolumeSlider/Slider.set_value 0.4");
			Assert.True(pause.settingsObj.activeSelf);
			Assert.Equal(0.4f, AudioListener.volume);
			// The cards tab hides the missions, map and settings panels.
			play.Do("click Pause.showCards");
			Assert.False(pause.missionsObj.activeSelf || pause.mapObj.activeSelf || pause.settingsObj.activeSelf);
			play.Do("click Pause.showShopPopup 1");
			Assert.True(GameManagers.Instance.shop.activeSelf);
			play.Do("click GameManagers.OnShopCloseCLick", "click Pause.showMissions", "click GameManagers.OnPauseCloseClick", "wait 1");
			Assert.Equal(0.4f, PlayerPrefs.GetFloat("gameVolume"));
			Assert.False(GameManagers.GamePaused);
			// In the second after unpausing, the shark moves more than 10 units right, so swimming
			// resumes.
			Assert.True(shark.transform.position.x > sharkAt.x + 10f);
			Assert.NotEqual(timer, GameManagers.Instance.timertext.text);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void APauseBeforeTheMissionsLoadPausesAndKeepsTheVolume()
		{
			// Pausing 2 seconds in comes before the mission window at 6 seconds.
			Play play = StartLevel().Do("wait 2", "click GameManagers.OnPauseClick");
			Assert.True(GameManagers.GamePaused);
			play.Do("click GameManagers.OnPauseCloseClick", "wait 1");
			// When no slider has moved, closing this early pause keeps the saved volume at 1.
			Assert.Equal(1f, PlayerPrefs.GetFloat("gameVolume"));
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void ClosingTheSaveMePopupShowsAndSavesTheResultsTheRateButtonPaysAndNextGoesToTheUpgrades()
		{
			// After 10 seconds of entrance and 80 of swimming right, life has run out.
			Play play = StartLevel().Do("wait 10", "click UIJoystick.Drag 100 0", "wait 80");
			Assert.True(GameManagers.Instance.LifeEndPage.activeSelf);
			int score = PlayerProps.sessionscoreearned, gold = PlayerProps.sessiongoldearned;
			// Swimming right passes the five crabs, so the score is at least 5 × 70 = 350.
			Assert.True(score >= 350);

			// Closing the save-me page declines revival and opens the results.
			play.Do("click LifeEndPopup.OnCloseClick", "wait 2");
			Assert.True(GameManagers.Instance.levelCompletePopup.activeSelf);
			Assert.Contains("[EarnedScore] " + score, play.Text);
			Assert.Contains("[BestScore] " + score, play.Text);
			Assert.Contains("[EarnedGold] " + gold, play.Text);
			Assert.Contains("[TotalGold] " + SavedData(play).gold, play.Text);
			// On a new save this run is the best, so its score is saved in three places:
			// PlayerPrefs BestScore, the file's highscore and the HIGHSCORE_PGS key.
			Assert.Equal(score, PlayerPrefs.GetInt("BestScore"));
			Assert.Equal(score, SavedData(play).highscore);
			Assert.Equal(score, PlayerPrefs.GetInt(GameConstants_CaltaVo.HIGHSCORE_PGS));
			Assert.Contains("[RateMessage] Enjoying the game? Rate us 5 stars!", play.Text);

			int total = SavedData(play).gold;
			// The rate button closes the results and records the rating at once. Its 100 gold
			// comes only after 2 more seconds, with a toast.
			play.Do("click ratePopup.rateBtnClicked", "wait 2");
			Assert.False(GameManagers.Instance.levelCompletePopup.activeSelf);
			Assert.Equal("Done", PlayerPrefs.GetString("RatedAlready"));
			Assert.Equal(total, SavedData(play).gold);
			play.Do("wait 2");
			Assert.Equal(total + 100, SavedData(play).gold);
			Assert.Contains("[ToastText] 100 Gold added successfully", play.Text);

			// The rate button closed the page, the stack's top; the save-me popup's close opens it again.
			LifeEndPopup.instance.OnCloseClick();
			// Next leads to SharkUpgrade with time running again after the death page stopped it.
			play.Do("click LevelCompletePage.OnNextClick", "wait 2");
			Assert.Equal("SharkUpgrade", SceneManager.GetActiveScene().name);
			Assert.Equal(1f, Time.timeScale);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void TheFirstPlayOfANewSaveIsTheTutorialLevelAndItsCompletionIsSaved()
		{
			RPhotonController._ismultiplayermode = false; // a new install plays alone; statics outlive a Play
			// Without showHelpGame, the first Play on the menu goes straight to the level as the
			// tutorial.
			Play play = new Play().Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6", "click Menu.OnPlayClick");
			Loaded(play, "InGame_BrazilBeach").Do("wait 6");
			GameManagers gm = GameManagers.Instance;
			// The tutorial hides the golden door and shows its text first, then the move hint 6
			// seconds later.
			Assert.False(gm.goldenDoor.activeSelf);
			Assert.True(gm.TutorialTxt.gameObject.activeSelf);
			play.Do("wait 6");
			Assert.True(gm.moveFinger.gameObject.activeSelf);
			float life = gm.LifeBar.fillAmount;
			play.Do("wait 15");
			// The boost hint replaces the move hint, and life does not drain during the tutorial.
			Assert.True(gm.boostFinger.gameObject.activeSelf && !gm.moveFinger.gameObject.activeSelf);
			Assert.Equal(life, gm.LifeBar.fillAmount);
			play.Do("wait 25");
			// At the end of the tutorial, the completion page shows and all fish are stopped.
			Assert.True(gm.tutorialComplete.activeSelf);
			Assert.True(GameManagers.stopAllFishes_ForPause);

			play.Do("click GameManagers.ExitGameClick_Tutorial", "wait 2");
			Assert.Equal("SharkUpgrade", SceneManager.GetActiveScene().name);
			// Leaving the tutorial saves showHelpGame as "true", and eating in it gave slot 1's
			// mission no progress (rc is the progress count).
			Assert.Equal("true", PlayerPrefs.GetString("showHelpGame"));
			Assert.Equal(0f, SavedMission(1).rc);

			// A new Play on the same data folder is a restart: the saved key now sends the menu's
			// Play to SharkUpgrade.
			new Play(play.DataDir).Do("wait 8", "click Menu.OnPlayClick", "wait 3");
			Assert.Equal("SharkUpgrade", SceneManager.GetActiveScene().name);
			Assert.Empty(EngineLoop.Errors);
		}

		static Enemy Prey(EnemyType type, bool gold)
		{
			// A bare object carrying Enemy is enough for Killed, which reads only its type and
			// gold flag here.
			Enemy enemy = new GameObject(type.ToString()).AddComponent<Enemy>();
			enemy.enemytype = type;
			enemy.goldCharacter = gold;
			return enemy;
		}

		[Fact]
		public void EachEnemyTypeGivesItsScoreAndGoldOnlyWhenGold()
		{
			Play play = StartLevel().Do("wait 10");
			PlayerProps props = PlayerProps.instance;
			GameDataHandler save = GameDataHandler.Instance;
			(EnemyType type, int score, int gold)[] table =
			{
				(EnemyType.SmallFish, 50, 2), (EnemyType.MediumFish, 60, 4), (EnemyType.Duck, 90, 5),
				(EnemyType.LargeCrab, 90, 8), (EnemyType.Police, 90, 50), (EnemyType.Diver, 80, 45),
				(EnemyType.Shark4, 180, 90), (EnemyType.pufferFish, 80, 25), (EnemyType.Bomb, 0, 0)
			};
			// Each type is killed once plain and once gold. The plain kill must add the listed
			// score and no gold; the gold kill must add the listed gold to both the session and
			// the save, e.g. Police gives 90 score and 50 gold.
			foreach ((EnemyType type, int score, int gold) in table)
			{
				int score0 = PlayerProps.sessionscoreearned, gold0 = PlayerProps.sessiongoldearned, saved0 = save.GetGold();
				props.Killed(Prey(type, false), 0);
				Assert.Equal(score, PlayerProps.sessionscoreearned - score0);
				Assert.Equal(gold0, PlayerProps.sessiongoldearned);
				props.Killed(Prey(type, true), 0);
				Assert.Equal(gold, PlayerProps.sessiongoldearned - gold0);
				Assert.Equal(gold, save.GetGold() - saved0);
			}
			// Killed's second argument adds life: 1000 fills the bar, which is capped at full and
			// updated on the next frame.
			props.Killed(Prey(EnemyType.SmallFish, false), 1000);
			play.Do("wait 0.1");
			Assert.True(GameManagers.Instance.LifeBar.fillAmount > 0.99f);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void MissionsProgressByTheirType()
		{
			Play play = StartLevel().Do("wait 10");
			GameManagers gm = GameManagers.Instance;
			PlayerProps props = PlayerProps.instance;
			int gold = GameDataHandler.Instance.GetGold();

			// Eat counts only its enemy; Score and Earn compare the run's score and gold.
			gm.Slot1Mission = new Mission(MissionType.Eat, 2, EnemyType.Duck, 10, "");
			gm.Slot2Mission = new Mission(MissionType.Score, 200, 20, "");
			gm.Slot3Mission = new Mission(MissionType.Earn, 4, 40, "");
			props.Killed(Prey(EnemyType.SmallFish, true), 0);
			props.Killed(Prey(EnemyType.Duck, false), 0);
			Assert.Equal(1f, gm.Slot1Mission.rc);
			Assert.False(gm.Slot1Mission.a || gm.Slot2Mission.a || gm.Slot3Mission.a);
			// The gold Duck brings 2 of 2 ducks, 230 ≥ 200 score and 2 + 5 = 7 ≥ 4 gold. The saved
			// gold gains the prey's 2 + 5 plus the three rewards 10 + 20 + 40.
			props.Killed(Prey(EnemyType.Duck, true), 0);
			Assert.True(gm.Slot1Mission.a && gm.Slot2Mission.a && gm.Slot3Mission.a);
			Assert.Equal(gold + 2 + 5 + 10 + 20 + 40, GameDataHandler.Instance.GetGold());
			Assert.True(gm.cardFoundPopup.activeSelf);

			// A mission whose decor is not worn does not count.
			gm.Slot1Mission = new Mission(MissionType.Eat, EnemyType.Duck, 1, new[] { "KingCrown" }, 10, "");
			gm.CheckDecorsEquiped();
			props.Killed(Prey(EnemyType.Duck, false), 0);
			Assert.False(gm.Slot1Mission.a);

			// Survive, Swim and Jump are checked by the life countdown each second.
			gm.Slot1Mission = new Mission(MissionType.Survive, 2, 10, "");
			gm.Slot2Mission = new Mission(MissionType.Swim, 30, 20, "");
			gm.Slot3Mission = new Mission(MissionType.Jump, 1, 40, "");
			// Progress starts over, so the new missions count from zero.
			props.ResetAllMissions();
			// Three seconds of swimming complete Survive (2 s) and Swim (30 m); no jump has been
			// made yet.
			play.Do("click UIJoystick.Drag 100 0", "wait 3");
			Assert.True(gm.Slot1Mission.a && gm.Slot2Mission.a);
			Assert.False(gm.Slot3Mission.a);
			// Setting jumpcount directly is picked up by the next once-a-second check, which the
			// 1.1 s wait covers.
			Player.Instance.jumpcount = 1;
			play.Do("wait 1.1");
			Assert.True(gm.Slot3Mission.a);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void MissionIndexesRunInRowsOf25AndWrapPastTheLastMission()
		{
			Play play = StartLevel().Do("wait 6");
			GameDataHandler save = GameDataHandler.Instance;
			save.GameData.m1 = 22;
			// The traced values: m1 22 steps to 25, m2 37 wraps to 1, and m3 35 wraps to 2.
			save.IncM1();
			Assert.Equal(25, save.getM1());
			save.GameData.m2 = 37;
			save.IncM2();
			Assert.Equal(1, save.getM2());
			save.GameData.m3 = 35;
			save.IncM3();
			Assert.Equal(2, save.getM3());

			play.Do("click GameManagers.OnPauseClick", "click GameManagers.ExitGameClick", "wait 2");
			// Deleting slot 1's saved mission makes the next level build slot 1 from index m1 = 25
			// instead of loading it.
			PlayerPrefs.DeleteKey("TwoHeadSharkMission1Data");
			save.GameData.m1 = 25;
			PlayWorld1(play).Do("wait 6");
			Assert.Equal(MissionType.EatInSingleGo, GameManagers.Instance.Slot1Mission.mty);
			Assert.Equal(EnemyType.SmallTurtle, GameManagers.Instance.Slot1Mission.et);
			Assert.Contains("[Mission1] Wear ThorHammer and Eat 15 SmallTurtle  in a Single Go", play.Text);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void LifeIsCappedAtTheSharksTimeAndDeathFollowsWithinASecondOfZero()
		{
			Play play = StartLevel().Do("wait 10");
			PlayerProps props = PlayerProps.instance;
			// Adding 500 of life fills the bar; the fill is capped at full.
			props.AddLife(500);
			play.Do("wait 0.1");
			Assert.True(GameManagers.Instance.LifeBar.fillAmount > 0.99f);
			props.DeductLife(500);
			play.Do("wait 0.1");
			Assert.True(GameManagers.Instance.LifeBar.fillAmount <= 0f);
			// Within a second of life reaching zero the shark is dead, but the save-me page shows
			// only some seconds later.
			play.Do("wait 1");
			Assert.False(Player.Instance.IsSharkAlive);
			Assert.False(GameManagers.Instance.LifeEndPage.activeSelf);
			play.Do("wait 2");
			Assert.True(GameManagers.Instance.LifeEndPage.activeSelf);
			Assert.Empty(EngineLoop.Errors);
		}
	}
}
