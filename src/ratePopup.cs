/*
 * Rate popup. On enable, copies the server message into its label once server data has loaded.
 * Closing or rating hides the last entry in GameManagers' lastOpenedPopup list and removes it.
 * Rating also opens the app's market page and saves RatedAlready as Done. Three seconds later it
 * adds the server-configured gold, with a toast, when that amount is above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ratePopup : MonoBehaviour
{
    public Text rateMsgTxt;

	// Use this for initialization
	void Start ()
    {
	    
	}

    void OnEnable()
    {
        if(ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData!=null)
        {
            rateMsgTxt.text = ServerDataHandler.Instance.BaseData.RatePopUp.message;
        } 
    }
    public void rateClosed()
    {
        // Needs at least one open popup in the list; with zero entries the index is -1 and the
        // access throws.
        GameManagers.Instance.lastOpenedPopup[GameManagers.Instance.lastOpenedPopup.Count - 1].gameObject.SetActive(false);
        GameManagers.Instance.lastOpenedPopup.RemoveAt(GameManagers.Instance.lastOpenedPopup.Count - 1);
    }

    public void rateBtnClicked()
    {
        GameManagers.Instance.lastOpenedPopup[GameManagers.Instance.lastOpenedPopup.Count - 1].gameObject.SetActive(false);
        GameManagers.Instance.lastOpenedPopup.RemoveAt(GameManagers.Instance.lastOpenedPopup.Count - 1);
        Application.OpenURL("market://details?id=" + Application.identifier);
        PlayerPrefs.SetString("RatedAlready", "Done");
        Invoke("addCoins", 3f);
    }

    void addCoins()
    {
        if(ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData !=null && ServerDataHandler.Instance.BaseData.RatePopUp.Coins>0)
        {
            GameDataHandler.Instance.AddGold(ServerDataHandler.Instance.BaseData.RatePopUp.Coins);
            if(PluginManager.Instance)
            PluginManager.Instance.GameRelatedToast(ServerDataHandler.Instance.BaseData.RatePopUp.Coins + " Gold added successfully");
        }
    }
}
