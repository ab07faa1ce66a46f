/*
 * Drives a settings panel with three tabs, a mute toggle, a volume slider, login state and
 * currency readouts. OnEnable plays a scale-in animation, opens the profile tab, subscribes to the
 * login and currency events and loads the saved volume and player name. OnDisable removes both
 * handlers and saves the slider, so the two methods must stay paired. Start, which Unity runs
 * after the first OnEnable, restores the mute flag and picks which social button to show. The
 * global listener volume is shared state: Start, onSoundClick and Update all write it.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class Settings_Menu : MonoBehaviour
{
	/// <summary>
	/// Its first child must carry a Text component, because the mute code writes the button label
	/// there.
	/// </summary>
	public GameObject soundBtn;

	public GameObject AboutTab;

	public GameObject ControlsTab;

	public GameObject ProfileTab;

	public UnityEngine.UI.Slider mainSlider;

	public Image AboutHiImg;

	public Image ControlsHiImg;

	public Image ProfileHiImg;

	/// <summary>
	/// Shown while no first-login key exists in PlayerPrefs; once LoginEventHandler stores that
	/// key, every later opening hides it.
	/// </summary>
	public GameObject loginhead;

	public Text fbLoginText;

	public Text coinsavail;

	public Text diamavail;

	public Text playerNametext;

	public GameObject FacebookBtn;

	public GameObject TwitterBtn;

	private void Start()
	{
		// The label names the action the button will take, not the current state.
		if (PlayerPrefs.GetInt("soundBtn") == 0)
		{
			// A missing soundBtn key reads as 0, so a first launch lands in this branch and starts
			// muted. Writing the value back creates the key.
			AudioListener.volume = 0f;
			soundBtn.transform.GetChild(0).GetComponent<Text>().text = "Sound On";
			PlayerPrefs.SetInt("soundBtn", 0);
		}
		else
		{
			AudioListener.volume = 1f;
			soundBtn.transform.GetChild(0).GetComponent<Text>().text = "Sound Off";
			PlayerPrefs.SetInt("soundBtn", 1);
		}
		// When the type is neither FACEBOOK nor TWITTER, both buttons keep whatever active state
		// they already had.
		LoginHandler.LoginType loginType = LoginHandler.Instance.getAuthenticatedType();
		if (loginType != LoginHandler.LoginType.FACEBOOK)
		{
			if (loginType == LoginHandler.LoginType.TWITTER)
			{
				FacebookBtn.SetActive(false);
				TwitterBtn.SetActive(true);
			}
        }
        else
        {
			FacebookBtn.SetActive(true);
			TwitterBtn.SetActive(false);
		}
	}

	/// <summary>
	/// Hides both social buttons after signing out; fbLoginText and loginhead are not touched here.
	/// </summary>
	public void Logout()
	{
		LoginHandler.Instance.SignOut();
		FacebookBtn.SetActive(false);
		TwitterBtn.SetActive(false);
	}

	public void PrivacyPolicy()
	{
		Application.OpenURL("https://games.example/privacypolicy.html");
	}

	private void OnEnable()
	{
		iTween.ScaleFrom(gameObject, iTween.Hash(new object[]
		{
			"x",
			0.5f,
			"y",
			0.5f,
			"easetype",
			iTween.EaseType.easeOutBack,
			"time",
			0.5f
		}));
		// Each opening resets to the profile tab, whatever tab was shown when the panel closed.
		OnProfileTabClick();
		// Removed again in OnDisable. Without that removal, each reopening would add another
		// subscription and the handler would run once per subscription.
		FacebookHandler_CaltaVo.LoginEvent += LoginEventHandler;
		if (FB.IsLoggedIn)
		{
			fbLoginText.text = LanguageHandler.GetCurrentLanguageText("logout");
		}
		else
		{
			fbLoginText.text = LanguageHandler.GetCurrentLanguageText("login");
		}
        // Only the presence of this key matters; its stored text is never read.
        if (!PlayerPrefs.HasKey("DHSharkFBFirstLogin"))
		{
			loginhead.SetActive(true);
		}
		else
		{
			loginhead.SetActive(false);
		}
        // The string "false" marks an unset name, and in that case the label keeps its existing
        // text.
        if (PlayerPrefs.GetString("playerName") == "false")
		{
		}
		else
		{
			playerNametext.text = PlayerPrefs.GetString("playerName");
		}
		// Update copies the slider into the listener.
		mainSlider.value = PlayerPrefs.GetFloat("gameVolume");
		coinsavail.text = GameDataHandler.Instance.GetGold().ToString();
		diamavail.text = GameDataHandler.Instance.GetDiamond().ToString();
		// Paired with the removal in OnDisable, so CoinsUpdate runs once per currency change while
		// the panel is open.
		GameDataHandler.Instance.coinsupdated += CoinsUpdate;
	}

	private void CoinsUpdate()
	{
		coinsavail.text = GameDataHandler.Instance.GetGold().ToString();
		diamavail.text = GameDataHandler.Instance.GetDiamond().ToString();
	}

	private void Update()
	{
		if (AudioListener.volume != mainSlider.value)
		{
			AudioListener.volume = mainSlider.value;
		}
	}

	/// <summary>
	/// This is the only place in this class that writes gameVolume, so slider changes persist only
	/// when the panel is disabled.
	/// </summary>
	private void OnDisable()
	{
		FacebookHandler_CaltaVo.LoginEvent -= LoginEventHandler;
		GameDataHandler.Instance.coinsupdated -= CoinsUpdate;
        PlayerPrefs.SetFloat("gameVolume", mainSlider.value);
	}

	/// <summary>
	/// Only the first true event with no stored first-login key grants 100 gold and the toast. The
	/// key written here blocks any repeat, even across logouts.
	/// </summary>
	private void LoginEventHandler(bool isLoggedIn)
	{
		if (isLoggedIn)
		{
			fbLoginText.text = LanguageHandler.GetCurrentLanguageText("logout");
			if (!PlayerPrefs.HasKey("DHSharkFBFirstLogin"))
			{
				PlayerPrefs.SetString("DHSharkFBFirstLogin", "Loginsuccess");
				GameDataHandler.Instance.AddGold(100);
				if (PluginManager.Instance)
				{
					PluginManager.Instance.GameRelatedToast("Gold Added Successfully");
				}
			}
			loginhead.SetActive(false);
		}
		else
		{
			fbLoginText.text = LanguageHandler.GetCurrentLanguageText("login");
			if (PlayerPrefs.HasKey("DHSharkFBFirstLogin"))
			{
				loginhead.SetActive(false);
			}
			else
			{
				loginhead.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Each tab method shows exactly one panel and sets its highlight alpha to 1 and the other two
	/// to 0, keeping their RGB. Color is a struct, so each copy must be changed and then assigned
	/// back.
	/// </summary>
	public void OnTabAboutClick()
	{
		AboutTab.SetActive(true);
		ControlsTab.SetActive(false);
		ProfileTab.SetActive(false);
		Color tabColor = AboutHiImg.color;
		tabColor.a = 1f;
		AboutHiImg.color = tabColor;
		tabColor = ControlsHiImg.color;
		tabColor.a = 0f;
		ControlsHiImg.color = tabColor;
		tabColor = ProfileHiImg.color;
		tabColor.a = 0f;
		ProfileHiImg.color = tabColor;
	}

	public void OnControlsTabClick()
	{
		AboutTab.SetActive(false);
		ControlsTab.SetActive(true);
		ProfileTab.SetActive(false);
		Color tabColor = AboutHiImg.color;
		tabColor.a = 0f;
		AboutHiImg.color = tabColor;
		tabColor = ControlsHiImg.color;
		tabColor.a = 1f;
		ControlsHiImg.color = tabColor;
		tabColor = ProfileHiImg.color;
		tabColor.a = 0f;
		ProfileHiImg.color = tabColor;
	}

	public void OnProfileTabClick()
	{
		AboutTab.SetActive(false);
		ControlsTab.SetActive(false);
		ProfileTab.SetActive(true);
		Color tabColor = AboutHiImg.color;
		tabColor.a = 0f;
		AboutHiImg.color = tabColor;
		tabColor = ControlsHiImg.color;
		tabColor.a = 0f;
		ControlsHiImg.color = tabColor;
		tabColor = ProfileHiImg.color;
		tabColor.a = 1f;
		ProfileHiImg.color = tabColor;
	}

	public void OnFConnectClick()
	{
		FacebookHandler_CaltaVo.Instance.Login(FacebookHandler_CaltaVo.SignIn.NONE, null);
	}

	public void OnPromoClick()
	{
		UIManager.instance.ShowPage(PageType.promoCodePopup, ShowType.Alone);
	}

	public void OnMoreGamesClick()
	{
		if (PluginManager.Instance)
		{
			PluginManager.Instance.MoreGames();
		}
	}

	public void OnFeedBackClick()
	{
		UIManager.instance.HideCurrentPage();
        UIManager.instance.ShowPage(PageType.FeedBackSuggestion, ShowType.Alone);
    }

	public void OnCloseClick()
	{
		UIManager.instance.HideCurrentPage();
        UIManager.instance.ShowPage(PageType.Menu, ShowType.Alone);
    }
	/// <summary>
	/// Decides by the listener volume, not the stored flag. Any nonzero volume, including a low
	/// slider value, counts as on, so the click mutes; only exactly 0 restores full volume 1.
	/// </summary>
	public void onSoundClick()
	{
		if (AudioListener.volume == 0f)
		{
			AudioListener.volume = 1f;
			soundBtn.transform.GetChild(0).GetComponent<Text>().text = "Sound Off";
			PlayerPrefs.SetInt("soundBtn", 1);
		}
		else
		{
			AudioListener.volume = 0f;
			soundBtn.transform.GetChild(0).GetComponent<Text>().text = "Sound On";
			PlayerPrefs.SetInt("soundBtn", 0);
		}
	}
}
