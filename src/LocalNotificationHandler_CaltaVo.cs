using System;
using UnityEngine;

/// <summary>
/// Schedules the game's local notifications. There is no device to post them on here, so a
/// scheduled notification is written to the log. Instance is set in Awake.
/// </summary>
public class LocalNotificationHandler_CaltaVo : MonoBehaviour
{
    public static LocalNotificationHandler_CaltaVo Instance;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>Schedules the message to show this many days from now.</summary>
    public void ScheduleNotification(int days, string message)
    {
        DateTime time = (PluginManager.Instance ? PluginManager.Instance.CurrentDateTime : DateTime.Now).AddDays(days);
        Debug.Log("Notification scheduled for " + time.ToString("yyyy-MM-dd HH:mm") + ": " + message);
    }
}
