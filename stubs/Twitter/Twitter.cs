// Stand-in for Twitter Kit for Unity (TwitterKit.Unity) (sign-in needs Twitter's app and servers,
// which can't run here): Init works; LogIn answers failure with an ApiError, unless a test sets
// TestLoginSucceeds, then success with a session.
using System;

namespace TwitterKit.Unity
{
    public static class Twitter
    {
        /// <summary>Test hook: when true, LogIn answers success with a session.</summary>
        public static bool TestLoginSucceeds;

        public static void Init()
        {
        }

        public static void LogIn(Action<TwitterSession> successCallback, Action<ApiError> failureCallback)
        {
            if (TestLoginSucceeds)
            {
                if (successCallback != null)
                {
                    successCallback(new TwitterSession());
                }
            }
            else if (failureCallback != null)
            {
                failureCallback(new ApiError("Login cancelled: Twitter can't be reached"));
            }
        }

        public static void LogOut()
        {
            // No session is kept, so there is nothing to end.
        }
    }

    public class TwitterSession
    {
    }

    public class ApiError
    {
        public string message;

        public ApiError(string message)
        {
            this.message = message;
        }
    }
}
