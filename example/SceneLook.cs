// The scenes' look: the decorative objects each scene builder adds with one call. The water
// surface that ripples where the shark breaks it (with its splash), the level's cells that are
// shown only near the shark (holding a fish school steered by AIController and a torpedo), the
// "excellent" words, the results page's particles, the boost bar's handle, the loading screen's
// tips, the world map's float, camera shake and popups, and the multiplayer letters bobbing.
using System.Reflection;
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	static partial class Scenes
	{
		/// <summary>The menu: hints on the loading screen that opens the tutorial level.</summary>
		static void MenuLook()
		{
			LoadingTips(Object.FindObjectOfType<SceneLoader>());
		}

		/// <summary>
		/// World selection: hints on the loading screen that opens a world, a float resting on the
		/// map's sea (y = 0, where the map shark swims), the zoom camera's short shake as the map
		/// opens, and the buy-world popups growing in.
		/// </summary>
		static void LevelSelectionLook(SelectLevel select, DummyZoom zoom, Transform map)
		{
			LoadingTips(Object.FindObjectOfType<SceneLoader>());
			WavePhy wave = Add<WavePhy>("MapFloat", map);
			wave.point = Obj("Float", wave.transform).transform;
			wave.point.position = new Vector3(2.5f, 0f, 2.5f);
			ObjectShake shake = zoom.LevelsCamera1.gameObject.AddComponent<ObjectShake>();
			shake.camTransform = zoom.LevelsCamera1.transform;
			shake.shakeDuration = 0.5f;
			shake.shakeAmount = 0.1f;
			select.Buy_Antartica_Popup.AddComponent<openBuyTheme>();
			select.Buy_Bandra_Popup.AddComponent<openBuyTheme>();
		}

		/// <summary>
		/// A level: the rippling surface (held flat along its front strip in Antarctica, the second
		/// world) with the sea's view checker holding it as the top-most object, the cells around
		/// the sea, the invisible bounds, the "excellent" words, the results page's particles and
		/// the boost bar's handle.
		/// </summary>
		static void LevelLook(GameManagers gm, Transform world, EnemyType people)
		{
			Transform sea = Obj("Sea", world).transform;
			GameObject surface = WaterSurface(gm, sea, people == EnemyType.Penguin);
			sea.gameObject.AddComponent<ViewChecker>().TopMost = surface;
			Cells(world);
			for (int i = 0; i < 2; i++)
			{
				GameObject bound = Obj(i == 0 ? "LeftBound" : "RightBound", world);
				bound.transform.position = new Vector3(i == 0 ? -600f : 600f, -20f, 0f);
				bound.AddComponent<MeshFilter>();
				bound.AddComponent<MeshRenderer>();
				bound.AddComponent<hideMesh>();
			}

			string[] words = { "Awesome!", "Great!", "Superb!" };
			randonTexts random = gm.excallentText.AddComponent<randonTexts>();
			random.awesomeTexts = new GameObject[words.Length];
			for (int i = 0; i < words.Length; i++) random.awesomeTexts[i] = Label("Word" + (i + 1), gm.excallentText.transform, words[i]).gameObject;

			GameObject particles = UI("LevelCompleteParticles", gm.levelCompletePopup.transform);
			particles.AddComponent<levelCompleteParticleEffect>().gem1 = gm.levelCompletePopup.GetComponentInChildren<singleGemLC>(true).gameObject;
			gm.BoostBar.gameObject.AddComponent<BoostShark>();
		}

		/// <summary>The multiplayer sea: the rippling surface, the boost bar's handle and the letters bobbing on the spot.</summary>
		static void MultiplayerLook()
		{
			GameManagers gm = Object.FindObjectOfType<GameManagers>();
			WaterSurface(gm, Obj("Sea").transform, false);
			gm.BoostBar.gameObject.AddComponent<BoostShark>();
			for (char c = 'A'; c <= 'Z'; c++) ((GameObject)Resources.assets[c.ToString()]).AddComponent<AlphabetsTween>();
		}

		/// <summary>The loading screen shows one of its hints each time it opens a scene.</summary>
		static void LoadingTips(SceneLoader loader)
		{
			string[] tips = { "Eat to fill up your life before it runs out", "Tap boost to catch fast prey", "Bigger sharks can eat bigger prey" };
			helpTextLoading help = loader.loadingImg.AddComponent<helpTextLoading>();
			help.HelpArray = new GameObject[tips.Length];
			for (int i = 0; i < tips.Length; i++) help.HelpArray[i] = Label("Tip" + (i + 1), loader.loadingImg.transform, tips[i]).gameObject;
		}

		/// <summary>
		/// Three tiles of the water surface at y = 20, side by side around the spawn. Each tile's
		/// mesh holds the strips RippleAnimator moves, each strip's vertices 2.5 apart from left
		/// to right and the strips one behind the other; the splash it throws clears itself away.
		/// </summary>
		static GameObject WaterSurface(GameManagers gm, Transform parent, bool level2)
		{
			gm.watersplash = EngineLoop.Asset(() =>
			{
				GameObject splash = Obj("WaterSplash");
				ParticleSystem.MainModule main = splash.AddComponent<ParticleSystem>().main;
				main.loop = false;
				main.duration = 1f;
				main.startLifetime = 1f;
				splash.AddComponent<CFX_AutoDestructShuriken>();
				return splash;
			});
			GameObject middle = null;
			for (int t = -1; t <= 1; t++)
			{
				GameObject tile = Obj("WaterSurface" + (t + 2), parent);
				tile.transform.position = new Vector3(210f * t, 20f, 0f);
				MeshFilter filter = tile.AddComponent<MeshFilter>();
				tile.AddComponent<MeshRenderer>();
				RippleAnimator ripple = tile.AddComponent<RippleAnimator>();
				ripple.level2 = level2;
				int[][] strips = (int[][])typeof(RippleAnimator).GetField("orderedindexes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ripple);
				Vector3[] vertices = new Vector3[436];
				for (int s = 0; s < strips.Length; s++)
					for (int i = 0; i < strips[s].Length; i++) vertices[strips[s][i]] = new Vector3((i - 41.5f) * 2.5f, 0f, 2f * s);
				filter.sharedMesh = new Mesh { name = "WaterSurface", vertices = vertices };
				if (t == 0) middle = tile;
			}
			return middle;
		}

		/// <summary>
		/// Six cells along the sea, 500 apart, hidden until the shark is near (Optimizer). The two
		/// beside the spawn hold a fish school swimming a loop round the spawn (its AIController
		/// wakes with the cell, once the shark is there to avoid) and a torpedo crossing the sea.
		/// </summary>
		static void Cells(Transform world)
		{
			Optimizer optimizer = Add<Optimizer>("Cells", world);
			optimizer.Cell = new GameObject[6];
			for (int c = 0; c < 6; c++)
			{
				optimizer.Cell[c] = Obj("Cell" + (c + 1), optimizer.transform, false);
				optimizer.Cell[c].transform.position = new Vector3(-1250f + 500f * c, -40f, 0f);
			}

			GameObject fish = EngineLoop.Asset(() =>
			{
				GameObject go = Obj("SchoolFish");
				Obj("FishBody", go.transform);
				return go;
			});
			AIController school = Add<AIController>("FishSchool", optimizer.Cell[2].transform);
			school.transform.position = new Vector3(0f, -50f, 0f);
			school.Fish = fish;
			school.FishCount = 6;
			school.FlowingPath = new[] { new Vector3(-120f, 0f, 0f), new Vector3(0f, 25f, 0f), new Vector3(120f, 0f, 0f), new Vector3(0f, -25f, 0f) };

			Rigidbody2D torpedo = Add<Rigidbody2D>("Torpedo", optimizer.Cell[3].transform);
			torpedo.transform.position = new Vector3(-150f, -10f, 0f);
			torpedo.gravityScale = 0f;
			torpedo.gameObject.AddComponent<Torpedo>();
		}
	}
}
