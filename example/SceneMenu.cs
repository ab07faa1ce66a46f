// The "Menu" scene.
using UnityEngine;
using static Example.SceneKit;

namespace Example
{
	static partial class Scenes
	{
		static void Menu()
		{
			Loader();
		}
	}
}
