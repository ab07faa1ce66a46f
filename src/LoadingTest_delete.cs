using UnityEngine;

public class LoadingTest_delete : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Survives the scene load and opens testScene three seconds after starting.
		DontDestroyOnLoad(gameObject);
		Invoke("openOtherPage",3);
	}

	void openOtherPage(){
		Application.LoadLevel("testScene");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
