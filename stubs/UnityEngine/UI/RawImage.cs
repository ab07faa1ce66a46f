// Part of the UnityEngine stand-in: UnityEngine.UI.RawImage (draws nothing).
namespace UnityEngine.UI
{
	public class RawImage : MaskableGraphic
	{
	}
}
