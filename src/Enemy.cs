/*
 * Outside multiplayer, each enable schedules a reskin of the enemy's skinned mesh 0.3 seconds
 * later: either the gold material or a random entry from MyMaterial, with goldCharacter recording
 * which.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	public bool goldCharacter;
	public Material GoldMaterial;
	public Material[] MyMaterial;
	public GameObject GoldGameObject;
	public int PlayerLifeInc = 5;
	public EnemyType enemytype;

	void OnEnable()
	{
		if (!RPhotonController._ismultiplayermode) {
			Invoke ("changeToGold", 0.3f);
		}
	}

	void changeToGold()
	{	goldCharacter = false;

		if (GoldMaterial == null || GoldGameObject == null) {
			return;
		}

		// Integer Range excludes 15, so rand is 1 to 14 and only 5 gives gold, a 1-in-14 chance.
		int rand = UnityEngine.Random.Range (1, 15);
		if (rand == 5) {
			goldCharacter = true;
			GoldGameObject.GetComponent<SkinnedMeshRenderer> ().material = GoldMaterial;
		} else {
			
			goldCharacter = false;
			int materialIndex = UnityEngine.Random.Range (0, MyMaterial.Length);
			GoldGameObject.GetComponent<SkinnedMeshRenderer> ().material = MyMaterial [materialIndex];
		}
	}

	void OnDisable()
	{

	}
}
