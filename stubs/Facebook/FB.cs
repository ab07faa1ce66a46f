// Stand-in for the Facebook Unity SDK (Facebook.Unity) (sign-in and sharing need Facebook's app and
// servers, which can't run here): init works and calls back at once; login and share answer
// cancelled, and the Graph API answers a network error, unless a test sets TestLoginSucceeds or
// TestShareSucceeds; app events are written to the log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET,
        POST
    }

    public enum ShareDialogMode
    {
        DEFAULT,
        WEB
    }

    public static class FB
    {
        /// <summary>Test hook: when true, a login answers logged in instead of cancelled.</summary>
        public static bool TestLoginSucceeds;

        /// <summary>Test hook: when true, a share answers posted instead of cancelled.</summary>
        public static bool TestShareSucceeds;

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn { get; private set; }

        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void ActivateApp()
        {
            Debug.Log("FB.ActivateApp");
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            // The player would see Facebook's login dialog; here it is closed without logging in.
            if (TestLoginSucceeds)
            {
                IsLoggedIn = true;
            }
            Debug.Log("FB login: " + (IsLoggedIn ? "logged in" : "cancelled"));
            if (callback != null)
            {
                callback(IsLoggedIn
                    ? new StandInResult(false, null, "{\"granted_permissions\":\"" + string.Join(",", permissions ?? Enumerable.Empty<string>()) + "\"}")
                    : new StandInResult(true, null, "{\"cancelled\":true}"));
            }
        }

        public static void LogOut()
        {
            IsLoggedIn = false;
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            if (callback != null)
            {
                callback(TestShareSucceeds
                    ? new StandInResult(false, null, "{\"posted\":\"" + contentURL + "\"}")
                    : new StandInResult(true, null, "{\"cancelled\":true}"));
            }
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData = null)
        {
            // The Graph API server can't be reached from here.
            if (callback != null)
            {
                callback(new StandInResult(false, "no network", string.Empty));
            }
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            string args = parameters == null ? string.Empty : string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
            Debug.Log("FB.LogAppEvent " + logEvent + " " + valueToSum + " {" + args + "}");
        }

        public static class Mobile
        {
            public static ShareDialogMode ShareDialogMode { get; set; }
        }
    }

    public interface IResult
    {
        string Error { get; }

        bool Cancelled { get; }

        string RawResult { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IShareResult : IResult
    {
    }

    public interface IGraphResult : IResult
    {
    }

    // One result shape serves every call.
    internal class StandInResult : ILoginResult, IShareResult, IGraphResult
    {
        public StandInResult(bool cancelled, string error, string rawResult)
        {
            Cancelled = cancelled;
            Error = error;
            RawResult = rawResult;
        }

        public string Error { get; private set; }

        public bool Cancelled { get; private set; }

        public string RawResult { get; private set; }
    }
}
