/*
 * Jitters a transform randomly around the local position taken in OnEnable while shakeDuration is
 * above zero, counting it down by deltaTime times decreaseFactor each frame, then snaps back.
 */
using UnityEngine;

public class ObjectShake : MonoBehaviour
{
    public Transform camTransform;
    public float shakeDuration;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;
    private Vector3 originalPos;

    private void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    private void OnEnable()
    {
        originalPos = camTransform.localPosition;
    }

    private void Update()
    {
        if (shakeDuration > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            // Clears any negative overshoot and restores the rest position; with decreaseFactor 1,
            // a duration of 0.5 shakes for about half a second.
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}
