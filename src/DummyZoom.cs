/*
 * Turns touch input into camera motion. With two or more fingers down, it pinches to zoom
 * LevelsCamera1 by changing its orthographic size or field of view. With exactly one finger, it
 * drags LevelsCamera across its local x and z plane within fixed bounds. The zoomIsTrue flag is
 * shared between the branches: it is set when a pinch begins and blocks dragging until a tracked
 * pinch finger lifts or every finger is released.
 */
using UnityEngine;


public class DummyZoom : MonoBehaviour
{
    /// <summary>
    /// Finger ids recorded when a pinch begins; -1 means no finger is tracked in that slot.
    /// </summary>
    private int fingerId1 = -1;
    private int fingerId2 = -1;
    private float pinchStartDistance;
    public float perspectiveZoomSpeed = 0.005f;
    public float orthoZoomSpeed = 0.06f;
    public Camera LevelsCamera;
    public Camera LevelsCamera1;
    /// <summary>
    /// Half-widths of the drag area: MinMax_X limits local x and MinMax_Y limits local z.
    /// </summary>
    float MinMax_X = 10;
    float MinMax_Y = 4;
    Vector2 pretouch;
    /// <summary>
    /// True while a pinch is in progress, so a finger left over from the pinch does not start a
    /// drag.
    /// </summary>
    bool zoomIsTrue;
    void Start()
    {

    }

    void Update()
    {

        //Zoom (2 fingers)
        if (Input.touchCount > 1)
        {
            Touch touch0 = Input.touches[0];
            Touch touch1 = Input.touches[1];


            // Runs only on the frame either finger touches down, so the tracked ids belong to the
            // fingers that started the pinch.
            if (touch1.phase == TouchPhase.Began || touch0.phase == TouchPhase.Began)
            {
                fingerId1 = touch0.fingerId;
                fingerId2 = touch1.fingerId;
                pinchStartDistance = Vector2.Distance(touch0.position, touch1.position);
                zoomIsTrue = true;
            }



            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            // Last frame's positions are rebuilt from each touch's deltaPosition, so no state is
            // needed between frames.
            Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
            Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

            float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
            float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

            // Positive when the fingers move closer. For example, a previous gap of 300 px and a
            // current gap of 280 px give 20.
            float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;



            if (LevelsCamera1.orthographic)
            {
                // A difference of 20 at speed 0.06 adds 1.2 to the size, so pinching in zooms out;
                // the result is then held between 3 and 8.
                LevelsCamera1.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
                LevelsCamera1.orthographicSize = Mathf.Max(LevelsCamera1.orthographicSize, 3);
                LevelsCamera1.orthographicSize = Mathf.Min(LevelsCamera1.orthographicSize, 8);
            }
            else
            {
                // The same difference of 20 widens the field of view by 10 degrees, kept within 20
                // to 50.
                LevelsCamera1.fieldOfView += deltaMagnitudeDiff / 2f;
                LevelsCamera1.fieldOfView = Mathf.Clamp(LevelsCamera1.fieldOfView, 20, 50);
            }
        }
        //Drag
        else if (Input.touchCount == 1 && !zoomIsTrue)
        {
            Touch touch0 = Input.touches[0];

            // Resetting on touch-down makes the first frame's offset zero, so the camera does not
            // jump.
            if (touch0.phase == TouchPhase.Began)
            {
                pretouch = touch0.position;
            }


            Vector2 dir = (touch0.position - pretouch);
            // The offset is inverted and scaled, so dragging 100 px right moves the camera 1 unit
            // left.
            dir = -dir * .01f;


            Vector3 targetPosition = LevelsCamera.transform.localPosition;


            dir.x = Mathf.Clamp(dir.x, -MinMax_X, MinMax_X);
            dir.y = Mathf.Clamp(dir.y, -MinMax_X, MinMax_X);

            // Screen vertical motion is applied to local z, so the camera's height never changes.
            targetPosition += new Vector3(dir.x, 0, dir.y);


            // The move is limited to Time.deltaTime*500 units per frame, about 8.3 units at 60
            // fps.
            LevelsCamera.transform.localPosition = Vector3.MoveTowards(LevelsCamera.transform.localPosition, targetPosition, Time.deltaTime * 500);




            // Once the move is done, local x is snapped back into ±MinMax_X.
            if (LevelsCamera.transform.localPosition.x <= -MinMax_X)
            {
                LevelsCamera.transform.localPosition = new Vector3(-MinMax_X, LevelsCamera.transform.localPosition.y, LevelsCamera.transform.localPosition.z);
            }
            else if (LevelsCamera.transform.localPosition.x >= MinMax_X)
            {
                LevelsCamera.transform.localPosition = new Vector3(MinMax_X, LevelsCamera.transform.localPosition.y, LevelsCamera.transform.localPosition.z);
            }


            // Local z is snapped back into ±MinMax_Y, which is 4.
            if (LevelsCamera.transform.localPosition.z <= -MinMax_Y)
            {
                LevelsCamera.transform.localPosition = new Vector3(LevelsCamera.transform.localPosition.x, LevelsCamera.transform.localPosition.y, -MinMax_Y);
            }
            else if (LevelsCamera.transform.localPosition.z >= MinMax_Y)
            {
                LevelsCamera.transform.localPosition = new Vector3(LevelsCamera.transform.localPosition.x, LevelsCamera.transform.localPosition.y, MinMax_Y);
            }

            // Storing the current position makes the next frame's offset a per-frame delta rather
            // than the total since touch-down.
            pretouch = touch0.position;
        }
        else
        {

            // Reached with no touches, or with one finger left over from a pinch. zoomIsTrue
            // clears when a tracked finger ends or is cancelled, or when no finger is down, as
            // fingers lifted in the same frame end while still in the zoom branch.
            if (Input.touchCount == 0)
                zoomIsTrue = false;
            foreach (var t in Input.touches)
            {

                if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
                {


                    // Each ended touch clears at most one slot, matched by finger id.
                    if (fingerId1 == t.fingerId)
                    {
                        fingerId1 = -1;
                        zoomIsTrue = false;

                    }
                    else if (fingerId2 == t.fingerId)
                    {
                        fingerId2 = -1;
                        zoomIsTrue = false;
                    }
                }

                // Once both slots are cleared, the pinch is over and dragging can resume.
                if (fingerId1 == -1 && fingerId2 == -1)
                    zoomIsTrue = false;
            }
        }

    }
}
