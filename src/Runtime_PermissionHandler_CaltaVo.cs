/*
 * Requests Android runtime permissions and routes each outcome, keyed by permission and a task
 * tag, to the screen that asked. requestPermission answers at once when the permission is already
 * granted, which is always the case off Android. Otherwise it asks through
 * AndroidPermissionsManager, whose callbacks go through MainThread.Call into OnPermissionGranted.
 * That method switches on the permission, then on the task tag. Instance is set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Runtime_PermissionHandler_CaltaVo : MonoBehaviour {

	public const string STORAGE_PERMISSION = "android.permission.WRITE_EXTERNAL_STORAGE";
	public const string CAMERA_PERMISSION = "android.permission.CAMERA";
	public const string MIC_PERMISSION = "android.permission.RECORD_AUDIO";

	private const string SUCCESS = "success";
	private const string FAILED = "failed";

	private string taskName;

	public static Runtime_PermissionHandler_CaltaVo Instance;
	void Awake()
	{
		Instance = this;
	}

	public void requestPermission(string permission, string taskName)
	{
		this.taskName = taskName;

		if (CheckPermissions (permission)) 
		{
			// When the permission is already granted, this dispatches synchronously with the same
			// three-element array the callbacks build.
			OnPermissionGranted (new string []{ permission, taskName, SUCCESS});
		}
		else 
		{
			AndroidPermissionsManager.RequestPermission(new string[] { permission},
				new AndroidPermissionCallback(
					
					grantedPermission => {
						MainThread.Call(OnPermissionGranted, new string[] {permission, taskName, SUCCESS});
 					},
					deniedPermission => {
						MainThread.Call(OnPermissionGranted, new string[] {permission, taskName, FAILED});
					}
				)
			);
		}
	}

	public void OnPermissionGranted(object arg)
	{
		// arg must be a string array of permission, task tag and result; another type or fewer
		// entries throws here.
		string[] argsToBeKnown = (string[]) arg;
		string permissionType = argsToBeKnown [0];
		string permissionOf = argsToBeKnown [1];
		string permissionResult = argsToBeKnown [2];

		switch (permissionType) 
		{
		case CAMERA_PERMISSION:
			
			if (permissionOf.Equals ("AR_Mode") && permissionResult.Equals (SUCCESS)) {
				if (UpgradeSharkSelection.instance) 
				{
					UpgradeSharkSelection.instance.OpenARMode ();
				}
			} else {
				
			}
			break;

		case STORAGE_PERMISSION:

			break;

		case MIC_PERMISSION:

			// Multiplayer_Button goes on to the multiplayer flow whether the mic request succeeded
			// or failed.
			if (permissionOf.Equals ("Multiplayer_Button")) 
			{
				if (Menu.Instance)
					Menu.Instance.MultiplayerButtonClicked ();
			} 
			else if (permissionOf.Equals ("Multiplayer_Mic_Button")) 
			{
				if (permissionResult.Equals (SUCCESS)) {
					GameManagers.Instance.MicButtonClickedPermissionSuccess ();
				} 
				else 
				{
					GameManagers.Instance.MicButtonClickedPermissionFailed ();
				}
			}
			break;
		}
	}

	public bool CheckPermissions(string permission)
	{
		// Every permission reports as granted on non-Android platforms.
		if(Application.platform != RuntimePlatform.Android)
		{
			return true;
		}
		return AndroidPermissionsManager.IsPermissionGranted(permission); 
	}
}
