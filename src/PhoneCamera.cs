/*
 * Shows the device's back camera behind the shark buttons, matches the feed's shape, flip and turn
 * each frame, captures screenshots into a popup for sharing, and handles the back key. Enable and
 * Disable start and stop the camera together with the objects in otherElements. TakeScreenshot
 * hides those objects, waits until the frame is drawn, reads the screen into screenshotTex and
 * opens the popup without the sharks; CloseScreenShot brings sharks and buttons back. The back key
 * only does anything when the server data's exit type uses it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class PhoneCamera : MonoBehaviour
{
	private bool camAvailable;
	public Texture defaultBackground;
	private float ratio;
	private float scaleY;
	private int orient;
	#region >>>>> Screenshot declare

	public Texture2D screenshotTex;
	[HideInInspector]
	protected internal bool isCameraOn;
	#endregion

	public RawImage background;
	public AspectRatioFitter fit;

	public static PhoneCamera instance { get; private set; }

	private WebCamTexture backCam;

	public GameObject[] otherElements;
	public static bool AR_Mode = false;
	public GameObject screenshotParent;
	public Image screenshotHolder;
	public GameObject sharksParent;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
	}


	/// <summary>
	/// Plays the device's back camera into the background image and shows the camera buttons.
	/// </summary>
	public void Enable ()
	{
		if (backCam == null) {
			// The camera is made once and reused by later Enable calls; when several back cameras
			// exist, the last one listed wins, and the screen size is asked for as its resolution.
			foreach (WebCamDevice device in WebCamTexture.devices) {
				if (!device.isFrontFacing) {
					backCam = new WebCamTexture (device.name, Screen.width, Screen.height);
				}
			}
		}
		// With no devices, or only front cameras, Enable stops here and leaves the background and
		// buttons as they were.
		camAvailable = backCam != null;
		if (!camAvailable) {
			Debug.Log ("No back camera found");
			return;
		}
		backCam.Play ();
		background.texture = backCam;
		isCameraOn = true;
		EnableElements ();
	}

	public void Disable ()
	{
		if (backCam != null) {
			backCam.Stop ();
		}
		// Stopping the feed alone would leave the last frame showing, so the default texture goes
		// back in.
		background.texture = defaultBackground;
		isCameraOn = false;
		DisableElements ();
	}

	void Update ()
	{
		#region >>>>>> Camera Code
		if (isCameraOn) {
			// The feed keeps the camera's shape and is flipped and turned as the device reports.
			ratio = (float)backCam.width / (float)backCam.height;
			fit.aspectRatio = ratio;
			// A scale of -1 on y flips a feed the device reports as mirrored.
			scaleY = backCam.videoVerticallyMirrored ? -1f : 1f;
			background.transform.localScale = new Vector3 (1f, scaleY, 1f);
			// The reported angle is negated, so 90 becomes a z turn of -90 that turns the image
			// opposite to the reported angle.
			orient = -backCam.videoRotationAngle;
			background.transform.localEulerAngles = new Vector3 (0, 0, orient);
		}

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (ServerDataHandler.Instance) {
				if (ServerDataHandler.Instance.BaseData != null) {
					if (ServerDataHandler.Instance.BaseData.exitPageAdType.Equals (ExitType.BACK_BUTTON_WITH_AD) || ServerDataHandler.Instance.BaseData.exitPageAdType.Equals (ExitType.BACK_BUTTON_WITH_OUT_AD)) {
						// With more than one page open, the top page is closed: the shark unlock
						// popup and the screenshot popup through their own close steps, any other
						// page through HideCurrentPage.
						if (UIManager.instance.CurrentPage.Count > 1) {
							if (UIManager.instance.CurrentPage [UIManager.instance.CurrentPage.Count - 1].name == "GetShark_Popup") {
								UpgradeSharkSelection.instance.OnCloseDiamUnlockPopup ();
							} else if (UIManager.instance.CurrentPage [UIManager.instance.CurrentPage.Count - 1].name == "ScreenShotParent") {
								CloseScreenShot ();
							} else {
								UIManager.instance.HideCurrentPage ();
							}
						} else {
							// At the base page, sharkSel_Value picks which screen's back action
							// runs; any value other than 1 or 2 closes the camera.
							if (UpgradeSharkSelection.sharkSel_Value == 1)
								UpgradeSharkSelection.instance.OnBackClick ();
							else if (UpgradeSharkSelection.sharkSel_Value == 2)
								SingleSharkUpgrade.ins.OnBackClick ();
							else
								UpgradeSharkSelection.instance.camCloseClick ();
						}
					}
				}
			}
		}
		#endregion
	}

	//CAMERA BUTTONS FUNCTIONS
	public void ShowStore ()
	{
		// The tab is set before the shop page is shown.
		Shop.opentab = "gold";
		UIManager.instance.ShowPage (PageType.Shop, ShowType.Alone);
	}

	public void ShowDiamondStore ()
	{
		Shop.opentab = "diamond";
		UIManager.instance.ShowPage (PageType.Shop, ShowType.Alone);
	}

	#region Screenshot functions

	/// <summary>
	/// The camera buttons are hidden for the shot; the screen is read once this frame is drawn.
	/// </summary>
	public void TakeScreenshot ()
	{
		DisableElements ();
		StartCoroutine (ScreenshotAtEndOfFrame ());
	}

	IEnumerator ScreenshotAtEndOfFrame ()
	{
		// Waiting until the frame has been drawn means the pixels read are the finished frame,
		// with the buttons hidden this frame already gone.
		yield return new WaitForEndOfFrame ();
		SetScreenshot ();
		ShowScreenshot ();
	}

	/// <summary>
	/// The 3D sharks would be drawn over the popup, so they are hidden while it shows.
	/// </summary>
	void ShowScreenshot ()
	{
		sharksParent.SetActive (false);
		UIManager.instance.ShowPage (PageType.screenShotPopup, ShowType.Alone);
		iTween.ScaleFrom (screenshotParent, iTween.Hash ("x", 0.5f, "y", 0.5f, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack));
	}

	public void EnableElements ()
	{
		foreach (GameObject element in otherElements) {
			element.SetActive (true);
		}
	}

	void DisableElements ()
	{
		foreach (GameObject element in otherElements) {
			element.SetActive (false);
		}
	}

	/// <summary>
	/// Back from the screenshot popup to the camera, ready for another shot.
	/// </summary>
	public void CloseScreenShot ()
	{
		UIManager.instance.HideCurrentPage ();
		sharksParent.SetActive (true);
		EnableElements ();
	}

	void SetScreenshot ()
	{
		// A new screen-sized RGB texture without alpha or mipmaps is made for each shot.
		screenshotTex = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);
		screenshotTex.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
		// Apply uploads the pixels just read, so the sprite shows them.
		screenshotTex.Apply ();
		// The sprite covers the whole texture, with its pivot at the center.
		screenshotHolder.sprite = Sprite.Create (screenshotTex, new Rect (0, 0, screenshotTex.width, screenshotTex.height), new Vector2 (0.5f, 0.5f));
	}

	public void ShareImageOnFB ()
	{
		// Sharing only happens when a Facebook handler exists, and it passes the latest screenshot
		// to its login.
		if (FacebookHandler_CaltaVo.Instance) {
			FacebookHandler_CaltaVo.Instance.Login (FacebookHandler_CaltaVo.SignIn.SCREENSHOTSHARE, screenshotTex);
		}
	}


	#endregion
}
