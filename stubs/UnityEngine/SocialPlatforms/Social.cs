// Stand-in for Unity's social API (UnityEngine.Social) with Google Play Games as its platform
// (sign-in needs Google's service, which can't run here): sign-in is refused unless a test sets
// TestSignInSucceeds; a score or progress report is posted (written to the log) only while signed
// in; a leaderboard or achievements page shown writes its line to the log.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>Test hook: when true, a sign-in answers signed in instead of refused.</summary>
		public static bool TestSignInSucceeds;

		static readonly LocalUser user = new LocalUser();
		public static ILocalUser localUser { get { return user; } }

		sealed class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = TestSignInSucceeds;
				Debug.Log("Google Play Games sign-in: " + (authenticated ? "signed in" : "not signed in"));
				if (callback != null) callback(authenticated);
			}
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Post("score " + score + " posted to " + board, callback);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Post("achievement " + achievementID + " at " + progress + "%", callback);
		}

		static void Post(string what, Action<bool> callback)
		{
			if (user.authenticated) Debug.Log("Google Play Games: " + what);
			if (callback != null) callback(user.authenticated);
		}

		public static void ShowLeaderboardUI() { Debug.Log("Google Play Games: showing leaderboard"); }
		public static void ShowAchievementsUI() { Debug.Log("Google Play Games: showing achievements"); }
	}
}
