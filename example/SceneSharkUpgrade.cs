// The "SharkUpgrade" and "LevelSelection" scenes.
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	static partial class Scenes
	{
		static void SharkUpgrade()
		{
			Loader();
		}

		static void LevelSelection()
		{
			Loader();
		}
	}
}
