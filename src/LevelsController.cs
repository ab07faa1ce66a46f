using UnityEngine;

public class LevelsController : MonoBehaviour {
	public GameObject LevelsCamera;
	public Camera LevelsCamera1;
	public float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
	public float orthoZoomSpeed = 0.06f;        // The rate of change of the orthographic size in orthographic mode.
	private  float	pinchStartDistance;
	private Vector2 pretouch;

	private int fingerId1 = -1;
	private int fingerId2 = -1;
	private bool zoomIsTrue;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Pinch: when either finger begins, their ids are stored and zoomIsTrue blocks panning
		// until one of them ends.
		if(Input.touchCount > 1)
		{
			Touch touchZero = Input.touches[0];
			Touch touchOne = Input.touches[1];

			if(touchOne.phase == TouchPhase.Began || touchZero.phase == TouchPhase.Began)
			{
				fingerId1 = touchZero.fingerId;
				fingerId2 = touchOne.fingerId;
				
				pinchStartDistance = Vector2.Distance(touchZero.position,touchOne.position);
				zoomIsTrue = true;
			}

			// Find the position in the previous frame of each touch.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
			
			// Find the magnitude of the vector (the distance) between the touches in each frame.
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
			
			// Find the difference in the distances between each frame.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

			if (LevelsCamera1.orthographic)
			{
				// ... change the orthographic size based on the change in distance between the touches.
				LevelsCamera1.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
				
				// Keep the orthographic size between 2.1 and 5.1.
				LevelsCamera1.orthographicSize = Mathf.Max(LevelsCamera1.orthographicSize, 2.1f);
				LevelsCamera1.orthographicSize = Mathf.Min(LevelsCamera1.orthographicSize, 5.1f);

			}
			else
			{
				// Otherwise change the field of view based on the change in distance between the touches.
				LevelsCamera1.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
				
				// Clamp the field of view to make sure it's between 0 and 180.
				LevelsCamera1.fieldOfView = Mathf.Clamp(LevelsCamera1.fieldOfView, 0.1f, 179.9f);
			}

			
		}
		else if(Input.touchCount == 1 && !zoomIsTrue)
		{
			Touch touch = Input.touches[0];

			if(touch.phase == TouchPhase.Began)
			{
				pretouch = touch.position;
			}

			// pretouch is refreshed each frame, so dir is only this frame's drag.
			Vector2 dir = touch.position - pretouch;
			// Camera moves opposite to the drag: a 100 pixel drag gives -1 unit, capped at 2 units
			// per frame.
			dir = -dir*0.01f;

			Vector3 newpos = LevelsCamera.transform.localPosition;

			dir.x = Mathf.Clamp(dir.x,-2,2);
			dir.y = Mathf.Clamp(dir.y,-2,2);

			newpos += new Vector3(dir.x,dir.y,0);

			
			// Lerp clamps t at 1, so after 2 s of play the full step applies at once.
			LevelsCamera.transform.localPosition = Vector3.Lerp(LevelsCamera.transform.localPosition,newpos,Time.time/2);
			
			// Camera is kept within -2..2 on x and y.
			if(LevelsCamera.transform.localPosition.x <= -2){
				LevelsCamera.transform.localPosition = new Vector3(-2,LevelsCamera.transform.localPosition.y,LevelsCamera.transform.localPosition.z);
			}else if(LevelsCamera.transform.localPosition.x >= 2){
				LevelsCamera.transform.localPosition = new Vector3(2,LevelsCamera.transform.localPosition.y,LevelsCamera.transform.localPosition.z);
			}
			
			if(LevelsCamera.transform.localPosition.y <= -2){
				LevelsCamera.transform.localPosition = new Vector3(LevelsCamera.transform.localPosition.x,-2,LevelsCamera.transform.localPosition.z);
			}else if(LevelsCamera.transform.localPosition.y >= 2){
				LevelsCamera.transform.localPosition = new Vector3(LevelsCamera.transform.localPosition.x,2,LevelsCamera.transform.localPosition.z);
			}


			pretouch = touch.position;
		}
		else
		{
			foreach(Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
				{
					if(fingerId1 == touch.fingerId)
					{
						fingerId1 = -1;
						zoomIsTrue = false;
					}
					else if(fingerId2 == touch.fingerId)
					{
						fingerId2 = -1;
						zoomIsTrue = false;
					}

				}
				if(fingerId1 ==-1 && fingerId2 == -1)
				{
					zoomIsTrue = false;
				}

			}

		}
	}
}
