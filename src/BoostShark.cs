/*
 * Exposes the most recently awakened instance through the static mee field.
 */
using UnityEngine;

public class BoostShark : MonoBehaviour {
	
	public static BoostShark mee;
	public BoostShark ()
	{
	}
	
	void Awake ()
	{
		mee=this;
	}

	void Update ()
	{
	
	}
}
