// Job 34: the scenes' decorative behaviours run each frame without error and visibly act, on the
// player's way from the menu through the world selection into a level.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
	public class LookTests
	{
		static Vector3[] Positions(Transform parent)
		{
			return parent.Cast<Transform>().Select(t => t.position).ToArray();
		}

		static void Reach(Play play, string scene)
		{
			for (int i = 0; i < 50 && SceneManager.GetActiveScene().name != scene; i++) play.Do("wait 0.1");
			Assert.Equal(scene, SceneManager.GetActiveScene().name);
		}

		[Fact]
		public void MenuFishMapAndLevelDecorMoveWithoutErrors()
		{
			Play play = new Play().Do("wait 2", "click SuperFanReward.OnAcceptBtnClick", "wait 6");
			PlayerPrefs.SetString("showHelpGame", "true");
			Transform bgFishes = GameObject.Find("BgFishes").transform;
			Vector3[] fish = Positions(bgFishes);
			play.Do("wait 0.5");
			Assert.NotEqual(fish, Positions(bgFishes));

			play.Do("click Menu.OnPlayClick", "wait 3", "click UpgradeSharkSelection.OnSelectFishClick", "wait 1", "click SingleSharkUpgrade.OnPlayClick");
			Reach(play, "LevelSelection");
			play.Do("wait 0.1");
			// The map's camera shakes as it opens, then rests.
			Transform zoomCamera = GameObject.Find("LevelsZoomCamera").transform;
			Assert.NotEqual(Vector3.zero, zoomCamera.localPosition);
			play.Do("wait 1");
			Assert.Equal(Vector3.zero, zoomCamera.localPosition);
			// The loading screen shows one of its hints.
			Transform loading = UnityEngine.Object.FindObjectOfType<SceneLoader>().loadingImg.transform;
			play.Do("click World1/OnMouseSelect.OnMouseUp", "click SelectLevel.OnPlayClick");
			Assert.Single(loading.Cast<Transform>(), t => t.name.StartsWith("Tip") && t.gameObject.activeSelf);

			Reach(play, "InGame_BrazilBeach");
			play.Do("wait 2");
			// The surface ripples, the school near the spawn swims its loop once the shark is there, the torpedo runs.
			Mesh surface = GameObject.Find("WaterSurface2").GetComponent<MeshFilter>().mesh;
			Vector3[] water = surface.vertices;
			Transform school = GameObject.Find("FishSchool").transform;
			Vector3[] schoolFish = Positions(school);
			Vector3 torpedo = GameObject.Find("Torpedo").transform.position;
			play.Do("wait 1");
			Assert.NotEqual(water, surface.vertices);
			Assert.Equal(6, schoolFish.Length);
			Assert.NotEqual(schoolFish, Positions(school));
			Assert.True(GameObject.Find("Torpedo").transform.position.x > torpedo.x);
			Assert.False(GameObject.Find("LeftBound").GetComponent<MeshRenderer>().enabled);
			Assert.Empty(EngineLoop.Errors);
		}
	}
}
