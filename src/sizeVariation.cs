/*
 * At Start, applies one uniform scale picked at random between minSize and maxSize.
 */
using UnityEngine;

public class sizeVariation : MonoBehaviour 
{
	public float minSize;
	public float maxSize;
	// Use this for initialization
	void Start () 
	{
		float randomScale = Random.Range (minSize,maxSize);
		transform.localScale = new Vector3 (randomScale,randomScale,randomScale);

	}
}
