/*
 * Reveals a newly found card by marking it unlocked in the game data, showing its picture and
 * scaling the card up. On enable it draws a random single-player card from those still to be
 * found; a multiplayer card is instead looked up by its word. The change is made in memory here,
 * and nothing in this class saves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnCardFound : MonoBehaviour
{
	public GameObject cardObj;
	public Image card;

	void Start ()
	{

	}

	void OnEnable ()
	{
		GenarateNewPropCard ();
	}

	void OnDisable ()
	{
		iTween.ScaleFrom (cardObj, iTween.Hash ("scale", new Vector3 (0, 0, 0), "speed", 4f, "easetype", "linear"));

	}

	public void GenarateNewPropCard ()
	{
		System.Random random = new System.Random ();
		// Next(0, Count) gives 0 to Count-1; for example, with cards {2, 5, 7} left and a draw of
		// 1, card 5 is chosen. The list must not be empty.
		var randomIndex = GameDataHandler.Instance.GameData.SinglePlayerCardsTobeFound [random.Next (0, GameDataHandler.Instance.GameData.SinglePlayerCardsTobeFound.Count)];
		// Removing the drawn index keeps the same card from being drawn again.
		GameDataHandler.Instance.GameData.SinglePlayerCardsTobeFound.Remove (randomIndex);

		var savedCard = GameDataHandler.Instance.GameData.SinglePlayerCards [randomIndex];
		savedCard.State = GameData.CardState.Unlocked;
		GameDataHandler.Instance.GameData.SinglePlayerCards [randomIndex] = savedCard;

		card.sprite = CardsData.Instance.singlePlayerCardsData [randomIndex];

		iTween.ScaleTo (cardObj, iTween.Hash ("scale", new Vector3 (1, 1, 1), "speed", 4f, "easetype", "linear"));

	}

	public void GenarateNewLetterCard (string word)
	{

		// The word's position in multiplayerCardsNames is the card index.
		var indx = CardsData.Instance.multiplayerCardsNames.IndexOf (word);
		// The word must be one of multiplayerCardsNames, or IndexOf gives -1; List.Remove only
		// returns false if the index isn't in the to-be-found list.
		GameDataHandler.Instance.GameData.MultiPlayerCardsTobeFound.Remove (indx);

		var savedCard = GameDataHandler.Instance.GameData.MultiPlayerCards [indx];
		savedCard.State = GameData.CardState.Unlocked;
		GameDataHandler.Instance.GameData.MultiPlayerCards [indx] = savedCard;

		card.sprite = CardsData.Instance.multiplayerCardsData [indx];

		iTween.ScaleTo (cardObj, iTween.Hash ("scale", new Vector3 (1, 1, 1), "speed", 4f, "easetype", "linear"));


	}
}
