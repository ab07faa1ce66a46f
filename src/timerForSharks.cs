/*
 * Shows a knife-offer countdown stored in PlayerPrefs. Start saves the current time as the offer
 * start, adds one to a claim counter, and sets SwardWeaponReadyToUse1 to "false" when that key is
 * missing. While the key is "false", Update sets the static TimeLeft_Knife to 70 seconds minus the
 * time since the saved start and shows it as hh:mm:ss. Otherwise it shows a fixed label.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
[Serializable]
public class timerForSharks : MonoBehaviour 
{
	public static int TimeLeft_Knife;
	private const string PlayerPrefsSharkOffer_New = "LastOpendDiscountTime_New";
	private const string PlayerPrefsSharkClaim_New = "SharkDiscountClaim_New";
	private int SecoundsTime_Knife = 70;
	private static long lastopendtime_New;
	public Text knifeAvailable;
	// Use this for initialization
	void Start ()
    {
		SaveCurrentDatenTime_New ();
		if(!PlayerPrefs.HasKey("SwardWeaponReadyToUse1"))
		{
			PlayerPrefs.SetString("SwardWeaponReadyToUse1","false");
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(PlayerPrefs.GetString("SwardWeaponReadyToUse1") == "false")
		{
			// For example, 25 seconds after Start this gives 70 - 25 = 45, shown as 00:00:45;
			// after 70 seconds the value is negative.
			timerForSharks.TimeLeft_Knife = (int)(SecoundsTime_Knife - GetLastSavedTimeDiff_New ().TotalSeconds);
			knifeAvailable.text = "Time Remaining : " + String.Format("{0:00}:{1:00}:{2:00}",
			                                                          TimeLeft_Knife / 3600, (TimeLeft_Knife % 3600) / 60,(TimeLeft_Knife %3600) %60);
		}
		else
		{
			knifeAvailable.text = "Get For 3 days";
		}
		
		if(TimeLeft_Knife <= 0)
		{
        }
	}

	public void SaveCurrentDatenTime_New()
	{
		// The time is stored as the ToBinary long in text form, and GetLastSavedTimeDiff_New
		// parses it back with FromBinary.
		PlayerPrefs.SetString(PlayerPrefsSharkOffer_New, DateTime.Now.ToBinary().ToString());

		// increase claimed time;
		if (!PlayerPrefs.HasKey (PlayerPrefsSharkClaim_New))
		{
			PlayerPrefs.SetInt (PlayerPrefsSharkClaim_New, 1);
		}
		else
		{
			int t_OldTime = PlayerPrefs.GetInt(PlayerPrefsSharkClaim_New, 1);
			PlayerPrefs.SetInt(PlayerPrefsSharkClaim_New, t_OldTime + 1);
		}
	}
	public static TimeSpan GetLastSavedTimeDiff_New()
	{
		if (!PlayerPrefs.HasKey (PlayerPrefsSharkOffer_New)) 
		{ 
			// With no saved time, a time 24 hours back is stored, so the difference starts at
			// about one day.
			var previousTime_New = new TimeSpan(0, 24, 0, 0);
			PlayerPrefs.SetString(PlayerPrefsSharkOffer_New, DateTime.Now.Subtract(previousTime_New).ToBinary().ToString()); 
		}

		if (!PlayerPrefs.HasKey (PlayerPrefsSharkClaim_New)) 
		{ 
			PlayerPrefs.SetInt(PlayerPrefsSharkClaim_New, 1); 
		}

		lastopendtime_New = long.Parse(PlayerPrefs.GetString(PlayerPrefsSharkOffer_New, DateTime.Now.ToBinary().ToString()));

		DateTime filename = DateTime.FromBinary(lastopendtime_New);
		DateTime currentdatetime = DateTime.Now;
		TimeSpan t1 = currentdatetime - filename;

		return t1;
	}
}
