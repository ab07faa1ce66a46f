using UnityEngine;

public class AlphabetsTween : MonoBehaviour
{
	// The height the letter bobs up from, taken where it wakes.
	float restY;

	void Awake ()
	{
		restY = transform.position.y;
	}

	/// <summary>
	/// Stopping first keeps repeated enables from stacking bobbing tweens; a letter disabled
	/// mid-bob starts again from its rest height.
	/// </summary>
	void OnEnable ()
	{
		iTween.Stop (gameObject);
		transform.position = new Vector3 (transform.position.x, restY, transform.position.z);
		iTween.MoveTo (gameObject, iTween.Hash ("y", restY + 1f, "time", 0.5f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
	}

	void OnDisable ()
	{
		iTween.Stop (gameObject);
	}
}
