/*
 * Draws gizmo outlines of two quads: one loops through EndPoints relative to this object, and the
 * other is the same loop shifted by bk.
 */
using UnityEngine;

public class SetGen : MonoBehaviour {

	public Vector3[] EndPoints = new Vector3[4];
	public Vector3 bk = new Vector3(0,100,500);

	/// <summary>
	/// Debug.DrawLine inside OnDrawGizmos shows only in the editor views. EndPoints must hold at
	/// least four entries.
	/// </summary>
	void OnDrawGizmos(){
		Debug.DrawLine (transform.position + EndPoints[0], transform.position + EndPoints[1]);
		Debug.DrawLine (transform.position + EndPoints[1], transform.position + EndPoints[2]);
		Debug.DrawLine (transform.position + EndPoints[2], transform.position + EndPoints[3]);
		Debug.DrawLine (transform.position + EndPoints[3], transform.position + EndPoints[0]);

		Vector3 pos,pj,pk,pl;
		// Each corner of the second quad is the matching first-quad corner plus bk.
		pos = transform.position + EndPoints[0] + bk - new Vector3(0,0,0);
		pj = transform.position + EndPoints[1] + bk - new Vector3(0,0,0);
		pk = transform.position + EndPoints[2] + bk - new Vector3(0,0,0);
		pl = transform.position + EndPoints[3] + bk - new Vector3(0,0,0);

		Debug.DrawLine (pos , pj);
		Debug.DrawLine (pj , pk);
		Debug.DrawLine (pk , pl);
		Debug.DrawLine (pl , pos);

		Debug.DrawLine (pos , pj);
		Debug.DrawLine (pos , pj);
		Debug.DrawLine (pos , pj);
		Debug.DrawLine (pos , pj);

	}
	void Start () {
	}


}
