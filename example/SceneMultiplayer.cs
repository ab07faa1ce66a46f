// The multiplayer scenes: the word-hunt sea with its shark spawn points (createSharkHear), the letter
// spawn points and letter parent (MultiplayerTask), health pickups, the play screen (GameManagers)
// with its multiplayer HUD and pause page, and the networked prefabs PhotonNetwork.Instantiate loads
// from Resources: the sharks "MpShark1" to "MpShark10" and the letters "A" to "Z".
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	static partial class Scenes
	{
		/// <summary>The warm sea (ServerData newworldneed 1).</summary>
		static void MultiplayerSet()
		{
			MpWorld();
		}

		/// <summary>The ice sea (any other newworldneed): the same layout, other art.</summary>
		static void MultiplayerSet_Ice()
		{
			MpWorld();
		}

		static void MpWorld()
		{
			for (int i = 1; i <= 10; i++) Resources.assets["MpShark" + i] = MpShark("MpShark" + i);
			for (char c = 'A'; c <= 'Z'; c++) Resources.assets[c.ToString()] = MpLetter(c);

			Camera cam = Add<Camera>("Main Camera");
			cam.tag = "MainCamera";
			cam.gameObject.AddComponent<CameraFollowTarget>();

			// The shark spawns at a random child, at the start of the line where the letters spawn.
			Transform spawns = Add<createSharkHear>("SharkSpawnPoints").transform;
			Obj("Spawn1", spawns).transform.position = new Vector3(-30f, 0f, 0f);
			Obj("Spawn2", spawns).transform.position = new Vector3(-20f, 0f, 0f);

			// MultiplayerTask: child 0 holds one spawn point per letter of the longest word, child 1
			// the spawned letters.
			GameObject task = Obj("MultiplayerTask");
			task.AddComponent<PhotonView>().viewID = 2;
			task.AddComponent<MultiplayerTask>();
			Transform points = Obj("LetterSpawnPoints", task.transform).transform;
			for (int i = 0; i < 6; i++) Obj("Point" + i, points).transform.position = new Vector3(10f * i, 0f, 0f);
			Obj("Letters", task.transform);

			GameObject health = Obj("HealthPickup");
			health.tag = "AddHealthTrigger";
			health.transform.position = new Vector3(70f, 0f, 0f);
			health.AddComponent<BoxCollider2D>().isTrigger = true;

			MpHud();
			MultiplayerLook();
			Loader();
		}

		/// <summary>The play screen: GameManagers with the HUD, word flag, scoreboard, word popup and pause page.</summary>
		static void MpHud()
		{
			Transform c = Canvas("Canvas").transform;
			GameManagers gm = Add<GameManagers>("GameManager");
			gm.gameObject.AddComponent<AudioSource>();
			gm.ui = Add<UIGame>("UIGame", c);
			gm.ui.controls = new[] { Add<UIJoystick>("Joystick", c) };
			gm.playername = Label("PlayerName", c);
			gm.playersconnected = Label("PlayersConnected", c);
			gm.scoretext = Label("Score", c);
			gm.goldcoins = Label("GoldCoins", c);
			gm.MPbonusCoinsTxt = Label("BonusCoins", c);
			gm.totalGold_Txt = Label("TotalGold", c, "0");
			gm.totalDiamonds_Txt = Label("TotalDiamonds", c, "0");
			gm.BoostBar = Img("BoostBar", c);
			gm.shop = UI("Shop", c, false);
			gm.feelingHungry = UI("FeelingHungry", c, false);
			gm.criticalSoundObj = Obj("CriticalSound");
			gm.LetterCollectedBlast = Obj("LetterBlast", null, false);
			gm.audio_Coin = MpSound("CoinSound");
			gm.audio_Letter = MpSound("LetterSound");
			gm.audio_WordComp = MpSound("WordSound");
			// No missions in multiplayer: the slots keep the blank missions the editor serializes.
			BlankMissions(gm);

			Transform board = UI("ScoreBoard", c).transform;
			gm.MpLeaderboard = new Text[10];
			gm.MpTextResults = new Text[10];
			for (int i = 0; i < 10; i++)
			{
				gm.MpLeaderboard[i] = Label("Name" + i, board);
				gm.MpTextResults[i] = Label("Letters" + i, board);
			}

			// The word flag: one slot per letter, shown dull until collected; the sprites of A to Z.
			Transform flag = UI("WordFlag", c).transform;
			gm.LettersDisplay = new Image[6];
			for (int i = 0; i < 6; i++) gm.LettersDisplay[i] = Img("Slot" + i, flag);
			Transform sprites = UI("LetterSprites", c, false).transform;
			gm.LetterImagesRefs = new Image[26];
			gm.LetterImagesDullRefs = new Image[26];
			for (int i = 0; i < 26; i++)
			{
				string letter = ((char)('A' + i)).ToString();
				gm.LetterImagesRefs[i] = Img(letter, sprites);
				gm.LetterImagesRefs[i].sprite = Blank<Sprite>("Letter" + letter);
				gm.LetterImagesDullRefs[i] = Img(letter + "Dull", sprites);
				gm.LetterImagesDullRefs[i].sprite = Blank<Sprite>("LetterDull" + letter);
			}

			GameObject popup = UI("WordPopup", c);
			gm.congratsPopup_Multi = popup;
			gm.Congrats = Label("Congrats", popup.transform);
			gm.wordName = Label("WordName", popup.transform);
			gm.wordFoundBy = Label("WordFoundBy", popup.transform);
			gm.coinsAddedSucess = UI("CoinsAdded", popup.transform, false);
			gm.newWordActivate = UI("NewWord", popup.transform, false);
			gm.missionComp_Part = new GameObject[5];
			for (int i = 0; i < 5; i++) gm.missionComp_Part[i] = UI("Particles" + i, popup.transform, false);
			gm.multiHelpSlider = UI("HelpSlider", c);

			// The pause page; its home button (MPLevelComplete) leaves the room.
			GameObject pause = UI("Pause", c, false);
			PauseMultiplayer page = pause.AddComponent<PauseMultiplayer>();
			page.GoldAvl = Label("PauseGold", pause.transform);
			page.DiamondsAvl = Label("PauseDiamonds", pause.transform);
			page.mainSlider = UI("Volume", pause.transform).AddComponent<UnityEngine.UI.Slider>();
			pause.AddComponent<MPLevelComplete>();
			gm.PausePage = pause;
		}

		static AudioManager_Coin MpSound(string name)
		{
			GameObject go = Obj(name);
			go.AddComponent<AudioSource>();
			return go.AddComponent<AudioManager_Coin>();
		}

		/// <summary>
		/// A networked shark: the level shark's scripts (Player, PlayerProps, its mouth's
		/// sharkSwallowController) with a PhotonView, a health bar and a name tag.
		/// </summary>
		static GameObject MpShark(string name)
		{
			return EngineLoop.Asset(() =>
			{
				GameObject shark = Obj(name);
				Transform t = shark.transform;
				shark.AddComponent<PhotonView>();
				shark.AddComponent<AudioSource>();
				shark.AddComponent<Rigidbody>().useGravity = false;
				shark.AddComponent<CapsuleCollider>();
				Player player = shark.AddComponent<Player>();
				PlayerProps props = shark.AddComponent<PlayerProps>();
				player.sharkMaximumSpeed = 300f;
				player.fishRaycastLength = 25;

				player.sharkForRotation = Obj("Model", t);
				player.sharkAnimationController = player.sharkForRotation.AddComponent<Animator>();
				player.mySkinColor = Add<SkinnedMeshRenderer>("Skin", player.sharkForRotation.transform);
				foreach (FieldInfo f in typeof(PlayerProps).GetFields())
					if (f.Name.StartsWith("Prop_")) f.SetValue(props, Obj(f.Name, player.sharkForRotation.transform));
				player.sharkCamTarget = Obj("CamTarget", t);
				player.bloodEffectShark = Add<ParticleSystem>("Blood", t);
				player.boostBubbles = Add<ParticleSystem>("BoostBubbles", t);
				player.boostLines = Add<ParticleSystem>("BoostLines", t);
				player.electricShock = Add<ParticleSystem>("ElectricShock", t);
				player.playerNameTxt = Add<TextMesh>("NameTag", t);
				player.HealthScale = Obj("HealthBar", t).transform;
				Add<SpriteRenderer>("HealthFill", player.HealthScale);

				// The mouth, ahead of the shark: its trigger collects letters and pickups.
				GameObject mouth = Obj("Mouth", Obj("Triggers", t).transform);
				mouth.transform.localPosition = new Vector3(0f, 0f, 3f);
				mouth.AddComponent<AudioSource>();
				mouth.AddComponent<Rigidbody2D>().isKinematic = true;
				BoxCollider2D bite = mouth.AddComponent<BoxCollider2D>();
				bite.isTrigger = true;
				bite.size = new Vector2(4f, 4f);
				sharkSwallowController swallow = mouth.AddComponent<sharkSwallowController>();
				swallow.sharkParent = player;
				swallow.eatingPosition = Obj("EatingPosition", mouth.transform);
				player.mouthTriggerCollider = mouth;
				return shark;
			});
		}

		/// <summary>A networked letter, named by its character, which the shark collects.</summary>
		static GameObject MpLetter(char c)
		{
			return EngineLoop.Asset(() =>
			{
				GameObject letter = Obj(c.ToString());
				letter.tag = "CollectWord";
				letter.AddComponent<PhotonView>();
				letter.AddComponent<Alphabet>();
				BoxCollider2D box = letter.AddComponent<BoxCollider2D>();
				box.isTrigger = true;
				box.size = new Vector2(2f, 2f);
				return letter;
			});
		}
	}
}
