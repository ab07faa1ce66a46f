/*
 * Fills and opens a subscription details page for one of three plans, then buys that plan when the
 * user confirms. ShowPopUp stores the plan number that OnSubscriptionClick reads, so ShowPopUp
 * must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SubscriptionDetails : MonoBehaviour {
	public List<GameObject> Benifts;
	public List<Vector3> TextPosition;
	public Text TimePeriodText;
	int value;

	public List<int> BenfitTextArrangement;
	public List<int> BenfitTextDisables;
	public List<string> BenifitTexts;
	public Text Price;
	public void ShowPopUp(int value)
	{
		this.value = value;
		// Entry i of BenfitTextArrangement picks a benefit row, which is placed at TextPosition[i]
		// and labelled with BenifitTexts[i].
		for (int i = 0; i < BenfitTextArrangement.Count; i++) {
			Benifts[BenfitTextArrangement[i]].SetActive(true);
			Benifts[BenfitTextArrangement[i]].gameObject.transform.localPosition = TextPosition[i];
			Benifts[BenfitTextArrangement[i]].transform.GetChild(2).GetComponent<Text>().text = BenifitTexts[i];
		}
		// Hiding runs after showing, so a row listed in both lists ends hidden.
		for (int i = 0; i < BenfitTextDisables.Count; i++) {
			Benifts[BenfitTextDisables[i]].SetActive(false);
		}
		// Plans 1, 2 and 3 map to product ids 23, 24 and 25; any other value leaves the label and
		// price unchanged.
		switch (value) {
		case 1:
			TimePeriodText.text = LanguageHandler.GetCurrentLanguageText("weekly pack");
			PluginManager.Instance.SetProductText (23, Price, PluginManager.InAppPriceType.Subscription);
			break;
		case 2:
			TimePeriodText.text = LanguageHandler.GetCurrentLanguageText("monthly pack");
			PluginManager.Instance.SetProductText (24, Price, PluginManager.InAppPriceType.Subscription);

			break;
		case 3:
			TimePeriodText.text = LanguageHandler.GetCurrentLanguageText("yearly pack");
			PluginManager.Instance.SetProductText (25, Price, PluginManager.InAppPriceType.Subscription);

			break;
		}
		UIManager.instance.ShowPage (PageType.subscriptionDetails, ShowType.Alone);
	}
	public void OnSubscriptionClick()
	{
		Debug.Log (value);
		// An unset or other value purchases nothing.
		switch (value) {
		case 1:
			PluginManager.Instance.PurchaseProduct (23, PluginManager.InAppPriceType.Subscription);
			break;
		case 2:
			PluginManager.Instance.PurchaseProduct (24, PluginManager.InAppPriceType.Subscription);
			break;
		case 3:
			PluginManager.Instance.PurchaseProduct (25, PluginManager.InAppPriceType.Subscription);
			break;
		}
	}



}
