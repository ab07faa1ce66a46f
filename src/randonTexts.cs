using UnityEngine;

public class randonTexts : MonoBehaviour 
{
	public GameObject[] awesomeTexts;
	// Use this for initialization
	void Start ()
	{
	
	}

	void OnEnable ()
	{
	// Shows exactly one random text on each enable. An empty array throws on the lookup.
	int randomText = Random.Range(0 ,awesomeTexts.Length);

		for(int i=0;i<awesomeTexts.Length;i++)
		{
		awesomeTexts[i].gameObject.SetActive(false);
		}

		awesomeTexts[randomText].gameObject.SetActive (true);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
