using UnityEngine;

/// <summary>
/// A rewarded-video box in the level. Biting it opens it: sharkSwallowController turns its collider
/// off and shows the rewarded video with the IngameReward placement, which pays 250 to 499 gold
/// through GameManagers.IngameRewardSuccess when the video finishes.
/// </summary>
public class VideoBoxScript : MonoBehaviour 
{
	public GameObject boxMesh;
	public GameObject openEffect;

	/// <summary>
	/// Swaps the box for its opening effect. The video itself is started by the caller.
	/// </summary>
	public void ShowVideoNowNow ()
	{
		boxMesh.SetActive (false);
		openEffect.SetActive (true);
	}
}
