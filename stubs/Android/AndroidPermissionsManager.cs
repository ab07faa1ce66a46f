// Stand-in for the Android runtime permissions plugin (AndroidPermissionsManager,
// AndroidPermissionCallback) (the device's permission dialog can't run here): a request is granted
// at once, as a player tapping Allow, unless a test sets TestDeny; granted permissions are kept
// for IsPermissionGranted.
using System;
using System.Collections.Generic;

public static class AndroidPermissionsManager
{
    /// <summary>Test hook: when true, a request is denied, as a player tapping Deny.</summary>
    public static bool TestDeny;

    private static readonly HashSet<string> granted = new HashSet<string>();

    public static bool IsPermissionGranted(string permissionName)
    {
        return granted.Contains(permissionName);
    }

    public static void RequestPermission(string[] permissionNames, AndroidPermissionCallback callback)
    {
        foreach (string permission in permissionNames)
        {
            if (TestDeny)
            {
                callback.OnPermissionDenied(permission);
            }
            else
            {
                granted.Add(permission);
                callback.OnPermissionGranted(permission);
            }
        }
    }
}

public class AndroidPermissionCallback
{
    private readonly Action<string> onGranted;
    private readonly Action<string> onDenied;

    public AndroidPermissionCallback(Action<string> onGrantedCallback, Action<string> onDeniedCallback)
    {
        onGranted = onGrantedCallback;
        onDenied = onDeniedCallback;
    }

    public void OnPermissionGranted(string permissionName)
    {
        if (onGranted != null)
        {
            onGranted(permissionName);
        }
    }

    public void OnPermissionDenied(string permissionName)
    {
        if (onDenied != null)
        {
            onDenied(permissionName);
        }
    }
}
