// The shark table that the SharkSelection component holds in the Menu and SharkUpgrade scenes,
// read from data/Sharks.json as the inspector would fill it.
using UnityEngine;

namespace Example
{
	static partial class Scenes
	{
		class SharkTableData
		{
			public SHARK[] SharkUpgrades;
		}

		static SharkSelection SharkTable(Transform parent = null)
		{
			SharkSelection selection = SceneKit.Add<SharkSelection>("SharkSelection", parent);
			selection.SharkUpgrades = JsonUtility.FromJson<SharkTableData>(Resources.Load<TextAsset>("Sharks").text).SharkUpgrades;
			return selection;
		}
	}
}
