/*
 * Opens AR mode only when camera permission is held. Off Android the permission is taken as
 * granted. On Android a missing permission is requested, and the grant callback only sets a flag,
 * which Update sees on a later frame and uses to repeat the button press.
 */
using UnityEngine;
using UnityEngine.UI;

public class PermissionAccessManager : MonoBehaviour
{
	private const string STORAGE_PERMISSION = "android.permission.WRITE_EXTERNAL_STORAGE"; 
	private const string CAMERA_PERMISSION = "android.permission.CAMERA"; 

	private bool isPermissionsGrantedNow = false;

	public void OnARButtonPress ()
	{
		if (!CheckPermissions ()) {
			Debug.LogWarning ("Missing permission to access device camera, please grant the permission first");
			OnGrantButtonPress ();
		} else {
			UpgradeSharkSelection.instance.OpenARMode ();
		}
	}

	private bool CheckPermissions ()
	{
		if (Application.platform != RuntimePlatform.Android) {
			return true;
		}
		// Only the camera permission is checked and requested; the storage constant is not used by
		// this code.
		return AndroidPermissionsManager.IsPermissionGranted (CAMERA_PERMISSION);
	}

	public void OnGrantButtonPress ()
	{
		AndroidPermissionsManager.RequestPermission (new[] {
			CAMERA_PERMISSION
		}, new AndroidPermissionCallback (
			
			grantedPermission => {
				// The callback just sets a flag, so the retry runs inside Update; a denial does
				// nothing.
				isPermissionsGrantedNow = true;
			},
			deniedPermission => {

			}
		));
	}

	void Update ()
	{
		if (isPermissionsGrantedNow) {
			// The flag is cleared first, so each grant leads to exactly one retry.
			isPermissionsGrantedNow = false;
			OnARButtonPress ();
		}
	}
}
