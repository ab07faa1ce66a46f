using UnityEngine;

public class scaleShark : MonoBehaviour 
{
	// Use this for initialization
	void OnEnable () 
	{
		// Scale goes to 20 after 2 seconds, then alternates between 60 and 20 every 4 seconds.
		// Each change takes 0.3 seconds. A chain left from an earlier enable is stopped first.
		CancelInvoke();
		Invoke("scaleSmall",2);
	}

	void scaleSmall ()
	{
		iTween.ScaleTo (gameObject, iTween.Hash("x" , 20f ,"y" , 20f ,"z" , 20f ,
		                                                  "easetype" , iTween.EaseType.linear, "delay" , 0 ,"time" , 0.3f ));
		Invoke ("scaleBig", 4);
	}

	void scaleBig ()
	{
		iTween.ScaleTo (gameObject, iTween.Hash("x" , 60f ,"y" , 60f ,"z" , 60f ,
		                                                  "easetype" , iTween.EaseType.linear, "delay" , 0 ,"time" , 0.3f ));
		Invoke ("scaleSmall", 4);
	}
}
