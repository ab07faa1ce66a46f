/*
 * Loops a gem animation while the icon spins each frame. After delayTime the gem resets to its
 * starting local position and moves in 0.7 seconds to the world x and y of gemBlastPosition. It
 * then swaps the icon for the effect and repeats three seconds later.
 */
using UnityEngine;

public class singleGemLC : MonoBehaviour {
	public GameObject gemIcon;
	public GameObject gemEffect;
	public GameObject gemBlastPosition;
	public float delayTime;
	public Vector3 blastPos;
	private Vector3 startPos;
	
	void Start(){
		resetGem ();
		Invoke("performBlast",delayTime);
	}
	private void performBlast(){
		resetGem();
		iTween.MoveTo(gameObject,iTween.Hash("x",gemBlastPosition.transform.position.x,"y",gemBlastPosition.transform.position.y,"time",0.7f,"delay",0,
		                                     "easetype",iTween.EaseType.linear,"islocal",false,
		                                     "oncomplete", "tweenCompleted"));
	}

	void OnEnable(){
		// OnEnable runs before Start, so startPos is captured before resetGem first uses it.
		startPos = transform.localPosition;
	}
	private void  tweenCompleted(){
		showEffect ();
		Invoke ("performBlast",3);
	}
	public void resetGem(){
		gemEffect.gameObject.SetActive (false);
		gemIcon.gameObject.SetActive (true);
		transform.localPosition = startPos;
	}
	public void showEffect(){
		gemEffect.gameObject.SetActive (true);
		gemIcon.gameObject.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
		gemIcon.transform.Rotate (0, 0, 14);
	}
}
