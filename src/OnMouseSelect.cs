/*
 * On mouse release over this object, raises static MSE with selectedno.
 */
using UnityEngine;

public class OnMouseSelect : MonoBehaviour {
	public int selectedno;

	public delegate void MouseSelectEvent(int no);

	public static event MouseSelectEvent MSE;

	public void OnMouseUp () {
		if (MSE!=null) {
			MSE(selectedno);
		}
	}
}
