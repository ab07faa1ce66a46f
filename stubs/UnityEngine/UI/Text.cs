// Part of the UnityEngine stand-in: UnityEngine.UI.Text. Keeps its text and draws nothing.
namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		// Host hook, not Unity API: raised by the text setter when the text changes, so the host
		// can print which Text changed.
		public static event System.Action<Text> changed;

		[SerializeField] private string m_Text = string.Empty;

		// As Unity, null is stored as the empty string.
		public virtual string text
		{
			get { return m_Text; }
			set
			{
				string newText = value ?? string.Empty;
				if (m_Text == newText)
					return;
				m_Text = newText;
				System.Action<Text> handler = changed;
				if (handler != null)
					handler(this);
			}
		}
	}
}
