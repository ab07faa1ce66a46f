using UnityEngine;

public class AlphabetsTween : MonoBehaviour
{

	/// <summary>
	/// Stopping first keeps repeated enables from stacking bobbing tweens.
	/// </summary>
	void OnEnable ()
	{
		iTween.Stop (gameObject);
		iTween.MoveTo (this.gameObject, iTween.Hash ("y", transform.position.y + 1f, "time", 0.5f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
	}

	void OnDisable ()
	{
		iTween.Stop (gameObject);
	}
}
