/*
 * At Start, hides every entry in chestArray, then shows one at random. The chosen index goes into
 * the static chest or diamond slot, as the flags select.
 */
using UnityEngine;

public class randomChest : MonoBehaviour 
{
	public GameObject[] chestArray;
	public bool chest;
	public bool diamond;

	public static int randomDiamondNum = 100;
	public static int randomChestNum = 100;
	// Use this for initialization
	void Start () 
	{
		for(int i=0;i<chestArray.Length;i++)
		{
			chestArray[i].gameObject.SetActive(false);
		}

		int haveChest = Random.Range(2,3);

		if(haveChest == 2)
		{
			int randomNumber = Random.Range(0,chestArray.Length);
			chestArray[randomNumber].gameObject.SetActive(true);
			if(chest)
			randomChestNum = randomNumber;

			if(diamond)
			randomDiamondNum = randomNumber;
		}
		else
		{
			// 100 is the value both slots hold when no chest was chosen.
			randomDiamondNum = 100;
			randomChestNum = 100;
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
