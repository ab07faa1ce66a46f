/*
 * On each enable, makes the Button non-interactive while Player.iAmInHelpGame is true, and
 * interactive otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class tempVisible : MonoBehaviour 
{
	// Use this for initialization
	void OnEnable () 
	{
		if(Player.iAmInHelpGame)
		{
		transform.GetComponent<Button>().interactable = false;
		}
		else
		{
		transform.GetComponent<Button>().interactable = true;
		}
	}

}
