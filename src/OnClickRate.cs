/*
 * Turns a button into one rating star that raises the shared popup's star count and redraws the
 * filled stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClickRate : MonoBehaviour {

	Button button;

	// Use this for initialization
	void Awake () {
		button = GetComponent<Button>();
	}
	void Start () {

		button.onClick.AddListener (()=> {

			// The object name is read as a zero-based index, so a button named "2" gives three
			// stars; clicks at or below the current count are ignored, so the rating can only
			// rise.
			if((int.Parse(gameObject.name) + 1) > RatePopUp_Caltavo.Instance.selectedStars)
			{
				RatePopUp_Caltavo.Instance.selectedStars = int.Parse(gameObject.name) + 1;
				if(RatePopUp_Caltavo.Instance.selectedStars <= 3)
				{
					RatePopUp_Caltavo.Instance.EnableThankYou();
				}
				else
				{
					RatePopUp_Caltavo.Instance.EnableRate();
				}
				foreach(Transform star in RatePopUp_Caltavo.Instance.Stars)
				{
					star.GetChild(0).gameObject.SetActive(false);
				}
				for(int i=0; i<RatePopUp_Caltavo.Instance.selectedStars; i++)
				{
					RatePopUp_Caltavo.Instance.Stars[i].GetChild(0).gameObject.SetActive(true);

				}	
			}

		});

	}
	

}
