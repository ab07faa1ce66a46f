/*
 * Whenever the language changes, writes its key's text into a TextMesh.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextObserver3D : Observer
{
	public TextMesh textHolder;

	public override void OnLanguageChanged (string value)
	{
		textHolder.text = value;
	}
}
