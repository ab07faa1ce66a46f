/*
 * Runs the multiplayer pause panel, which has no mission or tab handling: on enable it scales in,
 * marks the game paused, shows gold and diamonds, loads the saved volume and adds the session
 * score, following coin updates until disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMultiplayer : MonoBehaviour {

    [Header("Header Texts")]
	public Text GoldAvl;
	public Text DiamondsAvl;

    PlayerProps playerProps;

    public UnityEngine.UI.Slider mainSlider;

   
    // Use this for initialization
    void Awake () {
        GetPlayerProps();
    }

	/// <summary>
	/// Retries every 0.05 seconds through Invoke until playerProps is found, whether
	/// GameManagers.Instance is missing or the player has no PlayerProps yet.
	/// </summary>
	void GetPlayerProps()
	{
		if (GameManagers.Instance)
		{
            playerProps = GameManagers.Instance.mainShark_Player.GetComponent<PlayerProps>();
        }
		
		if (playerProps == null)
		{
			Invoke("GetPlayerProps", .05f);
		}
	}

    private void OnEnable()
    {
        iTween.ScaleFrom(gameObject, iTween.Hash("x", 0.5f, "y", 0.5f,
            "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));

        GameManagers.setMapPos = true;

		GoldAvl.text = GameDataHandler.Instance.GetGold().ToString();
        DiamondsAvl.text = GameDataHandler.Instance.GetDiamond().ToString();

        GameDataHandler.Instance.coinsupdated += UpdateCoins;

        GameManagers.GamePaused = true;

        mainSlider.value = 
			PlayerPrefs.GetFloat("gameVolume");
		
		GameDataHandler.Instance.AddScore(PlayerProps.sessionscoreearned);
    }

    private void OnDisable()
    {
        GameDataHandler.Instance.coinsupdated -= UpdateCoins;

        PlayerPrefs.SetFloat("gameVolume", mainSlider.value);
    }
    
    void UpdateCoins()
    {
        GoldAvl.text = GameDataHandler.Instance.GetGold().ToString();
        DiamondsAvl.text = GameDataHandler.Instance.GetDiamond().ToString();
    }

	/// <summary>
	/// Opens the shop without setting Shop.opentab, so it opens on whatever tab was last set.
	/// </summary>
	public void showShopPopup()
    {
        GameManagers.Instance.ShowShop();
    }

    private void Update()
    {
        if(AudioListener.volume != mainSlider.value)
        {
            AudioListener.volume = mainSlider.value;
        }
    }
}
