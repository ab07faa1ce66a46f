/*
 * On each enable, starts iTween "from" tweens chosen by the inspector flags. The object can move
 * in from world X xVal or Y yVal with easeOutQuart, scale up from half size, or scale up from
 * zero. The tweens use the time and delay fields and ignore time scale, so they still play when
 * Time.timeScale is zero.
 */
using UnityEngine;

public class tweenOnEnable : MonoBehaviour 
{
	public float xVal;
	public float yVal;
	public float delay;
	public float time;

	public bool moveX;
	public bool moveY;

	public bool scaleThis;
	public bool scaleFronZero;

	public bool animateBtn;
	// Use this for initialization
	void Start () 
	{
	
	}

	void OnEnable ()
	{
		if (moveX) 
		{
			iTween.MoveFrom (transform.gameObject, iTween.Hash(	"x" , xVal, 
		                                                 	"easetype" , iTween.EaseType.easeOutQuart, "islocal" , false,
		                                                 	"time" ,time, "delay" ,delay, "ignoretimescale" ,  true));
        }

		if (moveY) 
		{
			iTween.MoveFrom (transform.gameObject, iTween.Hash(	"y" , yVal, 
		                                                	"easetype" , iTween.EaseType.easeOutQuart, "islocal" , false,
		                                                 	"time" ,time, "delay" , delay, "ignoretimescale" ,  true));
        }

		// This one always takes 0.5 seconds with no delay and ignores the time and delay fields.
		if (scaleThis) 
		{
			iTween.ScaleFrom (transform.gameObject,iTween.Hash(	"x" , 0.5f, "y" , 0.5f,
			                                              	"easetype" , iTween.EaseType.easeOutBack, "time" , 0.5f, "ignoretimescale" ,  true) ); 
		}

		if (scaleFronZero) 
		{
			iTween.ScaleFrom (transform.gameObject, iTween.Hash	("x" , 0f, "y" , 0f,
			                                               	"easetype" , iTween.EaseType.easeOutBack, "time" , time, "delay" , delay, "ignoretimescale" ,  true));
        }
    }
}
