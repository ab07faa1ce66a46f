// Stand-in for Fabric Answers (Fabric.Answers) (its analytics service can't be reached here):
// every event is written to the log with Debug.Log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Fabric.Answers
{
    public static class Answers
    {
        public static void LogCustom(string eventName, Dictionary<string, object> customAttributes = null)
        {
            Debug.Log("Answers.LogCustom " + eventName + " " + Format(customAttributes));
        }

        public static void LogPurchase(decimal? price = null, string currency = null, bool? success = null, string itemName = null, string itemType = null, string itemId = null, Dictionary<string, object> customAttributes = null)
        {
            Debug.Log("Answers.LogPurchase " + itemId + " " + price + " " + currency + " success=" + success + " " + itemName + " " + itemType + " " + Format(customAttributes));
        }

        static string Format(Dictionary<string, object> attributes)
        {
            return "{" + (attributes == null ? string.Empty : string.Join(", ", attributes.Select(a => a.Key + "=" + a.Value))) + "}";
        }
    }
}
