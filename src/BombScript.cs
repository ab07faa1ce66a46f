using UnityEngine;

/// <summary>
/// A floating bomb. When the shark bites it, sharkSwallowController knocks the shark back, takes
/// 10 life and blasts the bomb here.
/// </summary>
public class BombScript : MonoBehaviour 
{
	public GameObject bombMesh;
	public GameObject blastEffect;

	/// <summary>
	/// The bomb goes off once: its collider is turned off so it cannot hurt again, the mesh gives
	/// way to the blast, and the bomb is removed when the blast is over.
	/// </summary>
	public void BlastBomb (GameObject bomb)
	{
		bomb.GetComponent<BoxCollider2D> ().enabled = false;
		bombMesh.SetActive (false);
		blastEffect.SetActive (true);
		Destroy (bomb, 2f);
	}
}
