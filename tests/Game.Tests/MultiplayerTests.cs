// Job 31: multiplayer through the host's scenes (the Photon stand-in is one local client, alone and
// master in its room), then the rules the word hunt rests on.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// xUnit builds a new instance for each test and calls Dispose after it, so the static room and
	/// multiplayer-mode values one test sets cannot leak into the next.
	/// </summary>
	public class MultiplayerTests : IDisposable
	{
		public void Dispose()
		{
			// The reset and both flags are statics and outlive the Play that set them; without
			// clearing them a later test would start with this test's room and mode.
			PhotonNetwork.Reset();
			RPhotonController._ismultiplayermode = false;
			Menu.multiplayerModeSaved = false;
		}

		/// <summary>
		/// First start, then the menu's multiplayer button and the shark upgrade page's play button:
		/// the room is made and the world that the server data names is loaded.
		/// </summary>
		static Play StartMatch(int world = 1)
		{
			Play play = new Play().Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6");
			// Set after first start but before the multiplayer button, so the value is in place
			// when the match picks its world: the default 1 leads to MultiplayerSet, 2 to
			// MultiplayerSet_Ice.
			ServerDataHandler.Instance.BaseData.newworldneed = world;
			return play.Do("click Menu.MultiplayerButtonClicked", "wait 3", "click UpgradeSharkSelection.OnSelectFishClick", "wait 1",
				"click SingleSharkUpgrade.OnPlayClick", "wait 1");
		}

		[Fact]
		public void TheFirstMultiplayerTapSavesTheTypedNameAndPlaysTheTutorialAndALaterOneAsksForAName()
		{
			// The name is typed into the popup first; the multiplayer tap is what stores it under
			// playerName and, on a first tap, loads the tutorial scene.
			new Play().Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6", "click Menu.OpenNamePopup",
				"click NameText/Text.set_text Ann", "click Menu.OnMultiplayerClick", "wait 3");
			Assert.Equal("InGame_BrazilBeach", SceneManager.GetActiveScene().name);
			Assert.True(Player.iAmInHelpGame);
			Assert.Equal("Ann", PlayerPrefs.GetString("playerName"));
			Assert.Equal(1f, AudioListener.volume);

			// A second start on a fresh save folder with the tutorial marked as played; with no
			// name typed, the tap only shows a toast and the menu stays.
			Play later = new Play().Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6");
			PlayerPrefs.SetString("showHelpGame", "true");
			later.Do("click Menu.OnMultiplayerClick", "wait 1");
			Assert.Contains("[ToastText] Please Enter Your Name", later.Text);
			Assert.Equal("Menu", SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void TheMatchSpawnsTheSharkAndAWordWhoseLettersPayAndCompleteTheWord()
		{
			Play play = StartMatch();
			Assert.Equal("MultiplayerSet", SceneManager.GetActiveScene().name);
			Assert.True(PhotonNetwork.inRoom);
			Assert.NotNull(GameManagers.Instance.mainShark_Player);
			string word = RPhotonController.singleton.FindableWord;
			Assert.Equal(word.Length, MultiplayerTask.singleton.transform.GetChild(1).childCount);
			int gold = GameDataHandler.Instance.GetGold();
			// Health is lowered so the heal for completing the word can be seen: 60 rises to the
			// 85 asserted below, a gain of 25.
			RPhotonController.singleton.PlayerHealth = 60;
			play.Do("click UIJoystick.Drag 100 0", "wait 6", "click UIJoystick.OnEndDrag", "wait 2");
			// Each letter pays 10 gold and the finished word 200, e.g. a 5-letter word adds 10 * 5
			// + 200 = 250.
			Assert.Equal(gold + 10 * word.Length + 200, GameDataHandler.Instance.GetGold());
			Assert.Contains("[WordName] '" + word + "'", play.Text);
			Assert.Equal(1, PlayerPrefs.GetInt("WordsEaten"));
			Assert.Equal(word.Length, PlayerPrefs.GetInt("LettersEaten"));
			Assert.Equal(85, RPhotonController.singleton.PlayerHealth);
			// Completing a word makes the room pick a new one.
			Assert.NotEqual(word, RPhotonController.singleton.FindableWord);
			play.Do("click GameManagers.OnPauseClick", "click MPLevelComplete.OnHomeClick", "wait 1");
			Assert.Equal("Menu", SceneManager.GetActiveScene().name);
			Assert.False(PhotonNetwork.inRoom);
			play.Do("click Menu.OnSettingsClick", "click Settings_Menu.OnProfileTabClick", "click UIManager.HideCurrentPage");
			Assert.Contains("[MpProfileWords] 1", play.Text);
			// Entering multiplayer again after going home must not log engine errors.
			play.Do("click Menu.MultiplayerButtonClicked", "wait 3", "click UpgradeSharkSelection.OnSelectFishClick", "wait 1");
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void LettersAreNumberedAToZAndEveryWordOfTheListCanBeSpawned()
		{
			GameManagers gm = EngineLoop.Asset(() => new GameObject("GameManager")).AddComponent<GameManagers>();
			// Only upper-case letters map, A to 1 through Z to 26; anything else gives -1, which
			// is why the generated words are upper-cased before checking.
			for (char c = 'A'; c <= 'Z'; c++) Assert.Equal(c - 'A' + 1, gm.GetNumericValue(c));
			Assert.Equal(-1, gm.GetNumericValue('a'));
			Assert.Equal(-1, gm.GetNumericValue(' '));
			// The fixed seed makes the 3000 draws the same on every run; each word must be 3 to 6
			// letters.
			UnityEngine.Random.InitState(1);
			for (int i = 0; i < 3000; i++)
			{
				string word = MultiplayerTask.GenerateFindableString().ToUpper();
				Assert.InRange(word.Length, 3, 6);
				Assert.All(word, c => Assert.InRange(gm.GetNumericValue(c), 1, 26));
			}
		}

		[Fact]
		public void EachLetterGetsItsOwnSpawnPointAndTheLongestWordsUseThemAll()
		{
			Play play = StartMatch(2);
			Assert.Equal("MultiplayerSet_Ice", SceneManager.GetActiveScene().name);
			MultiplayerTask task = MultiplayerTask.singleton;
			Transform letters = task.transform.GetChild(1);
			// Child 0 of the task holds the spawn points and child 1 the spawned letters.
			int points = task.transform.GetChild(0).childCount, longest = 0;
			UnityEngine.Random.InitState(7);
			for (int n = 0; n < 60; n++)
			{
				// Unity destroys removed objects at the end of the frame, so the short wait lets
				// the old letters go before the new word's letters are counted.
				task.RemoveLetters();
				play.Do("wait 0.05");
				string word = task.GenerateWordAndLetters();
				Vector3[] at = Enumerable.Range(0, letters.childCount).Select(i => letters.GetChild(i).position).ToArray();
				// As many distinct positions as letters means no two letters share a point, e.g. a
				// 5-letter word fills 5 different points.
				Assert.Equal(word.Length, at.Distinct().Count());
				longest = Math.Max(longest, word.Length);
			}
			// Across the seeded words the longest equals the point count, so the longest words use
			// every point.
			Assert.Equal(points, longest);
		}

		[Fact]
		public void TheWordLettersAndHealthRoundTripThroughTheRoomAndThePlayer()
		{
			Play play = StartMatch();
			RPhotonController photon = RPhotonController.singleton;
			// Setting the word writes it to the room's custom properties under FindRoomKey; the ID
			// array reads back as written.
			photon.FindableWord = "SHARK";
			photon.FindableWordID = new[] { 11, 12, 13, 14, 15 };
			Assert.Equal("SHARK", PhotonNetwork.room.CustomProperties["FindRoomKey"]);
			Assert.Equal(new[] { 11, 12, 13, 14, 15 }, photon.FindableWordID);
			// The local copy is reset to one star and one zero ID per letter of the current word,
			// so five of each for SHARK.
			photon.ResetLocalStringData();
			Assert.Equal("*****", photon.LocalWordString);
			Assert.Equal(new int[5], photon.LocalWordID);
			// Clearing leaves a one-star word and a single zero ID rather than empty values.
			photon.ClearFindableWord();
			Assert.Equal("*", photon.FindableWord);
			Assert.Equal(new[] { 0 }, photon.FindableWordID);

			photon.PlayerHealth = 90;
			GameManagers.Instance.mainShark_Player.RpcAddHealth(25);
			// From 90, a heal of 25 stops at 100, so health is capped.
			Assert.Equal(100, photon.PlayerHealth);
			// Leaving the room returns to the menu and marks health as -1.
			photon.DisconnetRoom();
			play.Do("wait 1");
			Assert.Equal("Menu", SceneManager.GetActiveScene().name);
			Assert.Equal(-1, photon.PlayerHealth);
		}

		[Fact]
		public void OnlyALetterOfTheWordWithItsOwnViewIsTakenAndPaid()
		{
			StartMatch();
			Player shark = GameManagers.Instance.mainShark_Player;
			string word = RPhotonController.singleton.FindableWord;
			int[] ids = RPhotonController.singleton.FindableWordID;
			int gold = GameDataHandler.Instance.GetGold();
			// A right letter with a foreign view ID is refused, as is a wrong character with a
			// right ID; neither pays.
			Assert.False(shark.AddFindLetter(word[0], ids[0] + 999));
			Assert.False(shark.AddFindLetter('#', ids[0]));
			Assert.Equal(gold, GameDataHandler.Instance.GetGold());
			Assert.True(shark.AddFindLetter(word[1], ids[1]));
			Assert.Equal(gold + 10, GameDataHandler.Instance.GetGold());
			// Only the taken position is revealed, e.g. for SHARK the local string becomes
			// "*H***".
			Assert.Equal("*" + word[1] + new string('*', word.Length - 2), RPhotonController.singleton.LocalWordString);
		}

		[Fact]
		public void ADeadlyBiteFromASharkThatHasLeftTheRoomStillEndsTheShark()
		{
			StartMatch();
			Player shark = GameManagers.Instance.mainShark_Player;
			string word = RPhotonController.singleton.FindableWord;
			// One letter is taken first so the check after the bite can show the progress wiped
			// back to stars.
			Assert.True(shark.AddFindLetter(word[0], RPhotonController.singleton.FindableWordID[0]));
			RPhotonController.singleton.PlayerHealth = 10;
			// No view has this ID any more: the biter has left.
			shark.RpcBiteBySmallShark(20f, 999999);
			// A bite of 20 on 10 health kills the shark even though the biter's view ID matches no
			// view.
			Assert.False(shark.IsSharkAlive);
			Assert.Equal(new string('*', word.Length), RPhotonController.singleton.LocalWordString);
		}
	}
}
