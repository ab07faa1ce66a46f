/*
 * Holds the shark definitions and, on start, becomes the shared instance, logs reaching the page
 * and may show the star rating popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharkSelection : MonoBehaviour
{
	public SHARK[] SharkUpgrades;
	public static SHARK SelectedShark;
	public static SharkSelection instance;
	public GameObject StarsRatePopUp;

	void Start ()
	{
		instance = this;
		AnalyticsHandler_CaltaVo.Instance.SetReachedPage ("Reached Shark Selectoin Page");
		// The popup opens only when the local and server placements are both Gameplay, the player
		// has not rated, the server has the popup enabled, and the popup object is set.
		if (Menu.ratePopUpPlacement == RatePopUpPlacement.Gameplay) {
			if (ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null) {
				if (ServerDataHandler.Instance.BaseData.RatePopUp.ratePopUpPlacement == RatePopUpPlacement.Gameplay) {
					if (GameDataHandler.Instance && GameDataHandler.Instance.GameData != null) {
						if (!GameDataHandler.Instance.GameData.isRated) {
							if (ServerDataHandler.Instance.BaseData.RatePopUp.isEnabled) {
								if (StarsRatePopUp) {
									StarsRatePopUp.SetActive (true);
								}
							}

						}
					}

				}
			}

		}
	}

	public SHARK GetShark (int index)
	{
		// SHARK is a struct, so this returns a copy, and changing its fields leaves SharkUpgrades
		// as it was.
		return SharkUpgrades [index];
	}
}
