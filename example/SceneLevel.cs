// The level scenes ("InGame_BrazilBeach", "InGame_AntarticOcean", "InGame_CityPortBeach"). The
// three worlds share one builder: the play screen (GameManagers and its pages), the shark
// prefabs, the entrance, the missions from data/Missions.json, a fish pool with two schools, the
// characters on the sea floor and the world's own people at the shore (swimmers, penguins,
// police). The world is the x-y plane, the water surface at y = 20 (Player._waterLevel).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneKit;

namespace Example
{
	static partial class Scenes
	{
		/// <summary>
		/// Builds the beach world. Swimmers matches neither named case in Creatures' switch, so the
		/// shore person is a swimmer. Decor adds neither the penguin shore nor the port for it.
		/// </summary>
		static void InGame_BrazilBeach()
		{
			Level.Build(EnemyType.Swimmers);
		}

		/// <summary>
		/// Builds the polar world. Creatures puts a penguin at the shore with iAmPenguin set, and
		/// Decor adds the row of shore penguins. A penguin is not human, so it gets no scream
		/// AudioManager.
		/// </summary>
		static void InGame_AntarticOcean()
		{
			Level.Build(EnemyType.Penguin);
		}

		/// <summary>
		/// Builds the city port world. Creatures puts a police officer at the shore, flagged both
		/// human and police. Decor adds the port with its traffic loop and the two gates that show
		/// and hide it.
		/// </summary>
		static void InGame_CityPortBeach()
		{
			Level.Build(EnemyType.Police);
		}

		/// <summary>
		/// Build is the one entry point the three scene methods call. The other members are helpers
		/// that Build reaches directly or through its callees, each making objects and wiring
		/// inspector fields.
		/// </summary>
		static class Level
		{
			/// <summary>The mission lists as the MissionsHandler inspector holds them, one TargetMission asset a row.</summary>
			class MissionRows
			{
				/// <summary>
				/// JsonUtility fills public fields by name, so this field and missionDetails below
				/// must carry the same names as the keys in the Missions text asset.
				/// </summary>
				public MissionRow[] targetMissions;
			}

			class MissionRow
			{
				/// <summary>
				/// Each row's list is handed to one TargetMission as the same list object, not a
				/// copy.
				/// </summary>
				public List<Mission> missionDetails;
			}

			/// <summary>One world: people is the kind that lives at its shore.</summary>
			public static void Build(EnemyType people)
			{
				// Root for the spawn point, creatures, decor, shark spawner and entrance. Obj with
				// no parent places it at the scene root.
				Transform world = Obj("World").transform;

				// The MainCamera tag is what Camera.main looks up. Sitting at z = -80 with no
				// rotation, the camera looks along +z onto the x-y plane the world is laid out in.
				GameObject cam = Obj("Main Camera");
				cam.tag = "MainCamera";
				cam.transform.position = new Vector3(0f, 0f, -80f);
				cam.AddComponent<Camera>();
				cam.AddComponent<CameraFollowTarget>();

				// GameManagers sits at the scene root, outside World, and gets the AudioSource its
				// object needs.
				GameManagers gm = Add<GameManagers>("GameManagers");
				gm.gameObject.AddComponent<AudioSource>();
				gm.spawnNew = Obj("SpawnPoint", world).transform;
				// A 90 degree turn about y swings the point's forward axis from +z to +x, into the
				// plane of the world.
				gm.spawnNew.eulerAngles = new Vector3(0f, 90f, 0f);
				// The three mission slots get Mission objects created without running any
				// constructor or field initializer, so they are not null before real missions are
				// assigned.
				BlankMissions(gm);

				// Missions reads its rows from Resources. If the Missions text asset is absent,
				// Load returns null and reading .text throws, which stops the level build here.
				Missions();
				PlayScreen(gm);
				Creatures(gm, world, people);
				Decor(world, people);
				LevelLook(gm, world, people);
				BonusAndFindables(gm, world);

				// Slot i holds the prefab that SharkPrefab builds for (SharkType)i and names
				// Shark(i+1), so slot 0 is Shark1 and slot 9 is Shark10.
				createSharkHear spawner = Add<createSharkHear>("SharkSpawner", world);
				spawner.fishPrefabs = new GameObject[10];
				for (int i = 0; i < 10; i++) spawner.fishPrefabs[i] = SharkPrefab((SharkType)i);

				// The entrance holds ten inactive entry sharks and ten inactive wave objects. They
				// use the same 0 to 9 order as the spawner's prefabs, for example EntryShark3 and
				// Waves3 at index 2.
				sharkEntrance entrance = Add<sharkEntrance>("SharkEntrance", world);
				entrance.gameObject.AddComponent<AudioSource>();
				entrance._gameManager = gm;
				entrance.buttonSound = Blank<AudioClip>("splash");
				entrance.splash1 = Obj("Splash1", entrance.transform, false);
				entrance.splash2 = Obj("Splash2", entrance.transform, false);
				entrance.allEntrySharks = new GameObject[10];
				entrance.waterWaves = new GameObject[10];
				for (int i = 0; i < 10; i++)
				{
					entrance.allEntrySharks[i] = Obj("EntryShark" + (i + 1), entrance.transform, false);
					entrance.waterWaves[i] = Obj("Waves" + (i + 1), entrance.transform, false);
				}
				// Only one bubble object is given, so the bubble array has a single entry, not one
				// per shark.
				entrance.allEntryBubbles = new[] { Obj("EntryBubbles", entrance.transform, false) };
				Loader();
			}

			/// <summary>
			/// Each row of the parsed file becomes a new TargetMission ScriptableObject, added in
			/// file order. An empty row array leaves the handler with an empty list.
			/// </summary>
			static void Missions()
			{
				MissionsHandler handler = Add<MissionsHandler>("MissionsHandler");
				handler.targetMissions = new List<TargetMission>();
				foreach (MissionRow row in JsonUtility.FromJson<MissionRows>(Resources.Load<TextAsset>("Missions").text).targetMissions)
				{
					TargetMission asset = ScriptableObject.CreateInstance<TargetMission>();
					asset.missionDetails = row.missionDetails;
					handler.targetMissions.Add(asset);
				}
			}

			/// <summary>The play screen: header, sticks, hints and GameManagers' pages.</summary>
			static void PlayScreen(GameManagers gm)
			{
				// Every page and label of the play screen hangs under this one canvas, so hiding
				// or showing a page only toggles its own subtree.
				Transform canvas = Canvas("GameCanvas").transform;

				Transform header = UI("Header", canvas).transform;
				gm.ingameHeader = header.gameObject;
				gm.timertext = Label("Timer", header, "00:00");
				gm.scoretext = Label("Score", header, "0");
				gm.goldcoins = Label("Gold", header, "0");
				gm.LifeBar = Img("LifeBar", header);
				gm.BoostBar = Img("BoostBar", header);
				gm.BoostBarBonus = Img("BoostBarBonus", header);
				gm.totalGold_Txt = Label("GoldBalance", header, "0");
				gm.totalDiamonds_Txt = Label("DiamondBalance", header, "0");
				// No field keeps this pause button. It can only be found by its name, PauseButton,
				// or by its tempVisible component.
				UI("PauseButton", header).AddComponent<Button>().gameObject.AddComponent<tempVisible>();
				gm.AntSharkBtn = UI("AntSharkButton", header);
				gm.AntSharkBtn.AddComponent<Image>();
				gm.AntSharkBtn.AddComponent<Button>();

				// The controls array order fixes Joystick at index 0 and Joystick2 at index 1.
				UIGame ui = canvas.gameObject.AddComponent<UIGame>();
				ui.controls = new[] { Stick("Joystick", canvas), Stick("Joystick2", canvas) };
				gm.ui = ui;

				// Of the hint labels, only FeelingHungry starts active. The others are switched
				// off, and the host prints a changed Text only while it is active in the
				// hierarchy.
				gm.feelingHungry = Label("FeelingHungry", canvas, "Feeling hungry!").gameObject;
				gm.criticalSoundObj = Obj("CriticalSound", canvas);
				gm.criticalSoundObj.AddComponent<AudioSource>();
				gm.excallentText = Label("Excellent", canvas, "Excellent!").gameObject;
				gm.excallentText.SetActive(false);
				gm.needBiggerShark_Txt = Label("NeedBiggerShark", canvas, "You need a bigger shark").gameObject;
				gm.needBiggerShark_Txt.SetActive(false);
				gm.needWeapon_Txt = Label("NeedWeapon", canvas, "You need a weapon").gameObject;
				gm.needWeapon_Txt.SetActive(false);
				gm.gemAnimation = UI("GemAnimation", canvas, false);
				// Five inactive mission particles, named MissionParticle1 to MissionParticle5, at
				// indices 0 to 4.
				gm.missionComp_Part = new GameObject[5];
				for (int i = 0; i < 5; i++) gm.missionComp_Part[i] = UI("MissionParticle" + (i + 1), canvas, false);
				gm.textAnim_1 = new GameObject[3];
				for (int i = 0; i < 3; i++)
				{
					// With a null parent these score texts sit at the scene root, not under the
					// canvas. Each is inactive and carries one child with a TextMesh and
					// textDelete.
					gm.textAnim_1[i] = Obj("ScoreText" + (i + 1), null, false);
					GameObject text = Obj("Text", gm.textAnim_1[i].transform);
					text.AddComponent<TextMesh>();
					text.AddComponent<textDelete>();
				}

				// The three tutorial labels start inactive, and so does the completion panel with
				// its text and continue button.
				gm.TutorialTxt = Label("TutorialText", canvas, "Swim, eat and stay alive!");
				gm.TutorialTxt.gameObject.SetActive(false);
				gm.moveFinger = Label("MoveFinger", canvas, "Drag to swim");
				gm.moveFinger.gameObject.SetActive(false);
				gm.boostFinger = Label("BoostFinger", canvas, "Tap to boost");
				gm.boostFinger.gameObject.SetActive(false);
				gm.tutorialComplete = UI("TutorialComplete", canvas, false);
				Label("TutorialCompleteText", gm.tutorialComplete.transform, "Tutorial complete");
				UI("ContinueButton", gm.tutorialComplete.transform).AddComponent<Button>();

				// The mission start window itself is active, but its MissionsPanel starts
				// inactive.
				gm.missionstartwindow = MissionWindow(canvas);
				gm.missionCompletedPopup = UI("MissionCompleted", canvas, false);
				Label("MissionAccomplished", gm.missionCompletedPopup.transform, "Mission Accomplished");
				Label("NewMissionsLoaded", gm.missionCompletedPopup.transform, "New Missions Loaded");
				// The card popup, shop, life popup and level complete page all start inactive.
				gm.cardFoundPopup = UI("CardFound", canvas, false);

				gm.shop = ShopPage(canvas);
				gm.PausePage = PausePage(canvas, gm);
				// pausescreen and PausePage refer to the same object: the Pause component is read
				// back from the page just built.
				gm.pausescreen = gm.PausePage.GetComponent<Pause>();
				gm.LifeEndPage = UI("LifeUpPopup", canvas, false);
				gm.LifeEndPage.AddComponent<tweenOnEnable>().scaleThis = true;
				// The life end popup grows in through tweenOnEnable, and its LifeEndPopup shows
				// the killer's name in a label placed inside the popup.
				gm.LifeEndPage.AddComponent<LifeEndPopup>().killername = Label("KillerName", gm.LifeEndPage.transform);
				gm.levelCompletePopup = LevelCompletePage(canvas);
				// An empty array, not null, so the level has no letter images.
				gm.LettersDisplay = new Image[0];
			}

			/// <summary>
			/// The cast to RectTransform always holds, because UI creates each object with a
			/// RectTransform.
			/// </summary>
			static UIJoystick Stick(string name, Transform canvas)
			{
				UIJoystick stick = UI(name, canvas).AddComponent<UIJoystick>();
				stick.knob = (RectTransform)UI("Knob", stick.transform).transform;
				return stick;
			}

			/// <summary>
			/// Mission and reward labels are paired by index. Mission1 and Reward1 sit at index 0,
			/// through Mission3 and Reward3 at index 2.
			/// </summary>
			static GameObject MissionWindow(Transform canvas)
			{
				InGameInitMissions window = UI("MissionStartWindow", canvas).AddComponent<InGameInitMissions>();
				window.mainWindow = UI("MissionsPanel", window.transform, false);
				window.missionTexts = new Text[3];
				window.rewardTexts = new Text[3];
				for (int i = 0; i < 3; i++)
				{
					window.missionTexts[i] = Label("Mission" + (i + 1), window.mainWindow.transform);
					window.rewardTexts[i] = Label("Reward" + (i + 1), window.mainWindow.transform);
				}
				UI("PlayButton", window.mainWindow.transform).AddComponent<Button>();
				return window.gameObject;
			}

			/// <summary>The pause page: mission tab with three slots, map, settings with the volume slider.</summary>
			static GameObject PausePage(Transform canvas, GameManagers gm)
			{
				// The page starts hidden. Inside it, the missions tab and its highlight start
				// shown, while the map and settings tabs and their highlights start hidden.
				GameObject page = UI("Pause", canvas, false);
				Pause pause = page.AddComponent<Pause>();
				pause.GoldAvl = Label("GoldAvailable", page.transform);
				pause.DiamondsAvl = Label("DiamondsAvailable", page.transform);
				pause.missionsObj = UI("MissionsTab", page.transform);
				pause.mapObj = UI("MapTab", page.transform, false);
				pause.settingsObj = UI("SettingsTab", page.transform, false);
				pause.missions_Hilite = UI("MissionsHilite", page.transform);
				pause.map_Hilite = UI("MapHilite", page.transform, false);
				pause.settings_Hilite = UI("SettingsHilite", page.transform, false);
				UI("ResumeButton", page.transform).AddComponent<Button>();
				UI("HomeButton", page.transform).AddComponent<Button>();

				// The three slots are built alike. Icon, bar, gold text and mission text with the
				// same number belong to the same slot.
				Transform missions = pause.missionsObj.transform;
				pause.Mission1Icon = MissionIcon("Mission1Icon", missions);
				pause.Mission2Icon = MissionIcon("Mission2Icon", missions);
				pause.Mission3Icon = MissionIcon("Mission3Icon", missions);
				pause.TargetBar1 = Img("TargetBar1", missions);
				pause.TargetBar2 = Img("TargetBar2", missions);
				pause.TargetBar3 = Img("TargetBar3", missions);
				pause.mission1goldtxt = Label("Mission1Gold", missions);
				pause.mission2goldtxt = Label("Mission2Gold", missions);
				pause.mission3goldtxt = Label("Mission3Gold", missions);
				pause.DisplayMissionsTxt_1 = Label("Mission1Text", missions);
				pause.DisplayMissionsTxt_2 = Label("Mission2Text", missions);
				pause.DisplayMissionsTxt_3 = Label("Mission3Text", missions);

				// The map and its pointer live under the map tab, so they show only while that tab
				// is active. The fields are on GameManagers, not on Pause.
				gm.mapImg = UI("Map", pause.mapObj.transform);
				gm.mapPointer = UI("MapPointer", gm.mapImg.transform);

				pause.mainSlider = UI("VolumeSlider", pause.settingsObj.transform).AddComponent<UnityEngine.UI.Slider>();
				return page;
			}

			/// <summary>
			/// A slot's icon: child 1 holds one icon per MissionType (the Find icon one per findable),
			/// child 3 is the achieved mark.
			/// </summary>
			static GameObject MissionIcon(string name, Transform parent)
			{
				// Children are created in the order Frame, TypeIcons, Progress, Achieved, giving
				// the indices 0 to 3 that the summary relies on.
				GameObject icon = UI(name, parent);
				UI("Frame", icon.transform);
				Transform types = UI("TypeIcons", icon.transform).transform;
				// One inactive icon per MissionType value, named by the value, in Enum.GetValues
				// order, which sorts by the underlying number. Only the Find icon gets inactive
				// children, one per MissionFindables value.
				foreach (MissionType type in Enum.GetValues(typeof(MissionType)))
				{
					GameObject typeIcon = UI(type.ToString(), types, false);
					if (type == MissionType.Find)
						foreach (MissionFindables item in Enum.GetValues(typeof(MissionFindables)))
							UI(item.ToString(), typeIcon.transform, false);
				}
				UI("Progress", icon.transform);
				UI("Achieved", icon.transform, false);
				return icon;
			}

			/// <summary>The in-game shop page that the pause page opens (GameManagers.ShowShop).</summary>
			static GameObject ShopPage(Transform canvas)
			{
				// The page starts hidden and is then filled in by Scenes.ShopPage.
				GameObject page = UI("Shop", canvas, false);
				Scenes.ShopPage(page);
				return page;
			}

			static GameObject LevelCompletePage(Transform canvas)
			{
				// The results page starts hidden, and tweenOnEnable scales it in when it is shown.
				GameObject page = UI("LevelCompPage", canvas, false);
				page.AddComponent<tweenOnEnable>().scaleThis = true;
				LevelCompletePage results = page.AddComponent<LevelCompletePage>();
				results.EarnedGold = Label("EarnedGold", page.transform);
				results.TotalGold = Label("TotalGold", page.transform);
				results.EarnedScore = Label("EarnedScore", page.transform);
				results.BestScore = Label("BestScore", page.transform);
				results.SurvivalTime = Label("SurvivalTime", page.transform);
				results.totalDiamonds = Label("TotalDiamonds", page.transform);
				results.DoubleReward = UI("DoubleRewardButton", page.transform);
				results.DoubleReward.AddComponent<Button>();
				UI("NextButton", page.transform).AddComponent<Button>();
				// The gem's icon sits under the gem, its effect starts hidden, and its blast
				// position is a sibling on the page. It waits 1 second.
				singleGemLC gem = UI("Gem", page.transform).AddComponent<singleGemLC>();
				gem.gemIcon = UI("GemIcon", gem.transform);
				gem.gemEffect = UI("GemEffect", gem.transform, false);
				gem.gemBlastPosition = UI("GemBlastPosition", page.transform);
				gem.delayTime = 1f;
				// The rate popup is created active, but as a child of the hidden page it is not
				// active in the hierarchy until the page is shown.
				results.ratePopup = UI("RatePopup", page.transform);
				results.ratePopup.AddComponent<ratePopup>().rateMsgTxt = Label("RateMessage", results.ratePopup.transform);
				return page;
			}

			/// <summary>
			/// The sea's life: a pool of small fish swimming in two schools, crabs on the reef to the
			/// right of the spawn, a turtle to its left and the world's people at the shore. They are
			/// the AI group that the bonus level moves away.
			/// </summary>
			static void Creatures(GameManagers gm, Transform world, EnemyType people)
			{
				// The whole creature group is one object handed to GameManagers as
				// hideForBonus_AI.
				Transform ai = Obj("Creatures", world).transform;
				gm.hideForBonus_AI = ai.gameObject;

				// The pool holds two groups of ten inactive fish, so 20 fish in all, named Group1
				// and Group2.
				PoolManager pool = Add<PoolManager>("FishPool", ai);
				for (int g = 0; g < 2; g++)
				{
					Transform group = Obj("Group" + (g + 1), pool.transform).transform;
					for (int i = 0; i < 10; i++) Fish(group, false);
				}
				// This active fish built without a parent is the one template both schools spawn
				// from. Only its Flocker gets currentindex 1; the pooled fish keep theirs as they
				// are.
				GameObject fishPrefab = EngineLoop.Asset(() => Fish(null, true));
				fishPrefab.GetComponent<Flocker>().currentindex = 1;
				// The schools are placed on either side of the spawn, at (30, -40) and (-120,
				// -30), below the water surface.
				School("School1", ai, new Vector3(30f, -40f, 0f), fishPrefab);
				School("School2", ai, new Vector3(-120f, -30f, 0f), fishPrefab);

				// Crab i stands at x = 50 + 12i, so the five crabs are at 50, 62, 74, 86 and 98.
				// Each has size 2 and life 4. The turtle stands at -50 with size 4 and life 8.
				for (int i = 0; i < 5; i++)
					Character("SmallCrab" + (i + 1), ai, EnemyType.SmallCrab, "Enemy_SmallCrabs", new Vector3(50f + 12f * i, 0f, 0f), 2f, 4);
				Character("MediumTurtle", ai, EnemyType.MediumTurtle, "Enemy_MediumTurtles", new Vector3(-50f, 0f, 0f), 4f, 8);
				AI_Manager person;
				// Every kind of person stands at (150, 18), two units under the water surface at y
				// = 20, with size 3 and life 10. Penguins use the Enemy_Pengiun tag, and both
				// kinds of human use Enemy_Humans.
				switch (people)
				{
					case EnemyType.Penguin:
						person = Character("Penguin", ai, EnemyType.Penguin, "Enemy_Pengiun", new Vector3(150f, 18f, 0f), 3f, 10);
						person.iAmPenguin = true;
						break;
					case EnemyType.Police:
						person = Character("Police", ai, EnemyType.Police, "Enemy_Humans", new Vector3(150f, 18f, 0f), 3f, 10);
						person.iAmHuman = person.iAmPolice = true;
						break;
					default:
						person = Character("Swimmer", ai, EnemyType.Swimmers, "Enemy_Humans", new Vector3(150f, 18f, 0f), 3f, 10);
						person.iAmHuman = person.iAmSwimmerAndScubo = true;
						break;
				}
				// Character laid the waypoints one unit apart, at x = 150, 151 and 152. These
				// shifts move them to 150, 171 and 192, so the person walks a 42 unit stretch.
				person.rightCharacter = true;
				person.Waypoint[1].position += new Vector3(20f, 0f, 0f);
				person.Waypoint[2].position += new Vector3(40f, 0f, 0f);
				// Only the human kinds get an AudioManager with the scream clip and an
				// AudioSource. Both go on the collider's object, the Body, not on the root.
				if (person.iAmHuman)
				{
					AudioManager voice = person.myCollider.gameObject.AddComponent<AudioManager>();
					voice.MySoundArr = new[] { Blank<AudioClip>("scream") };
					person.myCollider.gameObject.AddComponent<AudioSource>();
				}
			}

			/// <summary>
			/// A small fish: its first child is the body the shark bites (Enemy_SmallFish); a gold one
			/// wears the gold material.
			/// </summary>
			static GameObject Fish(Transform group, bool active)
			{
				// The body is created first, so it is child 0 of the fish, and the blood effect is
				// child 1.
				GameObject fish = Obj("SmallFish", group, active);
				fish.AddComponent<Flocker>();
				GameObject body = Obj("FishBody", fish.transform);
				body.tag = "Enemy_SmallFish";
				body.AddComponent<BoxCollider2D>().isTrigger = true;
				body.AddComponent<SkinnedMeshRenderer>();
				Enemy enemy = body.AddComponent<Enemy>();
				enemy.enemytype = EnemyType.SmallFish;
				enemy.PlayerLifeInc = 5;
				// The body also serves as the object that takes on the gold look. Both materials
				// have no shader and differ only by their names, GoldFish and Fish.
				enemy.GoldGameObject = body;
				enemy.GoldMaterial = new Material((Shader)null) { name = "GoldFish" };
				enemy.MyMaterial = new[] { new Material((Shader)null) { name = "Fish" } };
				GameObject blood = Obj("Blood", fish.transform);
				// fishBlood gets the ParticleSystem on its own object as its emitter.
				blood.AddComponent<fishBlood>().bloodEnission = blood.AddComponent<ParticleSystem>();
				return fish;
			}

			static void School(string name, Transform parent, Vector3 position, GameObject fishPrefab)
			{
				// The school is placed at the given position, with bounds from -150 to 150 across
				// and -40 to 40 up and down. Each school gets a random count of 6 to 8 fish, with
				// the given prefab and a top speed of 0.4.
				AIFlockGenerator school = Add<AIFlockGenerator>(name, parent);
				school.transform.position = position;
				school.left = -150;
				school.right = 150;
				school.top = 40;
				school.bottom = -40;
				school.flockingBehaviour = new[] { new FlockingProps { FishPrefab = fishPrefab, MaxVelocity = 0.4f, RandomFishCount = true, MaxFishCount = 8, MinFishCount = 6 } };
			}

			/// <summary>
			/// A character walking along three waypoints, a step apart, and back: the
			/// AI_Manager on its root, its model's animator, and the body the shark bites, which refers
			/// back to the root (GetParentRef) and says what it is (Enemy).
			/// </summary>
			static AI_Manager Character(string name, Transform parent, EnemyType type, string tag, Vector3 position, float size, int life)
			{
				// The holder keeps the waypoints and the AI root as siblings, so the root's size
				// scale does not reach the waypoints. Waypoint i is set in world space to position
				// + (i, 0, 0).
				Transform holder = Obj(name, parent).transform;
				Transform[] waypoints = new Transform[3];
				for (int i = 0; i < 3; i++)
				{
					waypoints[i] = Obj("Waypoint" + (i + 1), holder).transform;
					waypoints[i].position = position + new Vector3(i, 0f, 0f);
				}

				// The root is named after the character with AI added, for example MediumTurtleAI,
				// and starts at the first waypoint, scaled uniformly by size.
				GameObject root = Obj(name + "AI", holder);
				root.transform.position = position;
				root.transform.localScale = Vector3.one * size;
				root.AddComponent<AudioSource>();
				AI_Manager ai = root.AddComponent<AI_Manager>();
				ai.Waypoint = waypoints;
				ai.parentInInspector = holder.gameObject;
				ai.characterCanRotate = false;
				// An empty fear shout array, not null. The character does not rotate.
				ai.Sound_FearShout = new AudioClip[0];
				ai.characterController = Add<Animator>("Model", root.transform);
				ai.bloodEffectHuman = Add<ParticleSystem>("Blood", root.transform);

				// The Body child carries the given tag and a trigger BoxCollider2D, which is
				// stored as myCollider. Its GetParentRef leads back to the root's AI_Manager and
				// animator, and its Enemy holds the type and the life it gives.
				GameObject body = Obj("Body", root.transform);
				body.tag = tag;
				ai.myCollider = body.AddComponent<BoxCollider2D>();
				ai.myCollider.isTrigger = true;
				GetParentRef link = body.AddComponent<GetParentRef>();
				link.mainParentScript = ai;
				link.mainParentAnim = ai.characterController;
				Enemy enemy = body.AddComponent<Enemy>();
				enemy.enemytype = type;
				enemy.PlayerLifeInc = life;
				return ai;
			}

			/// <summary>
			/// The look of the sea: swaying weed of varied sizes, a turning buoy light, bubbles shown
			/// near the shark; on the shore penguins waddling (Antarctica) or traffic driving round the
			/// port, shown and hidden by the shark's mouth passing the gates (city).
			/// </summary>
			static void Decor(Transform world, EnemyType people)
			{
				// Weed i stands at x = -150 + 100i, which gives -150, -50, 50 and 150, at y = -70
				// and z = 5. Each gets a size between 2 and 4.
				Transform decor = Obj("Decor", world).transform;
				for (int i = 0; i < 4; i++)
				{
					GameObject weed = Obj("Seaweed" + (i + 1), decor);
					weed.transform.position = new Vector3(-150f + 100f * i, -70f, 5f);
					sizeVariation size = weed.AddComponent<sizeVariation>();
					size.minSize = 2f;
					size.maxSize = 4f;
					weed.AddComponent<Animator>();
					weed.AddComponent<randomAnimation>();
				}
				GameObject buoy = Obj("BuoyLight", decor);
				// The buoy light floats two units above the water surface, at y = 22, and turns
				// about y.
				buoy.transform.position = new Vector3(-100f, 22f, 5f);
				buoy.AddComponent<rotateMe>().YY = true;
				// The three bubbles are children of the hider, at x = -200, 0 and 200 with y =
				// -50, and each rotates about z. The hider's Children list starts empty.
				HideBubbleParticle bubbles = Add<HideBubbleParticle>("Bubbles", decor);
				bubbles.visibleDistance = 150f;
				bubbles.Children = new List<GameObject>();
				for (int i = 0; i < 3; i++)
				{
					GameObject bubble = Obj("Bubble" + (i + 1), bubbles.transform);
					bubble.transform.position = new Vector3(-200f + 200f * i, -50f, 3f);
					bubble.AddComponent<ParticleSystem>();
					bubble.AddComponent<randomRotation>().ZZ = true;
				}

				if (people == EnemyType.Penguin)
				{
					// Penguin i stands at local x = 6i and walks between 6i - 20 and 6i + 20. The
					// second penguin, for example, is at 6 and moves between -14 and 26, all
					// relative to the shore at (220, 24, 10).
					Transform shore = Obj("PenguinShore", decor).transform;
					shore.position = new Vector3(220f, 24f, 10f);
					for (int i = 0; i < 3; i++)
					{
						Penguins_BgMovement penguin = Add<Penguins_BgMovement>("ShorePenguin" + (i + 1), shore);
						penguin.transform.localPosition = new Vector3(6f * i, 0f, 0f);
						penguin.position_1 = Obj("PenguinEnd" + (i + 1), shore);
						penguin.position_1.transform.localPosition = new Vector3(6f * i - 20f, 0f, 0f);
						penguin.position_2 = Obj("PenguinStart" + (i + 1), shore);
						penguin.position_2.transform.localPosition = new Vector3(6f * i + 20f, 0f, 0f);
						penguin.gameObject.AddComponent<Animator>();
						penguin.gameObject.AddComponent<randomAnimation>();
					}
				}
				if (people == EnemyType.Police)
				{
					Transform port = Obj("Port", decor).transform;
					port.position = new Vector3(250f, 26f, 10f);
					GameObject traffic = Obj("Traffic", port);
					// The corners make a 60 by 30 rectangle in the x-z plane, each turned a
					// further 90 degrees about y. Corner 1 is at (0, 0, 0) and 0 degrees, corner 2
					// at (60, 0, 0) and 90, corner 3 at (60, 0, 30) and 180, and corner 4 at (0,
					// 0, 30) and 270.
					GameObject[] corners = new GameObject[4];
					for (int i = 0; i < 4; i++)
					{
						corners[i] = Obj("Corner" + (i + 1), port);
						corners[i].transform.localPosition = new Vector3(i == 1 || i == 2 ? 60f : 0f, 0f, i >= 2 ? 30f : 0f);
						corners[i].transform.localEulerAngles = new Vector3(0f, 90f * i, 0f);
					}
					// Both cars share the same four corners and speed 8. They start with indices 1
					// and 3, on opposite corners of the loop.
					for (int i = 0; i < 2; i++)
					{
						TrafficVehicles car = Add<TrafficVehicles>("Car" + (i + 1), traffic.transform);
						car.index = 1 + 2 * i;
						car.speed = 8f;
						car.position_1 = corners[0];
						car.position_2 = corners[1];
						car.position_3 = corners[2];
						car.position_4 = corners[3];
					}
					// The port is at (250, 26, 10) and unrotated, so the show gate lands at world
					// (190, 6, 0) and the hide gate at (130, 6, 0). Both sit in the plane of the
					// world, and the show gate is the nearer of the two to the port.
					Gate("ShowTrafficGate", port, new Vector3(-60f, -20f, -10f), traffic).ShowTraffic_Hit = true;
					Gate("HideTrafficGate", port, new Vector3(-120f, -20f, -10f), traffic).HideTraffic_Hit = true;
				}
			}

			static hideTraffic Gate(string name, Transform parent, Vector3 localPosition, GameObject traffic)
			{
				GameObject gate = Obj(name, parent);
				gate.transform.localPosition = localPosition;
				// The collider keeps its default 1 by 1 box, so this scale makes a trigger 4 wide
				// and 40 tall. Centred at y = 6, it spans -14 to 26 and crosses the water surface
				// at 20.
				gate.transform.localScale = new Vector3(4f, 40f, 1f);
				gate.AddComponent<BoxCollider2D>().isTrigger = true;
				hideTraffic hide = gate.AddComponent<hideTraffic>();
				hide.trafficParent = traffic;
				return hide;
			}

			/// <summary>
			/// What the bonus level, the findables and the revive need to be there (SceneLevelBonus.cs):
			/// the golden door, the bonus area, the objects hidden for the bonus level (findables are put in
			/// the second), the findable prefabs and their places, the pickups, the revive particle, the
			/// decor purchase popup and the cards.
			/// </summary>
			static void BonusAndFindables(GameManagers gm, Transform world)
			{
				LevelBonus(gm, world);
			}

			/// <summary>
			/// One shark: the body (Player, PlayerProps, a Rigidbody that swims without gravity and a
			/// little drag, the capsule used for jumps) and its model, child 0: animator, skin, every
			/// prop, and the mouth (the trigger that meets prey, with a kinematic Rigidbody2D so 2D
			/// contacts are reported, and where the prey is eaten).
			/// </summary>
			static GameObject SharkPrefab(SharkType type)
			{
				// The shark's root is scaled by 8, so the mouth at local z = 1.5 inside the model
				// lies 12 world units along the model's forward axis. The model is created first,
				// so it is child 0.
				return EngineLoop.Asset(() =>
				{
					GameObject shark = new GameObject("Shark" + ((int)type + 1));
					shark.tag = "MainShark";
					shark.transform.localScale = Vector3.one * 8f;
					Rigidbody body = shark.AddComponent<Rigidbody>();
					body.useGravity = false;
					body.drag = 1f;
					shark.AddComponent<CapsuleCollider>();
					shark.AddComponent<AudioSource>();

					GameObject model = Obj("SharkModel", shark.transform);
					Animator animator = model.AddComponent<Animator>();
					SkinnedMeshRenderer skin = Add<SkinnedMeshRenderer>("Skin", model.transform);
					GameObject mouth = Obj("SharkMouthTrigger2D", model.transform);
					mouth.transform.localPosition = new Vector3(0f, 0f, 1.5f);
					Transform eating = Obj("EatingPosition", mouth.transform).transform;
					mouth.AddComponent<BoxCollider2D>().isTrigger = true;
					mouth.AddComponent<Rigidbody2D>().isKinematic = true;
					mouth.AddComponent<AudioSource>();

					PlayerProps props = shark.AddComponent<PlayerProps>();
					// Every public field of PlayerProps whose name starts with Prop_ is given a
					// new child of the model, named without the prefix. A field Prop_X, for
					// example, gets a child named X.
					foreach (FieldInfo f in typeof(PlayerProps).GetFields())
						if (f.Name.StartsWith("Prop_")) f.SetValue(props, Obj(f.Name.Substring(5), model.transform));

					Player player = shark.AddComponent<Player>();
					player.sharkForRotation = model;
					player.sharkAnimationController = animator;
					player.mySkinColor = skin;
					player.mouthTriggerCollider = mouth;
					player.sharkCamTarget = Obj("CamTarget", shark.transform);
					player.sharkMaximumSpeed = 440f;
					player.fishRaycastLength = 25;
					player.Shark_Redcolor = Color.red;
					player.Shark_GreenColor = Color.green;
					player.bloodEffectShark = Add<ParticleSystem>("Blood", shark.transform);
					player.boostBubbles = Add<ParticleSystem>("BoostBubbles", shark.transform);
					player.boostLines = Add<ParticleSystem>("BoostLines", shark.transform);
					player.electricShock = Add<ParticleSystem>("ElectricShock", shark.transform);

					// The swallow controller sits on the mouth object, beside its trigger. The
					// prey is held at the EatingPosition child, and the controller starts with an
					// empty list of fish parents.
					sharkSwallowController swallow = mouth.AddComponent<sharkSwallowController>();
					swallow.sharkParent = player;
					swallow.eatingPosition = eating.gameObject;
					swallow.flockingFishParent = new List<GameObject>();
					return shark;
				});
			}
		}
	}
}
