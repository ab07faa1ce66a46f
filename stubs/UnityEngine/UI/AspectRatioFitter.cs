// Part of the UnityEngine stand-in: UnityEngine.UI.AspectRatioFitter (keeps its ratio, lays nothing out).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class AspectRatioFitter : UIBehaviour
	{
		[SerializeField] private float m_AspectRatio = 1f;

		public float aspectRatio
		{
			get { return m_AspectRatio; }
			set { m_AspectRatio = value; }
		}
	}
}
