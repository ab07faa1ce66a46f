/*
 * Wraps the Facebook SDK for a Unity scene: it starts the SDK on Start, logs the player in with
 * publish permission, and then runs a share action chosen by the SignIn value passed to Login. The
 * signIn and ScreenShot fields carry the caller's request across the asynchronous login, so
 * AuthCallback can do the same follow-up work Login does when the player is already logged in. A
 * successful login also raises LoginEvent and loads the profile picture in two steps: a Graph API
 * call returns its URL, then a coroutine downloads it into PlayerProfilePic. The LogEvent
 * overloads forward analytics events only once the SDK reports itself initialized.
 */
using UnityEngine;
using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;

public class FacebookHandler_CaltaVo : MonoBehaviour {

    //Event for checking login status
    public delegate void LoginDelegate(bool isLoggedIn);
    /// <summary>
    /// Raised with true from AuthCallback after a successful login and with false from LogOut;
    /// callers check it for null because it has no subscribers by default.
    /// </summary>
    public static event LoginDelegate LoginEvent;

    /// <summary>
    /// Assigned in Awake; if more than one handler wakes up, the last one replaces the earlier
    /// reference.
    /// </summary>
    public static FacebookHandler_CaltaVo Instance;

    #region Fields

    //Delegate for facebook profile picture reference
    public delegate void PictureCallback(Texture2D texture);

    //store facebook profile picture
    [HideInInspector]
    public Texture2D PlayerProfilePic;

    //boolean for checking facebook sdk initialize
    [HideInInspector]
    public bool isInitialized;

    //boolean for checking facebook login
    public bool isSignIn;

    //store screenShot
    Texture2D ScreenShot;


    /// <summary>
    /// Written by Login and read later by AuthCallback, Share and ShareCallback, so it decides what
    /// happens after the asynchronous login returns.
    /// </summary>
    [HideInInspector]
    public SignIn signIn;

    #endregion

    #region Methods

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        Initialize();
    }

    //Initalize facebook sdk
    public void Initialize()
    {
        Debug.Log("Facebook Initialized:::" + FB.IsInitialized);
        // If the SDK is already up, the app is activated at once; otherwise FB.Init runs
        // asynchronously and isInitialized stays false until its callback runs.
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
            isInitialized = true;
        }
        else
        {
            FB.Init(delegate ()
            {
                FB.ActivateApp();
                isInitialized = true;
            });
        }
    }

    //Facebook login 
    public void Login(SignIn signIn, Texture2D screenShot = null)
    {
        if (PluginManager.Instance.isInternetAvailable)
        {
            FB.Mobile.ShareDialogMode = ShareDialogMode.WEB;
            this.signIn = signIn;
            // A null or destroyed texture tests false here, so the previously stored ScreenShot is
            // kept and a later SCREENSHOTSHARE sends that earlier image.
            if (screenShot)
            {
                ScreenShot = screenShot;
            }
            if (!FB.IsLoggedIn)
            {
                var perms = new List<string>() { "publish_actions" };
                // Returns at once; the outcome is handled in AuthCallback, which reads the signIn
                // value stored above.
                FB.LogInWithPublishPermissions(perms, AuthCallback);
            }
            else
            {

                // Already logged in, so this does what AuthCallback would after a login.
                if (signIn == SignIn.SHARE || signIn == SignIn.SHAREPOPUP || signIn == SignIn.UNLOCKSHARK || signIn == SignIn.Authenticattion)
                {
                    Share();
                }
                else if (signIn == SignIn.SCREENSHOTSHARE)
                {
                    ShareScreenShot(ScreenShot);
                }
            }
        }
        else
        {
            PluginManager.Instance.ShowToast("Internet Not Available");
        }
    }

    //function for sharing screenshot
    public void ShareScreenShot(Texture2D screenShot)
    {
        // Nothing is posted until server data has loaded, because the photo caption comes from
        // BaseData.
        if (ServerDataHandler.Instance && ServerDataHandler.Instance.BaseData != null)
        {
            // The multipart form sends the PNG bytes under "image" and the caption under "message"
            // to the me/photos endpoint.
            var wwwForm = new WWWForm();
            wwwForm.AddBinaryData("image", screenShot.EncodeToPNG(), "screenshot.png");
            wwwForm.AddField("message", ServerDataHandler.Instance.BaseData.Share.FacebookShare);
            FB.API("me/photos", HttpMethod.POST, ShareScreenShotCallback, wwwForm);
        }
    }

    //sharing screenshot callback
    void ShareScreenShotCallback(IResult result)
    {
        // Runs on success, error and cancellation alike, so the screenshot view is closed whatever
        // the result.
        if (PhoneCamera.instance)
        {
            PhoneCamera.instance.CloseScreenShot();
        }

        Debug.Log("FB result ::" + result.Cancelled + " :: " + result.Error + " :: " + result.RawResult);
    }

    //Logout from facebook
    public void LogOut()
    {
        FB.LogOut();
        isSignIn = false;
        if (LoginEvent != null)
        {
            LoginEvent(isSignIn);
        }

    }

    //Facebook login callback
    void AuthCallback(ILoginResult result)
    {
        // Checks FB.IsLoggedIn rather than the result object, so a cancelled or failed login both
        // fall to the else branch.
        if (FB.IsLoggedIn)
        {
            isSignIn = true;
            //Load facebook profile picture
            LoadProfilePicture();
            if (LoginEvent != null)
            {
                LoginEvent(isSignIn);
            }

            if (signIn == SignIn.SHARE || signIn == SignIn.SHAREPOPUP || signIn == SignIn.UNLOCKSHARK || signIn == SignIn.Authenticattion)
            {
                Share();
            }
            else if (signIn == SignIn.SCREENSHOTSHARE)
            {
                ShareScreenShot(ScreenShot);
            }
        }
        else
        {
            // Only an Authenticattion request reports failure; a failed login for any other SignIn
            // kind ends without notice.
            if (signIn == SignIn.Authenticattion)
            {
                LoginHandler.Instance.OnAuthenticationFinished(false);
            }
        }
    }

    //Load Facebook Profile Picture
    public void LoadProfilePicture()
    {
        //Get link for Profile Picture
        string query = "/me/picture?g&width=128&height=128&redirect=false";
        // With redirect=false the API returns JSON that holds the image URL instead of the image;
        // on error it logs and skips the download.
        FB.API(query, HttpMethod.GET, result =>
        {
            if (result.Error != null)
            {
                Debug.LogError(result.Error);
                return;
            }
            //Deserialize link url.
            var url = DeserializePictureUrl(result.RawResult);
            //Download Facebook Profile Picture
            StartCoroutine(DownloadPicture(url, MyPictureCallback));

        });
    }

    //Profile Picture Callback
    public void MyPictureCallback(Texture2D texture)
    {
        //store Facebook Profile picture
        PlayerProfilePic = texture;
    }

    //Deserialize Profile Picture link 
    public string DeserializePictureUrl(string result)
    {
        // Expects a shape like {"data":{"url":"..."}}; if data has no url key the method returns
        // an empty string.
        var dict = Facebook.MiniJSON.Json.Deserialize(result) as Dictionary<string, object>;
        var data = (Dictionary<string, object>)dict["data"];
        object value;
        if (data.TryGetValue("url", out value))
        {
            return (string)value;
        }
        return string.Empty;
    }

    //Download profile picture callback
    IEnumerator DownloadPicture(string url, PictureCallback callback)
    {
        // The coroutine waits for the download to finish; on error the callback is not called, so
        // PlayerProfilePic keeps its previous value.
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            callback(www.texture);
        }
    }

    //Log App Event
    public void LogEvent(AnalyticsHandler_CaltaVo.Page page)
    {
        // Events sent before the SDK has initialized are dropped without notice.
        if (FB.IsInitialized)
        {
            Dictionary<string, object> eventParams = new Dictionary<string, object>();
            FB.LogAppEvent(page.ToString(), 1, eventParams);
        }
    }

    //log app event
    public void LogEvent(string page)
    {
        if (FB.IsInitialized)
        {
            Dictionary<string, object> eventParams = new Dictionary<string, object>();
            FB.LogAppEvent(page, 1, eventParams);
        }
    }


    //log app event
    public void LogEvent(AnalyticsHandler_CaltaVo.Page page, int levelNo)
    {
        if (FB.IsInitialized)
        {
            Dictionary<string, object> eventParams = new Dictionary<string, object>();
            // The level number is stored under a key equal to the event name, e.g. event "Game"
            // with level 3 logs {"Game": 3}.
            eventParams.Add(page.ToString(), levelNo);
            FB.LogAppEvent(page.ToString(), 1, eventParams);
        }
    }

    //log app event
    public void LogEvent(string page, int levelNo)
    {
        if (FB.IsInitialized)
        {
            Dictionary<string, object> eventParams = new Dictionary<string, object>();
            eventParams.Add(page, levelNo);
            FB.LogAppEvent(page, 1, eventParams);
        }
    }

    //share game from facebook
    void Share()
    {
        // SHARE and SHAREPOPUP open a link share of the server-provided URL, and Authenticattion
        // reports success; UNLOCKSHARK passes the callers' checks but no branch here handles it.
        if (signIn == SignIn.SHARE || signIn == SignIn.SHAREPOPUP)
        {
            FB.ShareLink(new Uri(ServerDataHandler.Instance.BaseData.Share.FacebookShare), "", "", null, ShareCallback);
        }
        else if (signIn == SignIn.Authenticattion)
        {
            LoginHandler.Instance.OnAuthenticationFinished(true);
        }
    }

    //facebook share callback
    void ShareCallback(IShareResult result)
    {
        // Only a share that neither errored nor was cancelled is reported, along with the current
        // signIn value.
        if (result.Error == null && !result.Cancelled)
        {
            BridgeManager_Caltavo.Instance.OnFacebookShare(signIn);
        }
    }
    #endregion
    //types of sign in
    public enum SignIn
    {
        /// <summary>
        /// NONE matches no branch in Login or AuthCallback, so a login with it only raises
        /// LoginEvent and loads the picture.
        /// </summary>
        NONE,
        SHARE,
        SHAREPOPUP,
        Authenticattion,
        SCREENSHOTSHARE,
        UNLOCKSHARK
    }


}
