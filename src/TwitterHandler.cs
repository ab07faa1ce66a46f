/*
 * Wraps Twitter login and logout. Login success or failure is passed to
 * LoginHandler.Instance.OnAuthenticationFinished. Instance is set in Awake.
 */
using UnityEngine;
using TwitterKit.Unity;

public class TwitterHandler : MonoBehaviour {
	public static TwitterHandler Instance;

	void Awake()
	{
		Instance = this;
	}
	public void Login()
	{
		Twitter.Init();
		Twitter.LogIn(LoginCompleteWithCompose, error => {
			Debug.Log(error.message);
			LoginHandler.Instance.OnAuthenticationFinished(false);
		});
	}

	public void SignOut()
	{
		Twitter.LogOut();
	}

	public void LoginCompleteWithCompose(TwitterSession session)
	{
		LoginHandler.Instance.OnAuthenticationFinished(true);
	}
}
