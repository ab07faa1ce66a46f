// Part of the UnityEngine stand-in: UnityEngine.EventSystems event data (BaseEventData, PointerEventData)
// handed to the pointer and drag handlers.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		protected readonly EventSystem eventSystem;

		public BaseEventData(EventSystem eventSystem)
		{
			this.eventSystem = eventSystem;
		}

		public bool used { get; private set; }

		public void Use()
		{
			used = true;
		}
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem)
		{
		}

		public int pointerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public bool dragging { get; set; }
	}
}
