using System;
using UnityEngine;

/// <summary>
/// Google Play Games: sign-in, the best-score leaderboard and achievements. The sign-in service
/// can't be had here, so signing in answers "not signed in" unless a test sets ServiceSignsIn.
/// Sign-in is asked for on start and when a score or achievement comes while signed out, unless
/// a sign-in was turned down before (PlayerPrefs "GooglePlayServicesUserCanceled" = 1); the
/// buttons always ask. The best score is kept and posted once signed in. Instance is set in Awake.
/// </summary>
public class GooglePlayGamesHandler : MonoBehaviour
{
    public static GooglePlayGamesHandler Instance;

    public delegate void SignInDelegate(bool isSignIn);

    /// <summary>Raised with the new state after each sign-in answer and after Logout.</summary>
    public static event SignInDelegate PlayGamesSignInEvent;

    /// <summary>
    /// Test hook, not part of the game: the answer the sign-in service gives. The service can't
    /// be had, so it answers "not signed in" unless a test sets this.
    /// </summary>
    public static bool ServiceSignsIn;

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
            Debug.Log("Google Play Games: showing leaderboard " + GPGSIds.leaderboard_best_score);
        else
            Debug.Log("Google Play Games: showing achievements");
    }

    void Authenticate(Action<bool> done)
    {
        isSignIn = ServiceSignsIn;
        Debug.Log("Google Play Games sign-in: " + (isSignIn ? "signed in" : "not signed in"));
        // A sign-in turned down is not asked for again until the player asks.
        PlayerPrefs.SetInt(USER_CANCELED, isSignIn ? 0 : 1);
        if (PlayGamesSignInEvent != null)
            PlayGamesSignInEvent(isSignIn);
        if (isSignIn)
            ReportScore();
        if (done != null)
            done(isSignIn);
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
        Debug.Log("Google Play Games: score " + PlayerPrefs.GetInt(GameConstants_CaltaVo.HIGHSCORE_PGS, 0) + " posted to " + GPGSIds.leaderboard_best_score);
    }

    public void ReportProgress(string achievementId, float progress)
    {
        if (!isSignIn && PlayerPrefs.GetInt(USER_CANCELED, 0) != 1)
            Authenticate(null);
        if (isSignIn)
            Debug.Log("Google Play Games: achievement " + achievementId + " at " + progress + "%");
    }

    public void Logout()
    {
        isSignIn = false;
        Debug.Log("Google Play Games: signed out");
        if (PlayGamesSignInEvent != null)
            PlayGamesSignInEvent(false);
    }
}
