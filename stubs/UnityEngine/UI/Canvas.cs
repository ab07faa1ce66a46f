// Part of the UnityEngine stand-in: UnityEngine.Canvas, the root of a UI page (renders nothing).
namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
	}
}
