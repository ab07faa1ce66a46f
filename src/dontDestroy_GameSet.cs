using UnityEngine;

public class dontDestroy_GameSet : MonoBehaviour 
{
	// Use this for initialization
	void Awake () 
	{
		// Keeps this object alive when later scenes load, so it is not destroyed with the scene.
		DontDestroyOnLoad(transform.gameObject); 
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
