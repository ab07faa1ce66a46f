using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class twoLakhCoins : MonoBehaviour 
{
	public Text buyText;
	// Use this for initialization
	void Start ()
    {
        if (InappPurchaseHandler.Instance)
        {
            // The label reads PlayerPrefs under product 13's id and falls back to "BUY".
            buyText.text = PlayerPrefs.GetString(InappPurchaseHandler.Instance.InAppProducts[13], "BUY");
        }
    }

	public void cancleBtn ()
	{
        // In these three scenes the popup is a UIManager page. Elsewhere it sits on the game
        // manager's popup stack and is popped.
        if (SceneManager.GetActiveScene().name == "Menu" || SceneManager.GetActiveScene().name == "SharkUpgrade" 
            ||SceneManager.GetActiveScene().name == "LevelSelection")
        {
            UIManager.instance.HideCurrentPage();
        }
        else
        {
            GameManagers.Instance.TwoLakhPopup.gameObject.SetActive(false);
            GameManagers.Instance.lastOpenedPopup.RemoveAt(GameManagers.Instance.lastOpenedPopup.Count - 1);
        }
    }

	public void buyTwoLakhCoins ()
	{
        // Index 13 must match InAppProducts[13] used for the label.
        PluginManager.Instance.PurchaseProduct(13, PluginManager.InAppPriceType.Normal_Subscription);
    }
}
