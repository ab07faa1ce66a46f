/*
 * Draws a smoothed frame time and frame rate in the top-left corner with the immediate-mode GUI.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
	float deltaTime = 0.0f;
	
	public FPSDisplay() 
	{

	}
	
	void Update ()
	{
		// Exponential average: each frame moves a tenth of the way toward the latest unscaled
		// delta.
		deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
	}
	
	void OnGUI ()
	{
		int width = Screen.width, height = Screen.height;

		GUIStyle style = new GUIStyle();
		
		Rect rect = new Rect(0, 0, width, height * 2 / 100);
		style.alignment = TextAnchor.UpperLeft;
		// Text height is 2% of the screen height, which is 21 pixels at 1080.
		style.fontSize = height * 2 / 100;
		style.normal.textColor = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
		GUI.Label(rect, text, style);
	}
}
