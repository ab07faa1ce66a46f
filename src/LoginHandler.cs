using UnityEngine;

/// <summary>
/// The login page's sign-in: with Facebook, with Twitter or as a guest. Facebook and Twitter report
/// back through OnAuthenticationFinished; a successful login is remembered (PlayerPrefs
/// "LoginType") and opens the menu. Instance is set in Awake.
/// </summary>
public class LoginHandler : MonoBehaviour
{
    public static LoginHandler Instance;

    public enum LoginType
    {
        NONE,
        FACEBOOK,
        TWITTER,
        GUEST
    }

    const string LOGIN_TYPE = "LoginType";

    /// <summary>The login that was started and has not answered yet.</summary>
    LoginType pendingLogin = LoginType.NONE;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LoginWithFacebook()
    {
        pendingLogin = LoginType.FACEBOOK;
        FacebookHandler_CaltaVo.Instance.Login(FacebookHandler_CaltaVo.SignIn.Authenticattion);
    }

    public void LoginWithTwitter()
    {
        pendingLogin = LoginType.TWITTER;
        TwitterHandler.Instance.Login();
    }

    public void LoginAsGuest()
    {
        pendingLogin = LoginType.GUEST;
        OnAuthenticationFinished(true);
    }

    /// <summary>The answer of the login that was started: success saves its type and opens the menu.</summary>
    public void OnAuthenticationFinished(bool success)
    {
        LoginType type = pendingLogin;
        pendingLogin = LoginType.NONE;
        if (!success || type == LoginType.NONE)
        {
            if (PluginManager.Instance)
                PluginManager.Instance.GameRelatedToast("Login Failed");
            return;
        }
        PlayerPrefs.SetInt(LOGIN_TYPE, (int)type);
        PlayerPrefs.Save();
        if (LoginPageScript.mee)
            LoginPageScript.mee.OpenMenuPage();
    }

    public LoginType getAuthenticatedType()
    {
        return (LoginType)PlayerPrefs.GetInt(LOGIN_TYPE, (int)LoginType.NONE);
    }

    /// <summary>Signs out of the service the player logged in with and forgets the login.</summary>
    public void SignOut()
    {
        switch (getAuthenticatedType())
        {
            case LoginType.FACEBOOK:
                if (FacebookHandler_CaltaVo.Instance)
                    FacebookHandler_CaltaVo.Instance.LogOut();
                break;
            case LoginType.TWITTER:
                if (TwitterHandler.Instance)
                    TwitterHandler.Instance.SignOut();
                break;
        }
        PlayerPrefs.DeleteKey(LOGIN_TYPE);
        PlayerPrefs.Save();
    }
}
