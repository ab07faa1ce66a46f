using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Multiplayer pause: balances and volume only, no mission goals.
/// </summary>
public class PauseMultiplayer : MonoBehaviour {

    [Header("Header Texts")]
	public Text GoldAvl;
	public Text DiamondsAvl;

    PlayerProps pp;

    public UnityEngine.UI.Slider mainSlider;

   
    // Use this for initialization
    void Awake () {
        GetPlayerProps();
    }

	void GetPlayerProps()
	{
		if (GameManagers.Instance)
		{
            pp = GameManagers.Instance.mainShark_Player.GetComponent<PlayerProps>();
        }
		
		// Retries every 0.05 s until the player's props are found, since the player may spawn
		// after this panel wakes.
		if (pp == null)
		{
			Invoke("GetPlayerProps", .05f);
		}
	}

    private void OnEnable()
    {
        iTween.ScaleFrom(transform.gameObject, iTween.Hash("x", 0.5f, "y", 0.5f,
            "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));

        GameManagers.setMapPos = true;

		GoldAvl.text = GameDataHandler.Instance.GetGold().ToString();
        DiamondsAvl.text = GameDataHandler.Instance.GetDiamond().ToString();

        GameDataHandler.Instance.coinsupdated += UpdateCoins;

        GameManagers.GamePaused = true;

        mainSlider.GetComponent<UnityEngine.UI.Slider>().value = 
			PlayerPrefs.GetFloat("gameVolume");
		
		// Adds the session score each time the panel opens.
		GameDataHandler.Instance.AddScore(PlayerProps.sessionscoreearned);
    }

    private void OnDisable()
    {
        GameDataHandler.Instance.coinsupdated -= UpdateCoins;

        PlayerPrefs.SetFloat("gameVolume", mainSlider.GetComponent<UnityEngine.UI.Slider>().value);
    }
    
    void UpdateCoins()
    {
        GoldAvl.text = GameDataHandler.Instance.GetGold().ToString();
        DiamondsAvl.text = GameDataHandler.Instance.GetDiamond().ToString();
    }

	public void showShopPopup()
    {
        GameManagers.Instance.ShowShop();
    }

    private void Update()
    {
        if(AudioListener.volume != mainSlider.GetComponent<UnityEngine.UI.Slider>().value)
        {
            AudioListener.volume = mainSlider.GetComponent<UnityEngine.UI.Slider>().value;
        }
    }
}
