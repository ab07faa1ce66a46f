using UnityEngine;

/// <summary>
/// Holds the joystick references; Start and Update do nothing.
/// </summary>
public class UIGame : MonoBehaviour 
{
	public UIJoystick[] controls;
	private int nbTouches;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
