/*
 * On enable, shows the effect and hides the door when the PlayerPrefs string showGoldenGate is
 * exactly "true", and does the reverse otherwise.
 */
using UnityEngine;

public class goldenDoorScript : MonoBehaviour 
{
	public GameObject door;
	public GameObject effect;
	// Use this for initialization
	void Start () 
	{
	
	}

	void OnEnable ()
	{
		if(PlayerPrefs.GetString("showGoldenGate") == "true")
		{
			effect.gameObject.SetActive(true);
			door.gameObject.SetActive(false);
		}
		else
		{
			effect.gameObject.SetActive(false);
			door.gameObject.SetActive(true);
		}
	}

	public void closeDoor ()
	{
		effect.gameObject.SetActive(false);
		door.gameObject.SetActive(true);
		// The door turns from local y = 90 back to its current rotation over 1.5 seconds, after a
		// 1 second wait.
		iTween.RotateFrom(door, iTween.Hash(   "y" , 90,
		                                                         	"islocal" , true, "easetype" , iTween.EaseType.linear,"time" , 1.5f,	"delay" , 1f));
	}
}
