using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen stick (UIGame.controls). Pressing and dragging reports the drag from the press point
/// as a direction whose length is at most 1, reached at radius pixels; releasing reports the end.
/// Player listens to controls[0] to steer the shark.
/// </summary>
public class UIJoystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IEndDragHandler, IPointerUpHandler
{
	/// <summary>
	/// Drag distance in pixels that counts as full tilt.
	/// </summary>
	public float radius = 100f;

	/// <summary>
	/// The knob image, moved with the finger within radius.
	/// </summary>
	public RectTransform knob;

	public event Action<Vector2> onDrag;
	public event Action onDragEnd;

	public void OnPointerDown (PointerEventData eventData)
	{
		OnDrag (eventData);
	}

	/// <summary>
	/// For example a drag of (50, 0) with radius 100 gives (0.5, 0); a drag of (300, 400) is
	/// clamped to length 100 and gives (0.6, 0.8).
	/// </summary>
	public void OnDrag (PointerEventData eventData)
	{
		Vector2 drag = eventData.position - eventData.pressPosition;
		Drag (drag.x, drag.y);
	}

	/// <summary>
	/// The finger is x, y pixels away from where it pressed the stick.
	/// </summary>
	public void Drag (float x, float y)
	{
		Vector2 offset = Vector2.ClampMagnitude (new Vector2 (x, y), radius);
		if (knob)
			knob.anchoredPosition = offset;
		if (onDrag != null)
			onDrag (offset / radius);
	}

	/// <summary>
	/// Also called with null by Player.ResetPosition to let go of the stick, so the event data is
	/// not read.
	/// </summary>
	public void OnEndDrag (PointerEventData eventData)
	{
		if (knob)
			knob.anchoredPosition = Vector2.zero;
		if (onDragEnd != null)
			onDragEnd ();
	}

	/// <summary>
	/// A tap without a drag gets no end-drag call, so lifting the finger ends it as well.
	/// </summary>
	public void OnPointerUp (PointerEventData eventData)
	{
		OnEndDrag (eventData);
	}
}
