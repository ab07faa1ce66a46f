using UnityEngine;

public class helpTextLoading : MonoBehaviour 
{
	public GameObject[] HelpArray;
	// Use this for initialization
	void Start () 
	{
		// This is a 1-based index from 1 to Length, because the int max is exclusive. An empty
		// array makes the lookup throw.
		int textNumber = Random.Range(1,HelpArray.Length + 1);

		for(int i=0;i<HelpArray.Length;i++)
		{
			HelpArray[i].SetActive(false);
		}

		HelpArray[textNumber-1].SetActive(true);
	}

	// Update is called once per frame
	void Update () 
	{
	}
}
