/*
 * On each enable, keeps the Animator off and turns it on after a random delay of 0 to 2.5 seconds.
 */
using UnityEngine;

public class randomAnimation : MonoBehaviour
{
    private Animator thisAnimator;
    private float rand;
    public randomAnimation () {}

    void OnEnable()
    {
        thisAnimator = GetComponent <Animator> ();
        thisAnimator.enabled = false;
        rand = Random.Range(0f , 2.5f);
        Invoke ("activateAnim" , rand);
    }

    void activateAnim()
    {
        thisAnimator.enabled = true;
    }
    // Use this for initialization
    void Start () 
	{
		
	}
}
