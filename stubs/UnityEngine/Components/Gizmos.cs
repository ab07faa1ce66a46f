// Part of the UnityEngine stand-in: Gizmos, the editor's debug drawing; nothing is drawn.
namespace UnityEngine
{
	public sealed class Gizmos
	{
		public static Color color = Color.white;

		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
