// The level scenes.
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	static partial class Scenes
	{
		static void InGame_BrazilBeach()
		{
			Loader();
		}

		static void InGame_AntarticOcean()
		{
			Loader();
		}

		static void InGame_CityPortBeach()
		{
			Loader();
		}
	}
}
