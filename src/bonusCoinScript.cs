using UnityEngine;

/// <summary>
/// A bonus coin. When the shark takes it, sharkSwallowController turns its collider off, swaps the
/// coin mesh for the sparkle effect and, in multiplayer, calls deleteMe.
/// </summary>
public class bonusCoinScript : MonoBehaviour 
{
	public GameObject particleEff;
	public GameObject coinMesh;

	/// <summary>
	/// Removes the taken coin once its sparkle has had a second to play.
	/// </summary>
	public void deleteMe ()
	{
		Destroy (gameObject, 1f);
	}
}
