/*
 * Signs the player out of Google Play Games, sets the GooglePlayServicesUserCanceled preference to
 * 1 and hides this object.
 */
using UnityEngine;

public class Profile_SignOut : MonoBehaviour
{

	public void OnClickSignOut ()
	{
		PlayerPrefs.SetInt ("GooglePlayServicesUserCanceled", 1);
		GooglePlayGamesHandler.Instance.Logout ();
		GooglePlayGamesHandler.Instance.isSignIn = false;
		gameObject.SetActive (false);
	}
}
