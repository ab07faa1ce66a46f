/*
 * Sends analytics events through Fabric Answers: custom events named after a page, some carrying a
 * level number, and purchase events built from Unity IAP product data. Other code reaches the
 * component through the static Instance set in Awake.
 */
using UnityEngine;
using Fabric.Answers;
using System.Collections.Generic;
using UnityEngine.Purchasing;

public class CrashlyticsHandler_CaltaVo : MonoBehaviour
{
    public static CrashlyticsHandler_CaltaVo Instance;

    public void Awake()
    {
        Instance = this;
    }

	/// <summary>
	/// Page-only events carry one fixed attribute pair, so only the event name varies.
	/// </summary>
	public void TrackCustomEvent(AnalyticsHandler_CaltaVo.Page page)
	{
		Dictionary<string, object> attributes = new Dictionary<string, object>();
		attributes.Add("samba","samba");
		Answers.LogCustom(page.ToString(), attributes);
	}

    public void TrackCustomEvent(string page)
    {
        Dictionary<string, object> attributes = new Dictionary<string, object>();
        attributes.Add("samba", "samba");
        Answers.LogCustom(page, attributes);
    }


	/// <summary>
	/// The page name serves as both the event name and the attribute key, with the level number as
	/// a string value.
	/// </summary>
	public void TrackCustomEvent(AnalyticsHandler_CaltaVo.Page page, int levelNo)
	{
		Dictionary<string, object> attributes = new Dictionary<string, object>();
		attributes.Add(page.ToString(), levelNo.ToString());
		Answers.LogCustom(page.ToString(), attributes);
	}

    public void TrackCustomEvent(string page, int levelNo)
    {
        Dictionary<string, object> attributes = new Dictionary<string, object>();
        attributes.Add(page, levelNo.ToString());
        Answers.LogCustom(page, attributes);
    }

    /// <summary>
    /// Logged as a successful purchase with the product's localized price, currency code, title,
    /// type and ID.
    /// </summary>
    public void TrackPurchase(Product product)
    {
        Answers.LogPurchase(product.metadata.localizedPrice, product.metadata.isoCurrencyCode, true, product.metadata.localizedTitle, product.definition.type.ToString(), product.definition.id);
    }
}
