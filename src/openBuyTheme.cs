/*
 * On every enable, the object grows from half X and Y scale over 0.5 seconds.
 */
using UnityEngine;

public class openBuyTheme : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	void OnEnable ()
	{
		iTween.ScaleFrom (gameObject, iTween.Hash(	"x" , 0.5f, "y" , 0.5f,
		                                                   	"easetype" , iTween.EaseType.easeOutBack, "time" , 0.5f));
	}
}
