/*
 * Moves the camera behind its target at a distance set by the shark's speed, eased in FixedUpdate.
 * The shark's state picks which transform is followed and how fast. LateUpdate adds a decaying
 * pitch and yaw shake, which Shake starts from the current rotation. The field-of-view helpers
 * ease toward 60, 50 or 80 by one step per call, so they must be called every frame to get there.
 * HideMask toggles the respawnMask layers on the camera, and mee holds the instance set in Start.
 */
using UnityEngine;

public class CameraFollowTarget : MonoBehaviour {
	
	public static CameraFollowTarget mee;
	public Transform target;
	public Transform targetShark;

	public Player sharkInstance;

	public LayerMask respawnMask;
	public static int camViewSyle = 1;
	
	[HideInInspector]
	public Camera cam;
	[HideInInspector]
	public Transform camTransform;
	
	public float distance = 10F;
	public float height = 5F;
	public float minimum;
	public float maximum = 1.2f;

	private int normalView = 60;
	private int zoomView = 50;
	private int farView = 80;


	private int waterLevel = -1;

	private static float yPosPlus;
	private float camDistance;

	private Vector3 targetval;
	private Vector3 relativePos;


	public static bool camUnderShake ;
	private Quaternion originRotation;
	public float shake_decay ;
	public float shake_intensity;
	private Vector3 camPos;

	
	// Use this for initialization
	void  Start (){
     
		mee = this;
		cam= GetComponent<Camera> ();

		camTransform= transform;

	}
	
	public void SetWaterLevel (int lvl)
	{
		waterLevel = lvl;

	}

	
	// FixedUpdate is called once per physics step
	void FixedUpdate (){

		if(!target)
		{
			return;
		}

			// Shark speed sets how far back the camera sits, clamped to 100 to 110 in multiplayer
			// and 75 to 85 otherwise; in single player a speed of 120 gives 85, while 78 stays 78.
			camDistance = sharkInstance.Shark_Velocity;
			if(RPhotonController._ismultiplayermode)
			{
			if(camDistance <= 100)
				camDistance = 100;
			else if(camDistance >= 110)
				camDistance = 110;
			}else if(!RPhotonController._ismultiplayermode)
			{
			if(camDistance <= 75)
				camDistance = 75;
			else if(camDistance >= 85)
				camDistance = 85;
			}
		
		// Only the moving, grounded case follows target; the airborne and idle cases follow
		// targetShark, the idle one at a quarter of the rate.
		if (GameManagers.sharkMovingStart && !sharkInstance.SharkInAir)
		{
			targetval = target.transform.position;
			targetval.z =targetval.z - camDistance;
			// Inside FixedUpdate, Time.deltaTime is the fixed step, so at 0.02 s the camera covers
			// 8% of the remaining gap each step.
			transform.position = Vector3.Lerp(transform.position,targetval,Time.deltaTime*4);

		}else if(sharkInstance.SharkInAir)
		{
			targetval = targetShark.transform.position;
			targetval.z =targetval.z - camDistance;
			transform.position = Vector3.Lerp(transform.position,targetval,Time.deltaTime*4);
		}else
		{
			targetval = targetShark.transform.position;
			targetval.z =targetval.z - camDistance;
			transform.position = Vector3.Lerp(transform.position,targetval,Time.deltaTime);
		}
	}// end of update ....


	void LateUpdate ()
	{
		if(!target)
		{
			return;
		}

		if( shake_intensity > 0)
		{
			// Pitch and yaw shake around the rotation the shake started from.
			transform.eulerAngles = new Vector3(originRotation.eulerAngles.x + Random.Range(-shake_intensity, shake_intensity)*.2f,
			                                                              originRotation.eulerAngles.y + Random.Range(-shake_intensity, shake_intensity)*.2f,originRotation.eulerAngles.z);
			// Shake stops once the intensity drops to zero or below, and the camera goes back to
			// that rotation; a decay of zero never ends it.
			shake_intensity -= shake_decay;
			if (shake_intensity <= 0)
				transform.rotation = originRotation;
		}
	}


	public void SetInitCamera ()
	{

		targetval = targetShark.transform.position;
		// Snaps 40 units behind the shark and stores that point, which resetCamPos returns to
		// until FixedUpdate replaces targetval.
		targetval.z =targetval.z - 40f;
		transform.position = targetval;
	}
	
	public void Shake (float shake_int , float shake_dec)
	{
		// The current rotation becomes the base that the shake jitters around and returns to.
		originRotation = transform.rotation;
		shake_intensity = shake_int;
		shake_decay= shake_dec ;
	}

	public void HideMask (bool shouldHide)
	{
		if(shouldHide)
			cam.cullingMask &= ~respawnMask.value;
		else
			cam.cullingMask |= respawnMask.value;

	}

	public void resetCamPos(){
		
		transform.position = targetval;
	}

	public void normalViewCamera(){
		// One interpolation step per call, so the field of view reaches 60 only if this is called
		// every frame.
		cam.fieldOfView = Mathf.Lerp (cam.fieldOfView, normalView, Time.deltaTime * 2);

	}

	public void zoomViewCamera()
	{
		cam.fieldOfView = Mathf.Lerp (cam.fieldOfView, zoomView, Time.deltaTime * 2);
	}

	public void farViewCamera()
	{
		cam.fieldOfView = Mathf.Lerp (cam.fieldOfView, farView, Time.deltaTime * 10);
	}
}
