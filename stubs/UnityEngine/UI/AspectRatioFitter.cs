// Part of the UnityEngine stand-in: UnityEngine.UI.AspectRatioFitter (lays nothing out).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class AspectRatioFitter : UIBehaviour
	{
	}
}
