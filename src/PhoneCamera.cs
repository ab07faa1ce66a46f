using UnityEngine;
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


	public void Enable ()
	{
	}

	public void Disable ()
	{
	}

	void Update ()
	{
		#region >>>>>> Camera Code


		// The back key acts only when the server exit type is one of the two back-button types.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (ServerDataHandler.Instance) {
				if (ServerDataHandler.Instance.BaseData != null) {
					if (ServerDataHandler.Instance.BaseData.exitPageAdType.Equals (ExitType.BACK_BUTTON_WITH_AD) || ServerDataHandler.Instance.BaseData.exitPageAdType.Equals (ExitType.BACK_BUTTON_WITH_OUT_AD)) {
						// With more than one page open, the top page is closed. The unlock popup
						// and the screenshot view each use their own close handler.
						if (UIManager.instance.CurrentPage.Count > 1) {
							if (UIManager.instance.CurrentPage [UIManager.instance.CurrentPage.Count - 1].name == "GetShark_Popup") {
								UpgradeSharkSelection.instance.OnCloseDiamUnlockPopup ();
							} else if (UIManager.instance.CurrentPage [UIManager.instance.CurrentPage.Count - 1].name == "ScreenShotParent") {
								CloseScreenShot ();
							} else {
								UIManager.instance.HideCurrentPage ();
							}
						} else {
							// On the last page, sharkSel_Value chooses the back handler, and any
							// other value closes the camera.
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
		Shop.opentab = "gold";
		UIManager.instance.ShowPage (PageType.Shop, ShowType.Alone);
	}

	public void ShowDiamondStore ()
	{
		Shop.opentab = "diamond";
		UIManager.instance.ShowPage (PageType.Shop, ShowType.Alone);
	}

	#region Screenshot functions

	public void TakeScreenshot ()
	{

	}

	void ShowScreenshot ()
	{
	}

	public void EnableElements ()
	{

	}

	void DisableElements ()
	{

	}

	public void CloseScreenShot ()
	{
	}

	void SetScreenshot ()
	{

	}

	public void ShareImageOnFB ()
	{
	}


	#endregion
}
