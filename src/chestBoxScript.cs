using UnityEngine;

/// <summary>
/// A treasure chest on the sea bed (one per level, picked by randomChest). Biting it opens it;
/// sharkSwallowController turns its collider off and pays the 250 to 399 gold.
/// </summary>
public class chestBoxScript : MonoBehaviour 
{
	public GameObject closedChest;
	public GameObject openedChest;
	/// <summary>
	/// The coins that pop out of the chest; their treasureBoxAnim plays the pop and hides them.
	/// </summary>
	public GameObject treasure;

	public void openChestNow ()
	{
		closedChest.SetActive (false);
		openedChest.SetActive (true);
		treasure.SetActive (true);
	}
}
