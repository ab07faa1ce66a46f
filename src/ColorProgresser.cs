using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A stat bar on the shark upgrade page (survival time, bite power, speed). It fills to the given
/// percentage and its colour runs from lowColor when empty to highColor when full.
/// </summary>
public class ColorProgresser : MonoBehaviour 
{
	public Image fillBar;
	public Color lowColor = Color.red;
	public Color highColor = Color.green;

	/// <summary>
	/// Percent from 0 to 100; for example 50 fills half the bar in the colour halfway between.
	/// Values outside are clamped.
	/// </summary>
	public void ShowProgress (float percent)
	{
		float t = Mathf.Clamp01 (percent / 100f);
		fillBar.fillAmount = t;
		fillBar.color = Color.Lerp (lowColor, highColor, t);
	}
}
