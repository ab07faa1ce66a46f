// Stand-in for Unity Ads (UnityEngine.Advertisements): initialising works, every placement is
// ready once initialised, and an ad that is shown is reported finished (ShowResult.Finished) to
// the ShowOptions.resultCallback. Nothing is drawn; the showing is written to the log.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Debug.Log("Unity Ads initialised" + (testMode ? " (test mode)" : string.Empty));
        }

        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            if (!isInitialized)
            {
                Debug.Log("Unity Ads: not initialised, " + placementId + " not shown");
                if (showOptions != null && showOptions.resultCallback != null)
                    showOptions.resultCallback(ShowResult.Failed);
                return;
            }
            Debug.Log("Unity Ads: showing " + placementId);
            if (showOptions != null && showOptions.resultCallback != null)
                showOptions.resultCallback(ShowResult.Finished);
        }
    }
}
