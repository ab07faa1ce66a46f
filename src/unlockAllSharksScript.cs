using UnityEngine;
using UnityEngine.UI;
public class unlockAllSharksScript : MonoBehaviour 
{
	public Text buyText;
    // Use this for initialization
    void Start ()
	{
        if (InappPurchaseHandler.Instance)
        {
            // The label reads PlayerPrefs under product 14's id and falls back to "BUY".
            buyText.text = PlayerPrefs.GetString(InappPurchaseHandler.Instance.InAppProducts[14], "BUY");
        }
    }

	public void cancleBtn ()
	{
        UIManager.instance.HideCurrentPage();
	}

	public void buyAllSharks ()
	{
	    // Index 14 must match InAppProducts[14] used for the label.
	    PluginManager.Instance.PurchaseProduct(14, PluginManager.InAppPriceType.Normal_Subscription);
    }
}
