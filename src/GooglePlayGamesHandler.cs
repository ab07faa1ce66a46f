using System;
using UnityEngine;

/// <summary>
/// Google Play Games: sign-in, the best-score leaderboard and achievements, reached through Unity's
/// social API (Social) as the Google Play Games platform serves it. Sign-in is asked for on start
/// and when a score or achievement comes while signed out, unless a sign-in was turned down before
/// (PlayerPrefs "GooglePlayServicesUserCanceled" = 1); the buttons always ask. The best score is
/// kept and posted once signed in. Instance is set in Awake.
/// </summary>
public class GooglePlayGamesHandler : MonoBehaviour
{
    public static GooglePlayGamesHandler Instance;

    public delegate void SignInDelegate(bool isSignIn);

    /// <summary>Raised with the new state after each sign-in answer and after Logout.</summary>
    public static event SignInDelegate PlayGamesSignInEvent;

    public enum SignInType
    {
        LEADERBOARD,
        ACHEIVMENTS
    }

    public bool isSignIn;

    const string USER_CANCELED = "GooglePlayServicesUserCanceled";

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        if (PlayerPrefs.GetInt(USER_CANCELED, 0) != 1)
            Authenticate(null);
    }

    /// <summary>The Google Play button: signs in when needed.</summary>
    public void SignIn()
    {
        if (!isSignIn)
            Authenticate(null);
    }

    /// <summary>The leaderboard or achievements button: signs in when needed, then shows that page.</summary>
    public void SignIn(SignInType type)
    {
        if (isSignIn)
        {
            ShowPage(type);
            return;
        }
        Authenticate(delegate (bool success)
        {
            if (success)
                ShowPage(type);
        });
    }

    void ShowPage(SignInType type)
    {
        if (type == SignInType.LEADERBOARD)
            Social.ShowLeaderboardUI();
        else
            Social.ShowAchievementsUI();
    }

    void Authenticate(Action<bool> done)
    {
        Social.localUser.Authenticate(delegate (bool success)
        {
            isSignIn = success;
            // A sign-in turned down is not asked for again until the player asks.
            PlayerPrefs.SetInt(USER_CANCELED, isSignIn ? 0 : 1);
            if (PlayGamesSignInEvent != null)
                PlayGamesSignInEvent(isSignIn);
            if (isSignIn)
                ReportScore();
            if (done != null)
                done(isSignIn);
        });
    }

    /// <summary>
    /// Keeps the best score (GameConstants_CaltaVo.HIGHSCORE_PGS) and posts it to the leaderboard
    /// when signed in. The callback, if any, is told whether it was posted.
    /// </summary>
    public void PushScoreToLeaderBoard(int score, Action<bool> callback)
    {
        if (score > PlayerPrefs.GetInt(GameConstants_CaltaVo.HIGHSCORE_PGS, 0))
            PlayerPrefs.SetInt(GameConstants_CaltaVo.HIGHSCORE_PGS, score);
        if (!isSignIn && PlayerPrefs.GetInt(USER_CANCELED, 0) != 1)
            Authenticate(null);
        else if (isSignIn)
            ReportScore();
        if (callback != null)
            callback(isSignIn);
    }

    void ReportScore()
    {
        Social.ReportScore(PlayerPrefs.GetInt(GameConstants_CaltaVo.HIGHSCORE_PGS, 0), GPGSIds.leaderboard_best_score, null);
    }

    public void ReportProgress(string achievementId, float progress)
    {
        if (!isSignIn && PlayerPrefs.GetInt(USER_CANCELED, 0) != 1)
            Authenticate(null);
        if (isSignIn)
            Social.ReportProgress(achievementId, progress, null);
    }

    public void Logout()
    {
        isSignIn = false;
        Debug.Log("Google Play Games: signed out");
        if (PlayGamesSignInEvent != null)
            PlayGamesSignInEvent(false);
    }
}
