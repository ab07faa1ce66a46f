/*
 * Three seconds after Start, both splash objects are activated, each by its own Invoke with the
 * same delay.
 */
using UnityEngine;

public class videoTrilerHandler : MonoBehaviour 
{
	public GameObject splash1;
	public GameObject splash2;
	// Use this for initialization
	void Start () 
	{
		Invoke("showSplash1",3);
        Invoke("showSplash2", 3);
	}

    void showSplash1 ()
    {
        splash1.SetActive (true);
    }

	void showSplash2 ()
	{
		splash2.SetActive (true);
	}
}
