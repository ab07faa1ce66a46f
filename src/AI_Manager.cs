/*
 * Moves a character back and forth along the Waypoint array and reacts to the player object
 * (Player.Instance). FixedUpdate is the only loop. It first stores the offset from the player in
 * diff, which every IsInRadius call reads. It then turns off the animator when the player is far
 * away, advances the waypoint indices, and makes the character flee, shoot or charge and bite.
 * iAmUnderDyingState shrinks the character through a tween that ends in eatingDone. Later
 * resetAiCharacter restores the pose saved in Awake. Invoke-timed callbacks clear the attack and
 * fear flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class AI_Manager : MonoBehaviour
{
	/// <summary>
	/// Set by iAmUnderDyingState and cleared on reset; while it is true, FixedUpdate stops moving
	/// characters that are not on a jetski and resets them once the player is more than 180 units
	/// away on any axis.
	/// </summary>
	public bool eatenByShark;

	public Transform[] Waypoint;

	public float movingSpeedMin = 6f;

	public float movingSpeedMax = 10f;

	public float AiAttackTime = 1f;

	public Animator characterController;

	public bool rightCharacter;

	public bool leftCharacter;

	public bool canAttackPlayer;

	public bool fearLessAnimal;

	/// <summary>
	/// Index of the waypoint that follows currentPoint; starting at 1 makes the first leg run from
	/// Waypoint[0] to Waypoint[1].
	/// </summary>
	private int nextPoint = 1;

	/// <summary>
	/// When nonzero, limits the collider to part of the path: moving forward it is on once
	/// touchedPoint is at least this value, and moving back it is on while currentPoint + 1 is at
	/// least this value; zero leaves the collider alone.
	/// </summary>
	public int escapedPoint;

	private bool movingForward = true;

	public bool allowToAttackPlayer = true;

	public int rotationTime = 10;

	public bool characterCanRotate = true;

	/// <summary>
	/// Holds the string written by changeCharacterAnim or activateChar (e.g. "swimingIn"), not the
	/// argument passed, and is compared against those stored values.
	/// </summary>
	private string characterCurrentAnim = "walking";

	public GameObject JetSkiMesh;

	public GameObject parentInInspector;

	public bool iAmPolice;

	public bool iAmOnJetski;

	public bool iAmWithTube;

	public bool iAmOnTube;

	public bool iAmSwimmerAndScubo;

	public bool iAmBird;

	public bool iAmGemFish;

	public ParticleSystem bloodEffectHuman;

	public bool aiStartedBiting;

	public BoxCollider2D myCollider;

	public GameObject jetSkiMainPatent;

	public bool iAmHuman;

	public bool iAmSeal;

	public bool iAmPenguin;

	private Vector3 initialPos;

	private Quaternion initialAngle;

	private Vector3 initialScale;

	private Vector3 initialPos_Child;

	private Quaternion initialAngle_Child;

	private Vector3 initialScale_Child;

	/// <summary>
	/// Half-width of the box around the player inside which the character is animated and moved;
	/// Awake picks 320 for humans and 250 otherwise.
	/// </summary>
	private int VisibleRadius = 320;

	private float distance;

	private float SharkDistance;

	private int currentPoint;

	private bool sharkIsNear;

	/// <summary>
	/// 1-based number of the waypoint reached last (currentPoint + 1 on arrival); the value 1 marks
	/// the start of the path and Waypoint.Length marks the end, which is how turnarounds are found.
	/// </summary>
	private int touchedPoint;

	/// <summary>
	/// Allows one fear shout per leg; reset on each waypoint arrival.
	/// </summary>
	private bool canShout = true;

	public bool youCantEatMe;

	public bool followSharkNow;

	public List<int> walkingPoints = new List<int>();

	public List<int> swimmingPoints_In = new List<int>();

	public List<int> swimmingPoints_Top = new List<int>();

	private Vector3 heading;

	/// <summary>
	/// Euler angles of the waypoints saved in Awake, because arrivals flip waypoint facings and a
	/// reset must undo that.
	/// </summary>
	private Vector3[] wayPointsAngles;

	/// <summary>
	/// Set when fear triggers; it keeps police from shooting until they are back at the first
	/// waypoint or reset.
	/// </summary>
	private bool policeFeared;

	/// <summary>
	/// Speed in units per second on the current leg; seals and penguins drop to 5 on walking or
	/// top-swimming points and return to actualSpeed underwater.
	/// </summary>
	private float randomSpeed;

	private float fearDistance;

	public AudioClip[] Sound_FearShout;

	public bool pufferFish;

	private bool OnPaused;

	private float actualSpeed;

	private Vector3 lookDirection;

	/// <summary>
	/// Character position minus player position, refreshed at the top of FixedUpdate; if there is
	/// no player it keeps the last value.
	/// </summary>
	private Vector3 diff;

	/// <summary>
	/// Mirrors the animator's puffer bool so that the bool is only written when the 30-unit box is
	/// entered or left.
	/// </summary>
	private bool pufferActivated;

	private void Awake()
	{
		// The int overload has an exclusive maximum, so this gives 35 to 49.
		fearDistance = Random.Range(35, 50);
		if (iAmHuman)
		{
			VisibleRadius = 320;
		}
		else
		{
			VisibleRadius = 250;
		}
		// Starts with blood emission off so blood only appears during a death in blood mode.
		if (bloodEffectHuman.gameObject)
		{
			ParticleSystem.EmissionModule emission = bloodEffectHuman.emission;
			emission.enabled = false;
		}
		eatenByShark = false;
		// The starting pose is saved here so that eatingDone and resetAiCharacter can put the
		// character back.
		initialPos = transform.position;
		initialAngle = transform.rotation;
		initialScale = transform.localScale;
		if (iAmOnJetski)
		{
			// The jetski parent has its own pose saved because it is shrunk on death and
			// re-parented on reset.
			initialPos_Child = jetSkiMainPatent.transform.position;
			initialAngle_Child = jetSkiMainPatent.transform.rotation;
			initialScale_Child = jetSkiMainPatent.transform.localScale;
		}
		// Saved before any arrival flips a waypoint's facing.
		wayPointsAngles = new Vector3[Waypoint.Length];
		for (int i = 0; i < Waypoint.Length; i++)
		{
			wayPointsAngles[i] = Waypoint[i].transform.eulerAngles;
		}
		activateChar();
	}

	/// <summary>
	/// Needs an AudioSource on this object; no sound plays while the character swims inside, and
	/// canShout stays false until the next waypoint is reached.
	/// </summary>
	public void playRelatedSound()
	{
		if (Sound_FearShout.Length != 0 && canShout)
		{
			int clipIndex = Random.Range(0, Sound_FearShout.Length);
			if (characterCurrentAnim != "swimingIn")
			{
				canShout = false;
				AudioSource audioSource = GetComponent<AudioSource>();
				audioSource.clip = Sound_FearShout[clipIndex];
				audioSource.Play();
			}
		}
	}

	private void OnEnable()
	{
	}

	private void activateChar()
	{
		// The float overload includes both ends; actualSpeed keeps this value so that seals and
		// penguins can return to it.
		randomSpeed = Random.Range(movingSpeedMin, movingSpeedMax);
		actualSpeed = randomSpeed;
		// The jetski and tube branches clear all animator bools first, so when several flags are
		// set the later branch wins; the swimmer branch adds its bool without clearing.
		if (iAmOnJetski)
		{
			makeAllAnimsFalse();
			characterController.SetBool("JetSki", true);
			characterCurrentAnim = "Jetski";
		}
		if (iAmWithTube)
		{
			makeAllAnimsFalse();
			characterController.SetBool("TubeSwimming", true);
			characterCurrentAnim = "TubeSwim";
		}
		if (iAmOnTube)
		{
			makeAllAnimsFalse();
			characterController.SetBool("TubeSitting", true);
			characterCurrentAnim = "TubeSit";
		}
		if (iAmSwimmerAndScubo)
		{
			characterController.SetBool("SwimmingInside", true);
			characterCurrentAnim = "swimingIn";
		}
	}

	/// <summary>
	/// time is the delay before a 0.15 s linear shrink to zero scale; iTween then calls eatingDone
	/// on this object. Jetski riders shrink the jetski parent instead of themselves.
	/// </summary>
	public void iAmUnderDyingState(float time)
	{
		if (GameManagers.Blood_Mode && bloodEffectHuman.gameObject)
		{
			ParticleSystem.EmissionModule emission = bloodEffectHuman.emission;
			emission.enabled = true;
		}
		eatenByShark = true;
		changeCharacterAnim("die");
		if (iAmOnJetski)
		{
			iTween.ScaleTo(jetSkiMainPatent, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f, "delay", time, "OnComplete", "eatingDone", "onCompleteTarget", gameObject));
		}
		else
		{
			iTween.ScaleTo(gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "islocal", true, "easetype", iTween.EaseType.linear, "time", 0.15f, "delay", time, "OnComplete", "eatingDone", "onCompleteTarget", gameObject));
		}
	}

	/// <summary>
	/// The character goes back under parentInInspector at its start position, but its scale is
	/// restored only by resetAiCharacter.
	/// </summary>
	private void eatingDone()
	{
		if (bloodEffectHuman.gameObject)
		{
			ParticleSystem.EmissionModule emission = bloodEffectHuman.emission;
			emission.enabled = false;
		}
		if (iAmOnJetski)
		{
			JetSkiMesh.transform.localScale = Vector3.zero;
			JetSkiMesh.SetActive(false);
		}
		transform.SetParent(parentInInspector.transform);
		transform.position = initialPos;
		transform.rotation = initialAngle;
		if (iAmGemFish)
		{
			parentInInspector.gameObject.SetActive(false);
		}
	}

	public void resetAiCharacter()
	{
		makeAllAnimsFalse();
		myCollider.enabled = true;
		// Deactivating and reactivating the parent runs OnDisable and OnEnable across its
		// hierarchy before the pose is restored.
		transform.parent.gameObject.SetActive(false);
		transform.parent.gameObject.SetActive(true);
		transform.SetParent(parentInInspector.transform);
		transform.position = initialPos;
		transform.rotation = initialAngle;
		transform.localScale = initialScale;
		// Walk is the default; each flag check below replaces it, because changeCharacterAnim
		// clears every bool before setting its own.
		changeCharacterAnim("walk");
		if (iAmOnJetski)
		{
			makeAllAnimsFalse();
			changeCharacterAnim("jetski");
			jetSkiMainPatent.transform.SetParent(transform);
			jetSkiMainPatent.transform.position = initialPos_Child;
			jetSkiMainPatent.transform.rotation = initialAngle_Child;
			jetSkiMainPatent.transform.localScale = initialScale_Child;
			JetSkiMesh.transform.localScale = Vector3.one;
			JetSkiMesh.SetActive(true);
		}
		if (iAmOnTube)
		{
			changeCharacterAnim("tubesit");
		}
		if (iAmOnJetski && !iAmOnTube)
		{
			changeCharacterAnim("jetski");
		}
		if (iAmWithTube)
		{
			changeCharacterAnim("tubeswim");
		}
		if (iAmSwimmerAndScubo)
		{
			changeCharacterAnim("swimin");
		}
		eatenByShark = false;
		// Puts the path back on its first leg, with Waypoint[0] as the target and Waypoint[1]
		// next.
		currentPoint = 0;
		nextPoint = 1;
		movingForward = true;
		sharkIsNear = false;
		touchedPoint = 0;
		youCantEatMe = false;
		followSharkNow = false;
		aiStartedBiting = false;
		allowToAttackPlayer = true;
		policeFeared = false;
		for (int i = 0; i < Waypoint.Length; i++)
		{
			Waypoint[i].transform.eulerAngles = wayPointsAngles[i];
		}
	}

	private bool IsInRadius(float dist)
	{
		// Box test on diff, not a sphere: with dist 30, diff (40, 0, 10) fails on x, while (20,
		// -25, 5) passes because every axis lies within -30 to 30.
		if (diff.x > dist || diff.x < -dist || diff.y > dist || diff.y < -dist || diff.z > dist || diff.z < -dist)
		{
			return false;
		}
		return true;
	}

	private void FixedUpdate()
	{
		if (Player.Instance)
		{
			// Must run first, because every IsInRadius below reads diff.
			diff = transform.position - Player.Instance.transform.position;
		}
		if (pufferFish)
		{
			if (IsInRadius(30f))
			{
				if (!pufferActivated)
				{
					pufferActivated = true;
					characterController.SetBool("pufferAnimActivate", true);
				}
			}
			else if (pufferActivated)
			{
				pufferActivated = false;
				characterController.SetBool("pufferAnimActivate", false);
			}
		}
		if (eatenByShark && !IsInRadius(180f))
		{
			resetAiCharacter();
		}
		// Outside the visible box, humans keep their object active with the Animator disabled,
		// other characters have their animator object deactivated, and the early return skips all
		// movement.
		if (!IsInRadius(VisibleRadius))
		{
			if (characterController.transform)
			{
				if (iAmHuman)
				{
					if (characterController.gameObject.GetComponent<Animator>().enabled)
					{
						characterController.gameObject.GetComponent<Animator>().enabled = false;
					}
				}
				else if (characterController.gameObject.activeInHierarchy)
				{
					characterController.gameObject.SetActive(false);
				}
			}
			return;
		}
		// Waypoint-dependent collider switching; see escapedPoint.
		if (escapedPoint != 0)
		{
			if (movingForward)
			{
				if (touchedPoint >= escapedPoint)
				{
					if (!myCollider.enabled)
					{
						myCollider.enabled = true;
					}
				}
				else if (myCollider.enabled)
				{
					myCollider.enabled = false;
				}
			}
			else if (escapedPoint <= currentPoint + 1)
			{
				if (!myCollider.enabled)
				{
					myCollider.enabled = true;
				}
			}
			else if (myCollider.enabled)
			{
				myCollider.enabled = false;
			}
		}
		if (characterController.transform)
		{
			if (!characterController.gameObject.activeInHierarchy)
			{
				characterController.gameObject.SetActive(true);
			}
			if (iAmHuman)
			{
				characterController.gameObject.GetComponent<Animator>().enabled = true;
			}
		}
		if (!Player.Instance)
		{
			return;
		}
		// A jetski whose mesh was hidden by eatingDone waits here until it is reset.
		if (iAmOnJetski && !JetSkiMesh.activeInHierarchy)
		{
			return;
		}
		if (eatenByShark && !iAmOnJetski)
		{
			return;
		}
		// The rays are tried in turn and the first one that hits anything supplies hit, so an
		// obstacle in front stops the shark from being seen by the down or up ray.
		if (allowToAttackPlayer && canAttackPlayer)
		{
			Vector3 forward = transform.TransformDirection(Vector3.forward) * 30f;
			Vector3 down = transform.TransformDirection(Vector3.down) * 30f;
			Vector3 up = transform.TransformDirection(Vector3.up) * 30f;
			RaycastHit hit;
			if ((Physics.Raycast(transform.position, forward, out hit, 30f) || Physics.Raycast(transform.position, down, out hit, 30f) || Physics.Raycast(transform.position, up, out hit, 30f)) && hit.transform.tag == "MainShark")
			{
				youCantEatMe = true;
				followSharkNow = true;
			}
		}
		if (iAmPolice)
		{
			// Police shoot while the player is between the 20 and 60 boxes and they are not yet
			// feared; the return keeps them standing still while they shoot.
			if (IsInRadius(60f) && !IsInRadius(20f) && !policeFeared)
			{
				changeCharacterAnim("shoot");
				return;
			}
			if (characterCurrentAnim == "running" || characterCurrentAnim == "shooting")
			{
				changeCharacterAnim("walk");
			}
		}
		// The flee logic can decrement currentPoint below zero, so it is clamped before it is used
		// as an index.
		if (currentPoint < 0)
		{
			currentPoint = 0;
		}
		distance = Vector3.Distance(transform.position, Waypoint[currentPoint].transform.position);
		// A waypoint counts as reached within 0.1 units, but not during the 0.5 s after fear
		// triggers (sharkIsNear).
		if (distance <= 0.1f && currentPoint != nextPoint && !sharkIsNear)
		{
			canShout = true;
			touchedPoint = currentPoint + 1;
			// Interior waypoints flip their forward on each visit, so that the rotation Slerp
			// faces the character back along the path on the return leg; the end points are not
			// flipped.
			if (touchedPoint != 1 && touchedPoint != Waypoint.Length && characterCanRotate)
			{
				Waypoint[currentPoint].transform.forward = Waypoint[currentPoint].transform.forward * -1f;
			}
			if (characterController)
			{
				// The lists hold 1-based waypoint numbers: if walkingPoints contains 3, the
				// character starts walking on reaching Waypoint[2].
				if (walkingPoints.Contains(currentPoint + 1))
				{
					changeCharacterAnim("walk");
					if (iAmSeal || iAmPenguin)
					{
						randomSpeed = 5f;
					}
				}
				else if (swimmingPoints_In.Contains(currentPoint + 1))
				{
					changeCharacterAnim("swimIn");
					if (iAmSeal || iAmPenguin)
					{
						randomSpeed = actualSpeed;
					}
				}
				else if (swimmingPoints_Top.Contains(currentPoint + 1))
				{
					changeCharacterAnim("swimTop");
					if (iAmSeal || iAmPenguin)
					{
						randomSpeed = 5f;
					}
				}
			}
			// With 4 waypoints the targets run 0,1,2,3,2,1,0,1,…, with nextPoint kept one step
			// ahead and turning at index 3 (touchedPoint 4) and index 0 (touchedPoint 1).
			currentPoint = nextPoint;
			if (nextPoint < Waypoint.Length - 1 && movingForward && touchedPoint != Waypoint.Length)
			{
				nextPoint++;
				if (nextPoint >= Waypoint.Length - 1)
				{
					nextPoint = Waypoint.Length - 1;
				}
			}
			else
			{
				if (touchedPoint == Waypoint.Length)
				{
					movingForward = false;
				}
				if (touchedPoint == 1)
				{
					if (!iAmSwimmerAndScubo && !iAmOnJetski && !iAmOnTube && !iAmWithTube && !iAmSeal)
					{
						changeCharacterAnim("walk");
					}
					movingForward = true;
					policeFeared = false;
				}
				if (nextPoint > 0)
				{
					if (touchedPoint == 1)
					{
						nextPoint++;
					}
					else
					{
						nextPoint--;
					}
				}
				else
				{
					nextPoint++;
					if (nextPoint >= Waypoint.Length - 1)
					{
						nextPoint = Waypoint.Length - 1;
					}
				}
			}
		}
		// A charging attacker faces the player; the 7-unit ray limits the bite range, and the
		// first hit on MainShark costs 5 life and schedules dontFollowShark after AiAttackTime.
		// Until then it closes in at five times its speed.
		if (canAttackPlayer && followSharkNow)
		{
			lookDirection = Player.Instance.transform.position - transform.position;
			lookDirection.Normalize();
			transform.forward = lookDirection;
			Vector3 ahead = transform.TransformDirection(Vector3.forward) * 10f;
			if (Physics.Raycast(transform.position, ahead, out var hitInfo, 7f))
			{
				if (hitInfo.transform.tag == "MainShark" && !aiStartedBiting)
				{
					Player.Instance.gameObject.GetComponent<PlayerProps>().DeductLife(5);
					aiStartedBiting = true;
					Player.Instance.AI_BitingShark();
					Player.Instance.sharkDamageState = true;
					characterController.SetBool("HeavyAttackAnim", true);
					characterController.SetBool("charWalking", false);
					Invoke("dontFollowShark", AiAttackTime);
				}
			}
			else
			{
				transform.position = Vector3.MoveTowards(transform.position, Player.Instance.transform.position, Time.deltaTime * (randomSpeed * 5f));
			}
		}
		else
		{
			transform.position = Vector3.MoveTowards(transform.position, Waypoint[currentPoint].transform.position, Time.deltaTime * randomSpeed);
		}
		// Attackers turn toward the waypoint's position; other characters blend toward the
		// waypoint's own rotation, which flips at interior points.
		if (!followSharkNow)
		{
			if (canAttackPlayer)
			{
				lookDirection = Waypoint[currentPoint].transform.position - transform.position;
				lookDirection.Normalize();
				transform.forward = Vector3.Slerp(transform.forward, lookDirection, Time.deltaTime * 5f);
			}
			else
			{
				transform.rotation = Quaternion.Slerp(transform.rotation, Waypoint[currentPoint].transform.rotation, Time.deltaTime * rotationTime);
			}
		}
		// Leaving the 60-unit box cancels the pursuit.
		if (canAttackPlayer && !IsInRadius(60f))
		{
			sharkIsNear = false;
			youCantEatMe = false;
			followSharkNow = false;
		}
		// Fear fires once per approach, because sharkIsNear blocks it until charactReact clears it
		// 0.5 s later; attackers never react to fear.
		if (!IsInRadius(fearDistance) || sharkIsNear || followSharkNow || eatenByShark || canAttackPlayer)
		{
			return;
		}
		sharkIsNear = true;
		Invoke("charactReact", 0.5f);
		policeFeared = true;
		// Fearless animals still set the fear flags but keep their path.
		if (canAttackPlayer || fearLessAnimal)
		{
			return;
		}
		if (rightCharacter)
		{
			if (movingForward)
			{
				// At or past the player's x while moving forward, the character reverses: with
				// currentPoint 2 and nextPoint 3 it becomes 1 and 0, and a negative nextPoint
				// becomes 1.
				if (transform.position.x >= Player.Instance.transform.position.x)
				{
					movingForward = false;
					currentPoint--;
					nextPoint = currentPoint - 1;
					if (nextPoint < 0)
					{
						nextPoint = 1;
					}
					playRelatedSound();
				}
				if (characterCurrentAnim == "walking" || characterCurrentAnim == "shooting")
				{
					if (!iAmSwimmerAndScubo)
					{
						changeCharacterAnim("run");
					}
				}
			}
			else if (transform.position.x <= Player.Instance.transform.position.x)
			{
				movingForward = true;
				currentPoint++;
				nextPoint = currentPoint + 1;
				if (nextPoint == Waypoint.Length)
				{
					nextPoint -= 2;
				}
				int num2 = Random.Range(0, Sound_FearShout.Length);
				playRelatedSound();
			}
		}
		// Left-side characters mirror the x comparisons; a character with both side flags runs
		// both blocks.
		if (!leftCharacter)
		{
			return;
		}
		if (movingForward)
		{
			if (transform.position.x <= Player.Instance.transform.position.x)
			{
				movingForward = false;
				currentPoint--;
				nextPoint = currentPoint - 1;
				if (nextPoint < 0)
				{
					nextPoint = 1;
				}
				int num3 = Random.Range(0, Sound_FearShout.Length);
				playRelatedSound();
			}
			if (characterCurrentAnim == "walking" || characterCurrentAnim == "shooting")
			{
				changeCharacterAnim("run");
			}
		}
		else
		{
			if (transform.position.x < Player.Instance.transform.position.x)
			{
				return;
			}
			movingForward = true;
			currentPoint++;
			nextPoint = currentPoint + 1;
			if (nextPoint == Waypoint.Length)
			{
				nextPoint -= 2;
			}
			int num4 = Random.Range(0, Sound_FearShout.Length);
			playRelatedSound();
		}
	}

	private float GetDistance(Vector3 d1, Vector3 d2)
	{
		// Distance in the x-y plane only; z is ignored.
		return Mathf.Sqrt((d2.y - d1.y) * (d2.y - d1.y) + (d2.x - d1.x) * (d2.x - d1.x));
	}

	private void makeAllAnimsFalse()
	{
		if (iAmBird)
		{
			return;
		}
		// Only the bool parameters this controller actually has are cleared; HeavyAttackAnim and
		// pufferAnimActivate are not touched, and birds skip this entirely.
		AnimatorControllerParameter[] parameters = characterController.parameters;
		for (int i = 0; i < parameters.Length; i++)
		{
			switch (parameters[i].name)
			{
			case "deathAnim":
				characterController.SetBool("deathAnim", false);
				break;
			case "SwimmingInside":
				characterController.SetBool("SwimmingInside", false);
				break;
			case "SwimmingTop":
				characterController.SetBool("SwimmingTop", false);
				break;
			case "charWalking":
				characterController.SetBool("charWalking", false);
				break;
			case "Running":
				characterController.SetBool("Running", false);
				break;
			case "Shooting":
				characterController.SetBool("Shooting", false);
				break;
			case "Ideal":
				characterController.SetBool("Ideal", false);
				break;
			case "JetSki":
				characterController.SetBool("JetSki", false);
				break;
			case "Shivering":
				characterController.SetBool("Shivering", false);
				break;
			case "TubeSwimming":
				characterController.SetBool("TubeSwimming", false);
				break;
			case "TubeSitting":
				characterController.SetBool("TubeSitting", false);
				break;
			}
		}
	}

	/// <summary>
	/// Clears all bools, then sets the one that matches and records its state string; an unknown
	/// name leaves every bool cleared, and birds get no change.
	/// </summary>
	private void changeCharacterAnim(string anim)
	{
		makeAllAnimsFalse();
		if (iAmBird)
		{
			return;
		}
		if (anim == "walk")
		{
			characterController.SetBool("charWalking", true);
			characterCurrentAnim = "walking";
		}
		else if (anim == "run")
		{
			characterController.SetBool("Running", true);
			characterCurrentAnim = "running";
		}
		else if (anim == "swimIn")
		{
			characterController.SetBool("SwimmingInside", true);
			characterCurrentAnim = "swimingIn";
		}
		else if (anim == "swimTop")
		{
			characterController.SetBool("SwimmingTop", true);
			characterCurrentAnim = "swimingTop";
		}
		else if (anim == "die")
		{
			characterController.SetBool("deathAnim", true);
			characterCurrentAnim = "death";
		}
		else if (anim == "shoot")
		{
			characterController.SetBool("Shooting", true);
			characterCurrentAnim = "shooting";
		}
		else if (anim == "jetski")
		{
			characterController.SetBool("JetSki", true);
			characterCurrentAnim = "jetski";
		}
		else if (anim == "tubesit")
		{
			characterController.SetBool("TubeSitting", true);
			characterCurrentAnim = "TubeSit";
		}
		else if (anim == "tubeswim")
		{
			characterController.SetBool("TubeSwimming", true);
			characterCurrentAnim = "TubeSwim";
		}
		else if (anim == "swimin")
		{
			characterController.SetBool("SwimmingInside", true);
			characterCurrentAnim = "swimingIn";
		}
	}

	/// <summary>
	/// Ends a bite: walking is restored directly, pursuit is cleared, and allowToAttackPlayer stays
	/// false for 2 s until youcantEat runs.
	/// </summary>
	private void dontFollowShark()
	{
		characterController.SetBool("HeavyAttackAnim", false);
		characterController.SetBool("charWalking", true);
		aiStartedBiting = false;
		allowToAttackPlayer = false;
		sharkIsNear = false;
		followSharkNow = false;
		Player.Instance.sharkDamageState = false;
		Player.Instance.showHideBloodEffect(false);
		Invoke("youcantEat", 2f);
	}

	private void youcantEat()
	{
		youCantEatMe = false;
		allowToAttackPlayer = true;
	}

	/// <summary>
	/// Lets fear trigger again and lets waypoint arrivals be processed again.
	/// </summary>
	private void charactReact()
	{
		sharkIsNear = false;
	}
}
