using UnityEngine;

public class MPLevelComplete : MonoBehaviour {




	// Use this for initialization
	void Start () {
	
	}

	public void OnHomeClick()
	{
		// Exits the game first, then hides this screen.
		GameManagers.Instance.ExitGameClick ();
		gameObject.SetActive (false);
	}
}
