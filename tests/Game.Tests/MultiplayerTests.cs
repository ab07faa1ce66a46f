// Job 31: multiplayer through the host's scenes (the Photon stand-in is one local client, alone and
// master in its room), then the rules the word hunt rests on.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	public class MultiplayerTests : IDisposable
	{
		public void Dispose()
		{
			PhotonNetwork.Reset();
			RPhotonController._ismultiplayermode = false;
			Menu.multiplayerModeSaved = false;
		}

		// Until the Menu scene holds it: the Menu's RPhotonController, its multiplayer button's
		// Connect and the SharkUpgrade play button's matchmaking.
		static Play StartMatch()
		{
			Play play = new Play().Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6");
			EngineLoop.Build(() =>
			{
				GameObject go = new GameObject("PhotonController");
				go.AddComponent<PhotonView>().viewID = 1;
				go.AddComponent<RPhotonController>();
			});
			SharkSelection.SelectedShark = JsonUtility.FromJson<SharkList>(Resources.Load<TextAsset>("Sharks").text).SharkUpgrades[0];
			Menu.multiplayerModeSaved = true;
			RPhotonController.singleton.Connect();
			RPhotonController._ismultiplayermode = Menu.multiplayerModeSaved;
			RPhotonController.sceneloaded = false;
			RPhotonController.singleton.CheckSceneLoadTimeOut();
			RPhotonController.singleton.CheckForPlayersndJoin();
			return play.Do("wait 1");
		}

		class SharkList { public SHARK[] SharkUpgrades; }

		/// <summary>Holds the joystick at (x, 0) for the given seconds, as the player's finger does.</summary>
		static void Swim(Play play, float x, float seconds)
		{
			UIJoystick stick = UnityEngine.Object.FindObjectOfType<UIJoystick>();
			PointerEventData finger = new PointerEventData(null) { pressPosition = Vector2.zero, position = new Vector2(x * stick.radius, 0f) };
			stick.OnPointerDown(finger);
			play.Do("wait " + seconds);
			stick.OnPointerUp(finger);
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
			Swim(play, 1f, 6f);
			play.Do("wait 2");
			System.IO.File.WriteAllText("/tmp/mp.txt", play.Text);
			Assert.Equal(gold + 10 * word.Length + 200, GameDataHandler.Instance.GetGold());
			Assert.Equal(1, PlayerPrefs.GetInt("WordsEaten"));
			Assert.Equal(word.Length, PlayerPrefs.GetInt("LettersEaten"));
			play.Do("click GameManagers.OnPauseClick", "click MPLevelComplete.OnHomeClick", "wait 1");
			Assert.Equal("Menu", SceneManager.GetActiveScene().name);
			Assert.False(PhotonNetwork.inRoom);
			Assert.Empty(EngineLoop.Errors);
		}
	}
}
