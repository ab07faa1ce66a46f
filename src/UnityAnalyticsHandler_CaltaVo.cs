/*
 * Forwards page, level and purchase events to Unity Analytics. The level overloads attach a
 * one-entry dictionary keyed by the event name, so event "X" carries {X: levelNo}.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

using UnityEngine.Analytics;

public class UnityAnalyticsHandler_CaltaVo : MonoBehaviour {

	public static UnityAnalyticsHandler_CaltaVo Instance;

	// Use this for initialization
	void Start ()
	{
		// Instance is set in Start rather than Awake, so it stays null until this component's
		// Start runs, and calls from other scripts' Awake find it null.
		Instance = this;
	}

	#region Reporting
	public void TrackEvent(AnalyticsHandler_CaltaVo.Page page)
	{
		Analytics.CustomEvent(page.ToString());
	}

	public void TrackEvent(string page)
	{
		Analytics.CustomEvent(page);
	}

	public void TrackEvent(AnalyticsHandler_CaltaVo.Page page, int levelNo)
	{
		Dictionary<string,object> parameters = new Dictionary<string, object>();
		parameters.Add (page.ToString(), levelNo);
		Analytics.CustomEvent (page.ToString(), parameters);
	}

	public void TrackEvent(string page, int levelNo)
	{
		Dictionary<string,object> parameters = new Dictionary<string, object>();
		parameters.Add (page.ToString(), levelNo);
		Analytics.CustomEvent (page, parameters);
	}
	#endregion

	public void TrackPurchase (Product product)
	{
		// Reports the product id together with its store-localized price and ISO currency code.
		Analytics.Transaction (product.definition.id, product.metadata.localizedPrice, product.metadata.isoCurrencyCode);
	}




}
