/*
 * Shows the single-player and multiplayer card collections from the saved game each time the store
 * is enabled, and lets a single-player card be claimed. Each child under the two parent objects is
 * matched to a saved card by its sibling index, so the children's order must follow the save's
 * card lists. A card's frame and picture are set to half alpha while locked and to full alpha once
 * unlocked, and its second child's label reads Claim or Claimed. Claiming changes the saved state,
 * writes the save and redraws the single-player cards.
 */
using UnityEngine;
using UnityEngine.UI;

public class CardsStore : MonoBehaviour
{
	public GameObject SinglePlayerCardsObj;
	public GameObject MultiplayerCardsObj;

	void OnEnable ()
	{
		loadData ();
	}

	void loadData ()
	{
		loadSinglePlayerCardsData ();
		loadMultiPlayerCardsData ();
	}

	void loadSinglePlayerCardsData ()
	{
		foreach (Transform card in SinglePlayerCardsObj.transform) {
			// The sibling index is the index into SinglePlayerCards, so the save must hold at
			// least as many cards as there are children here.
			var index = card.GetSiblingIndex ();
			if (GameDataHandler.Instance.GameData.SinglePlayerCards [index].State == GameData.CardState.Locked) {
				// Color is a struct, so the copy is changed and then assigned back; changing the
				// copy alone would leave the image as it was.
				var cardImgCol = card.GetChild (0).GetComponent<Image> ().color;
				cardImgCol.a = 0.5f;
				card.GetChild (0).GetComponent<Image> ().color = cardImgCol;
				var propImageCol = card.GetChild (0).GetChild (0).GetComponent<Image> ().color;
				propImageCol.a = 0.5f;
				card.GetChild (0).GetChild (0).GetComponent<Image> ().color = propImageCol;
			} else if (GameDataHandler.Instance.GameData.SinglePlayerCards [index].State == GameData.CardState.Unlocked) {
				var cardImgCol = card.GetChild (0).GetComponent<Image> ().color;
				cardImgCol.a = 1;
				card.GetChild (0).GetComponent<Image> ().color = cardImgCol;
				var propImageCol = card.GetChild (0).GetChild (0).GetComponent<Image> ().color;
				propImageCol.a = 1;
				card.GetChild (0).GetChild (0).GetComponent<Image> ().color = propImageCol;
			}

			// A locked card gets no label text and keeps whatever its label already shows; a
			// claimed card also keeps its current alpha, since only Locked and Unlocked set it.
			if (GameDataHandler.Instance.GameData.SinglePlayerCards [index].State == GameData.CardState.Unlocked)
				card.GetChild (1).GetComponent<Text> ().text = "Claim";
			else if (GameDataHandler.Instance.GameData.SinglePlayerCards [index].State == GameData.CardState.Claimed)
				card.GetChild (1).GetComponent<Text> ().text = "Claimed";


			// The picture is only replaced when CardsData has a sprite at this index, so extra
			// children keep their own image.
			if (index < CardsData.Instance.singlePlayerCardsData.Count)
				card.GetChild (0).GetChild (0).GetComponent<Image> ().sprite = CardsData.Instance.singlePlayerCardsData [index];
		}
	}

	/// <summary>
	/// A card's claim button: an unlocked single-player card becomes claimed, is saved, and the
	/// cards are shown again.
	/// </summary>
	public void OnClaimClick (int index)
	{
		// The card is changed and then stored back at the same index before saving.
		var card = GameDataHandler.Instance.GameData.SinglePlayerCards [index];
		// Only an unlocked card can be claimed; a click on a locked or already claimed card does
		// nothing.
		if (card.State != GameData.CardState.Unlocked)
			return;
		card.State = GameData.CardState.Claimed;
		GameDataHandler.Instance.GameData.SinglePlayerCards [index] = card;
		GameDataHandler.Instance.SaveGameData ();
		// Only the single-player cards are redrawn, since only they can change here.
		loadSinglePlayerCardsData ();
	}

	void loadMultiPlayerCardsData ()
	{
		// Same steps as the single-player list, indexed into MultiPlayerCards and
		// multiplayerCardsData.
		foreach (Transform card in MultiplayerCardsObj.transform) {
			var index = card.GetSiblingIndex ();
			if (GameDataHandler.Instance.GameData.MultiPlayerCards [index].State == GameData.CardState.Locked) {
				var cardImgCol = card.GetChild (0).GetComponent<Image> ().color;
				cardImgCol.a = 0.5f;
				card.GetChild (0).GetComponent<Image> ().color = cardImgCol;
				var propImageCol = card.GetChild (0).GetChild (0).GetComponent<Image> ().color;
				propImageCol.a = 0.5f;
				card.GetChild (0).GetChild (0).GetComponent<Image> ().color = propImageCol;
			} else if (GameDataHandler.Instance.GameData.MultiPlayerCards [index].State == GameData.CardState.Unlocked) {
				var cardImgCol = card.GetChild (0).GetComponent<Image> ().color;
				cardImgCol.a = 1;
				card.GetChild (0).GetComponent<Image> ().color = cardImgCol;
				var propImageCol = card.GetChild (0).GetChild (0).GetComponent<Image> ().color;
				propImageCol.a = 1;
				card.GetChild (0).GetChild (0).GetComponent<Image> ().color = propImageCol;
			}

			if (GameDataHandler.Instance.GameData.MultiPlayerCards [index].State == GameData.CardState.Unlocked)
				card.GetChild (1).GetComponent<Text> ().text = "Claim";
			else if (GameDataHandler.Instance.GameData.MultiPlayerCards [index].State == GameData.CardState.Claimed)
				card.GetChild (1).GetComponent<Text> ().text = "Claimed";

			if (index < CardsData.Instance.multiplayerCardsData.Count)
				card.GetChild (0).GetChild (0).GetComponent<Image> ().sprite = CardsData.Instance.multiplayerCardsData [index];
		}
	}
}
