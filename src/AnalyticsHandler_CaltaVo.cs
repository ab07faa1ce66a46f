using UnityEngine;

/// <summary>
/// Reports the pages and buttons a player reaches to every analytics service at once: Unity
/// Analytics, Fabric Answers and Facebook app events. A service whose handler is missing is
/// skipped. Instance is set in Awake.
/// </summary>
public class AnalyticsHandler_CaltaVo : MonoBehaviour
{
    public static AnalyticsHandler_CaltaVo Instance;

    public enum Page
    {
        Menu_Page,
        Game_Page,
        Mission_Completed,
        MultiPlayer
    }

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void SetReachedPage(string page)
    {
        if (UnityAnalyticsHandler_CaltaVo.Instance)
            UnityAnalyticsHandler_CaltaVo.Instance.TrackEvent(page);
        if (CrashlyticsHandler_CaltaVo.Instance)
            CrashlyticsHandler_CaltaVo.Instance.TrackCustomEvent(page);
        if (FacebookHandler_CaltaVo.Instance)
            FacebookHandler_CaltaVo.Instance.LogEvent(page);
    }

    public void SetReachedPage(Page page)
    {
        if (UnityAnalyticsHandler_CaltaVo.Instance)
            UnityAnalyticsHandler_CaltaVo.Instance.TrackEvent(page);
        if (CrashlyticsHandler_CaltaVo.Instance)
            CrashlyticsHandler_CaltaVo.Instance.TrackCustomEvent(page);
        if (FacebookHandler_CaltaVo.Instance)
            FacebookHandler_CaltaVo.Instance.LogEvent(page);
    }

    /// <summary>The number goes with the event, e.g. the count of missions completed.</summary>
    public void SetReachedPage(Page page, int levelNo)
    {
        if (UnityAnalyticsHandler_CaltaVo.Instance)
            UnityAnalyticsHandler_CaltaVo.Instance.TrackEvent(page, levelNo);
        if (CrashlyticsHandler_CaltaVo.Instance)
            CrashlyticsHandler_CaltaVo.Instance.TrackCustomEvent(page, levelNo);
        if (FacebookHandler_CaltaVo.Instance)
            FacebookHandler_CaltaVo.Instance.LogEvent(page, levelNo);
    }
}
