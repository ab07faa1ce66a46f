using UnityEngine;

public class randomVideo : MonoBehaviour 
{
	public GameObject[] VideoArray;

	/// <summary>
	/// Every entry in VideoArray starts hidden, whether online or not.
	/// </summary>
	void Awake () 
	{
		for(int i=0;i<VideoArray.Length;i++)
		{
			VideoArray[i].gameObject.SetActive(false);
		}

		if (Application.internetReachability == NetworkReachability.NotReachable) 
		{
			return;
		}

		int haveVideo = Random.Range(2,3);

		if(haveVideo == 2)
		{
			// Shows exactly one random entry, as randomChest does with its chests.
			int randomNumber = Random.Range(0,VideoArray.Length);
			VideoArray[randomNumber].gameObject.SetActive(true);
		}
	}
}
