using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sprite lists use the same card index as the saved card lists.
/// </summary>
public class CardsData : MonoBehaviour
{
	public List<Sprite> singlePlayerCardsData;
	public List<Sprite> multiplayerCardsData;
	public List<string> multiplayerCardsNames;
	public static CardsData Instance;

	private void Awake ()
	{
		Instance = this;
	}
}
