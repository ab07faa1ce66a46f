/*
 * Plays a chosen trailer shot: AllShotsBtn reads a one-based shot number from text, shows only
 * that shot, and when the shark is active schedules a timed attack sequence.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrilerClipScript : MonoBehaviour {

	//battle== 1
	public Animator sharkAnim;
	//2 Double attack
	public Animator girl1Anim;
	public Animator girl2Anim;
	//5 heavy attack
	public GameObject girl1;
	public GameObject girl2;
	public GameObject sharkPos1;
	public GameObject sharkPos2;
	public GameObject waterSplash;

	//Total
	public GameObject[] allShots;
	//shotNum
	public Text shotNumTxt;
	//popup
	public GameObject popup;
	//Megaload
	public GameObject MegaloadenParent;

	string shotNum;

	void Start () {



	}

	void showWaterParticles(){
		waterSplash.SetActive (true);
	}
	
	public void AllShotsBtn()
	{
		popup.SetActive (false);
		shotNum = shotNumTxt.text;


		int catched_Shot = int.Parse (shotNum);

		for (int i = 0; i < allShots.Length; i++) {

			allShots[i].SetActive (false);	
		
		}

		// Shot numbers are one-based, so "1" shows allShots[0].
		allShots [catched_Shot - 1].SetActive (true);

		if (catched_Shot == 5) {
			MegaloadenParent.SetActive (true);
		}


		// Timeline from the click: attack animation at 1.5 s, the girls die and attach to the
		// shark at 1.7 s, and the splash appears at 3.45 s.
		if (sharkAnim.gameObject.activeInHierarchy) {
			Invoke ("startAnim",1.5f);
			Invoke ("setParent", 1.7f);
			Invoke ("showWaterParticles", 3.45f);
		}


	}


	void startAnim(){
		sharkAnim.SetBool ("Swimming",false);
		sharkAnim.SetBool ("HeavyAttackAnim",true);
	}
	/// <summary>
	/// Reparenting makes the girls follow the shark's attach points as it moves.
	/// </summary>
	void setParent(){
		girl1Anim.SetBool ("death",true);
		girl2Anim.SetBool ("death",true);
		
		girl1.transform.SetParent (sharkPos1.transform);
		girl2.transform.SetParent (sharkPos2.transform);
		

		// Runs once, so the girls snap onto the attach points at any frame rate.
		girl1.transform.localPosition = Vector3.zero;
		girl1.transform.localEulerAngles= Vector3.zero;

		girl2.transform.localPosition = Vector3.zero;
		girl2.transform.localEulerAngles= Vector3.zero;
	
	}

}
