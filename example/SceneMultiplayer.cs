// The multiplayer scenes.
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	static partial class Scenes
	{
		static void MultiplayerSet()
		{
			Loader();
		}

		static void MultiplayerSet_Ice()
		{
			Loader();
		}
	}
}
