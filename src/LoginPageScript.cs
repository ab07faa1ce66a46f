/*
 * Backs the login screen. Its buttons open the privacy and agreement pages in the browser or hide
 * their panels, and load the Menu scene. A tick box enables or disables the three sign-in buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginPageScript : MonoBehaviour {

	public static LoginPageScript mee;
	public GameObject PrivacyPage;
	public GameObject AgreementPage;
	public GameObject tickMarkBtn;
	public Button GuestBtn;
	public Button TwitterBtn;
	public Button FbBtn;

	void OnEnable(){
		mee = this;
	}

	public void PrivacyBtnClick()
	{
		Application.OpenURL("https://studio.example/privacypolicy.html");
	}
	public void AgreementBtnClick()
	{
		Application.OpenURL("http://studio.example/userlicenseagreement.html");
	}
	public void HidePrivacyBtnClick()
	{
		PrivacyPage.SetActive (false);
	}
	public void HideAgreementBtnClick()
	{
		AgreementPage.SetActive (false);
	}

	public void OpenMenuPage()
	{
		SceneLoader.sceneloader.LoadNextScene("Menu");
	}

	public void TickBrnPressed()
	{
		// The tick box's first child acts as its check mark, and its current visibility decides
		// which way the toggle goes. Hiding the mark disables all three buttons, and showing it
		// enables them.
		if(tickMarkBtn.transform.GetChild(0).gameObject.activeInHierarchy)
		{
			GuestBtn.interactable = false;
			TwitterBtn.interactable = false;
			FbBtn.interactable = false;
			tickMarkBtn.transform.GetChild(0).gameObject.SetActive(false);
		}
		else
		{
			GuestBtn.interactable = true;
			TwitterBtn.interactable = true;
			FbBtn.interactable = true;
			tickMarkBtn.transform.GetChild(0).gameObject.SetActive(true);
		}
	}

}
