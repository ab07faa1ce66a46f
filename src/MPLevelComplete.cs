using UnityEngine;

public class MPLevelComplete : MonoBehaviour {




	// Use this for initialization
	void Start () {
	
	}

	public void OnHomeClick()
	{
		// Leaves the room first (which goes back to "Menu"), then hides this screen.
		GameManagers.Instance.ExitRoomClick ();
		gameObject.SetActive (false);
	}
}
