using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sprite lists use the same card index as the saved card lists.
/// </summary>
public class CardsData : MonoBehaviour
{
	public List<Sprite> singlePlayerCardsData = new List<Sprite> ();
	public List<Sprite> multiplayerCardsData = new List<Sprite> ();
	public List<string> multiplayerCardsNames = new List<string> ();
	public static CardsData Instance;

	private void Awake ()
	{
		Instance = this;
		// The save holds one card per picture, by the same index; cards it lacks yet (a new save)
		// are added locked and waiting to be found.
		GameData data = GameDataHandler.Instance.GameData;
		for (int i = data.SinglePlayerCards.Count; i < singlePlayerCardsData.Count; i++) {
			data.SinglePlayerCards.Add (new GameData.Card { id = i, State = GameData.CardState.Locked, SpriteDataLink = singlePlayerCardsData [i].name });
			data.SinglePlayerCardsTobeFound.Add (i);
		}
		for (int i = data.MultiPlayerCards.Count; i < multiplayerCardsData.Count; i++) {
			data.MultiPlayerCards.Add (new GameData.Card { id = i, State = GameData.CardState.Locked, SpriteDataLink = multiplayerCardsData [i].name });
			data.MultiPlayerCardsTobeFound.Add (i);
		}
	}
}
