// Part of the UnityEngine stand-in: UnityEngine.UI.RawImage. Keeps the texture it shows and draws nothing.
namespace UnityEngine.UI
{
	public class RawImage : MaskableGraphic
	{
		[SerializeField] private Texture m_Texture;

		public Texture texture
		{
			get { return m_Texture; }
			set { m_Texture = value; }
		}
	}
}
