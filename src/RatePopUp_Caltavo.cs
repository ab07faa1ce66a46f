using UnityEngine;

/// <summary>
/// The star rating popup. Each star (OnClickRate) sets selectedStars: 1 to 3 stars show the
/// thank-you view, 4 and 5 the view that asks to rate the game in the store. Either way the game
/// counts as rated (GameData.isRated and PlayerPrefs GameConstants_CaltaVo.RATED), so the popup
/// is not offered again. Instance is set in Awake.
/// </summary>
public class RatePopUp_Caltavo : MonoBehaviour
{
    public static RatePopUp_Caltavo Instance;

    public int selectedStars;

    /// <summary>The stars from 1 to 5; each one's first child is its lit image.</summary>
    public Transform[] Stars;

    public GameObject ThankYouView;
    public GameObject RateView;

    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        selectedStars = 0;
        foreach (Transform star in Stars)
            star.GetChild(0).gameObject.SetActive(false);
        if (ThankYouView)
            ThankYouView.SetActive(false);
        if (RateView)
            RateView.SetActive(false);
    }

    public void EnableThankYou()
    {
        if (RateView)
            RateView.SetActive(false);
        if (ThankYouView)
            ThankYouView.SetActive(true);
        SetRated();
    }

    public void EnableRate()
    {
        if (ThankYouView)
            ThankYouView.SetActive(false);
        if (RateView)
            RateView.SetActive(true);
    }

    /// <summary>The rate view's button: opens the game's store page.</summary>
    public void OnRateClick()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
        SetRated();
        gameObject.SetActive(false);
    }

    public void OnCloseClick()
    {
        gameObject.SetActive(false);
    }

    void SetRated()
    {
        if (GameDataHandler.Instance && GameDataHandler.Instance.GameData != null)
        {
            GameDataHandler.Instance.GameData.isRated = true;
            GameDataHandler.Instance.SaveGameData();
        }
        PlayerPrefs.SetString(GameConstants_CaltaVo.RATED, "Done");
    }
}
