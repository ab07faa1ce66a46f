// Jobs 1 to 3: first start, daily bonus and the save, played through the host's scenes.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	public class StartTests
	{
		/// <summary>
		/// Reads the save file from the Play's folder, so the asserts check what reached disk, not
		/// the in-memory handler.
		/// </summary>
		static GameData SavedData(Play play)
		{
			return JsonUtility.FromJson<GameData>(File.ReadAllText(Path.Combine(play.DataDir, "GameData.dat")));
		}

		[Fact]
		public void FirstStartGivesTheSuperFanRewardOnceThenGoesToTheMenu()
		{
			Play play = new Play().Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6");
			Assert.Equal("Menu", SceneManager.GetActiveScene().name);
			Assert.Equal(1000, SavedData(play).gold);
			Assert.Equal(10, SavedData(play).diamonds);
			// A new save has no player name yet and plays at full volume.
			Assert.Equal("false", PlayerPrefs.GetString("playerName"));
			Assert.Equal(1f, PlayerPrefs.GetFloat("gameVolume"));
			Assert.Equal(1f, AudioListener.volume);

			// A second Play on the same folder is a restart: it reaches the menu without the
			// reward popup, so the accept click finds none and gold stays 1000.
			Play again = new Play(play.DataDir).Do("wait 3");
			Assert.Equal("Menu", SceneManager.GetActiveScene().name);
			Assert.Contains("no active SuperFanReward", again.Do("click SuperFanReward.OnAcceptBtnClick").Text);
			Assert.Equal(1000, SavedData(again).gold);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void ADueDailyBonusIsShownClaimedAndDoubledByTheAd()
		{
			Play first = new Play().Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6");
			// The invariant culture keeps the date text free of the machine's locale; yesterday
			// with day index 0 makes a bonus due, shown as day 2.
			string yesterday = DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			PlayerPrefs.SetString("DailyBonusLastClaimDate", yesterday);
			PlayerPrefs.SetInt("DailyBonusLastClaimDay", 0);

			Play play = new Play(first.DataDir).Do("wait 2");
			Assert.Equal("PreMenu", SceneManager.GetActiveScene().name);
			Assert.Contains("[DayText] Day 2", play.Text);
			play.Do("click DailyBonus.OnClaimClick", "click DailBonusRewardClaim.OnDoubleRewardClick", "wait 1");
			// The ad doubles the day-2 entry, index 1 of DayRewards, so the gold is 1000 plus
			// twice that reward.
			Assert.Equal(1000 + 2 * DailyBonus.DayRewards[1], SavedData(play).gold);
			play.Do("click DailBonusRewardClaim.OnCloseClick", "wait 2");
			Assert.Equal("Menu", SceneManager.GetActiveScene().name);

			// A third start on the same day skips the bonus page; together with the assert above,
			// 1400 holds only if DayRewards[1] is 200, since 1000 + 2 * 200 = 1400.
			Play later = new Play(first.DataDir).Do("wait 3");
			Assert.Equal("Menu", SceneManager.GetActiveScene().name);
			Assert.Equal(1400, SavedData(later).gold);
		}

		[Fact]
		public void TheSaveSurvivesARestart()
		{
			Play play = new Play().Do("wait 2");
			GameDataHandler save = GameDataHandler.Instance;
			save.AddGold(500);
			save.AddDiamonds(7);
			save.UnlockShark(SharkType.SHARK3, 0);
			save.SetSharkSpeed(2, 44);
			save.UnlockHeadProp(HeadDecors.KingCrown, 0);
			save.AssignPropToShark(2, "KingCrown");
			save.IncM1();

			new Play(play.DataDir).Do("wait 2");
			save = GameDataHandler.Instance;
			Assert.Equal(500, save.GetGold());
			Assert.Equal(7, save.GetDiamond());
			Assert.Equal(0, save.GetSharkLock(SharkType.SHARK3));
			Assert.Equal(44, save.GetSharkSpeed(2));
			Assert.Equal(0, save.GetHeadPropLockStatus(HeadDecors.KingCrown));
			Assert.True(save.CheckPropOnShark(2, "KingCrown"));
			Assert.Equal(3, save.getM1());
		}

		[Fact]
		public void ANewSaveOwnsTheFirstSharkLocksTheRestAndLeavesStatsUnset()
		{
			new Play().Do("wait 1");
			GameDataHandler save = GameDataHandler.Instance;
			// Lock level 0 means owned; each of the other nine sharks starts at 2 or higher, and
			// unset stats read negative.
			Assert.Equal(0, save.GetSharkLock(0));
			for (int i = 1; i < 10; i++) Assert.True(save.GetSharkLock(i) >= 2);
			Assert.True(save.GetSharkSurvivalTime(4) < 0);
			Assert.True(save.GetSharkBitePower(4) < 0);
			Assert.Equal(2, save.GetTailPropLockStatus(TailDecors.Fan));
			// Calling with 2 after 0 leaves the shark at 0, so an owned shark is not locked again.
			save.UnlockShark(SharkType.SHARK2, 0);
			save.UnlockShark(SharkType.SHARK2, 2);
			Assert.Equal(0, save.GetSharkLock(SharkType.SHARK2));
		}

		[Fact]
		public void DeductingMoreThanTheBalanceIsRefusedAndEveryChangeIsAnnounced()
		{
			new Play().Do("wait 1");
			GameDataHandler save = GameDataHandler.Instance;
			int updates = 0;
			save.coinsupdated += () => updates++;
			save.AddGold(300);
			// 500 is more than the 300 held, so the deduction is refused and the balance stays.
			save.DeductGold(500);
			Assert.Equal(300, save.GetGold());
			save.DeductGold(300);
			save.AddDiamonds(2);
			save.DeductDiamonds(2);
			Assert.Equal(0, save.GetGold());
			Assert.Equal(0, save.GetDiamond());
			// Four events: adding gold, the 300 deduction, adding and deducting diamonds; the
			// refused deduction raises none, and diamond changes fire the same coinsupdated event.
			Assert.Equal(4, updates);
		}
	}
}
