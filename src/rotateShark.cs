/*
 * Rotates the object while the first touch is moving and UpgradeSharkSelection.canRotateShark is
 * true. Yaw builds up from the Mouse X axis and pitch from Mouse Y, each scaled by its sensitivity
 * and by frame time.
 */
using UnityEngine;

public class rotateShark  : MonoBehaviour 
{
	public float minX = -360f;
	public float maxX = 360f;

	public float minY = -45f;
	public float maxY = 45f;
	
	public float sensX = 100f;
	public float sensY = 100f;
	
	float rotationY = 0f;
	float rotationX = 0f;
    public bool reverseShark;

    // Use this for initialization
    void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {
        if (Input.touches.Length > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (UpgradeSharkSelection.canRotateShark)
                {
                    rotationX -= Input.GetAxis("Mouse X") * sensX * Time.deltaTime;
                    rotationY -= Input.GetAxis("Mouse Y") * sensY * Time.deltaTime;
                    // Only pitch is clamped, to -45..45 by default; yaw builds up without limits.
                    rotationY = Mathf.Clamp(rotationY, minY, maxY);
                    transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
                }
            }
        }
    }
}
