/*
 * On each enable, resets the box to local (0,0,10) at zero scale and grows it to unit scale in 0.4
 * seconds. After 2 seconds it moves to local (13,4) over 0.5 seconds, and from 2.25 seconds it
 * shrinks to zero over 0.2 seconds.
 */
using UnityEngine;

public class treasureBoxAnim : MonoBehaviour 
{
	void OnEnable ()
	{
		transform.localPosition = new Vector3(0,0,10);
		transform.localScale = Vector3.zero;

		iTween.ScaleTo (transform.gameObject, iTween.Hash(	"x", 1 ,"y" , 1 ,"z" ,1,
		                                                  	"islocal" , true, "easetype" , iTween.EaseType.linear,
		                                                  	"time" , 0.4f ,"delay" , 0));

		iTween.MoveTo (transform.gameObject, iTween.Hash(	"x", 13 ,"y" , 4 ,
		                                                "islocal" , true, "easetype" , iTween.EaseType.linear,
		                                                "time" , 0.5f ,"delay" , 2, "OnComplete" , "tweenCompleted" ,"onCompleteTarget" , gameObject));

		iTween.ScaleTo (transform.gameObject, iTween.Hash(	"x", 0 ,"y" , 0 ,"z" ,0,
		                                                  	"islocal" , true, "easetype" , iTween.EaseType.linear,
		                                                  	"time" , 0.2f ,"delay" , 2.25f));
	}
	// Use this for initialization
	void Start ()
	{
	}

	/// <summary>
	/// iTween calls this when the move ends, about 2.5 seconds after enabling; it disables the
	/// object and restores the starting pose for the next enable.
	/// </summary>
	void tweenCompleted ()
	{
		gameObject.SetActive(false);
		transform.localScale = Vector3.zero;
		transform.localPosition = new Vector3(0,0,10);
	}
}
