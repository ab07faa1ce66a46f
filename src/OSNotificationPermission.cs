/// <summary>
/// State of the notification permission.
/// </summary>
public enum OSNotificationPermission
{
    /// <summary>
    /// NotDetermined is 0, so an unset field reads as this state.
    /// </summary>
    NotDetermined = 0,
    Denied = 1,
    Authorized = 2
}
