/*
 * Shows only while the static showHelpHand flag is set. Six seconds after enabling, it counts the
 * showing in the PlayerPrefs key showHand, hides once that count reaches 3, and otherwise hides
 * ten seconds later.
 */
using UnityEngine;

public class handSymbol : MonoBehaviour 
{
    public static bool showHelpHand = false;
	// Use this for initialization
	void OnEnable () 
	{
        if (!showHelpHand)
        {
            gameObject.SetActive(false);
            return;
        }

		this.Invoke("ShowHand", 6);
	}


	void ShowHand()
	{
		if (!PlayerPrefs.HasKey("showHand")) 
		{
			PlayerPrefs.SetInt ("showHand", 1);
		} 
		else 
		{
			if ( PlayerPrefs.GetInt ("showHand") >= 3) 
			{
				gameObject.SetActive (false);
			} 
			else 
			{
				PlayerPrefs.SetInt ("showHand", PlayerPrefs.GetInt ("showHand") + 1);
			}
		}
		Invoke ("hideHand",10);
	}

	void hideHand(){gameObject.SetActive (false);}
}
