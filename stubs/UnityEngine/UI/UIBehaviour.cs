// Part of the UnityEngine stand-in: UnityEngine.EventSystems.UIBehaviour, the base of every UI component.
namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
		// Lifecycle messages, found by name like any MonoBehaviour's.
		protected virtual void OnEnable() { }

		protected virtual void OnDisable() { }

		public virtual bool IsActive()
		{
			return isActiveAndEnabled;
		}
	}
}
