/*
 * A single persistent toast that slides in when enabled and hides itself about two and a half
 * seconds later.
 */
using UnityEngine;

public class ToastPopupScript : MonoBehaviour {

	public static ToastPopupScript Instance;
	void Awake()
	{
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad (transform.parent.gameObject);
		} else {
			Destroy (transform.parent.gameObject);
		}
	}

	void OnEnable()
	{
		if (PluginManager.Instance.toastPopUp != null) {
			iTween.MoveTo (gameObject, iTween.Hash ("y", 90f, "easetype", iTween.EaseType.easeOutBack, "time", 0.5f));
			// Waits 2 s, then slides out over 0.5 s, ending at 2.5 s, which is when hidetoast
			// runs.
			iTween.MoveTo (gameObject, iTween.Hash ("y", -150, "easetype", iTween.EaseType.easeInBack, "time", 0.5f,"delay",2));
			Invoke ("hidetoast",2.5f);

		}
	}

	void hidetoast()
	{
		gameObject.SetActive (false);
	}

	void Update()
	{
	
	}


}
