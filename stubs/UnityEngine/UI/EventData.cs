// Part of the UnityEngine stand-in: UnityEngine.EventSystems event data (BaseEventData, PointerEventData)
// handed to the pointer and drag handlers.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 position { get; set; }
		public Vector2 pressPosition { get; set; }
	}
}
