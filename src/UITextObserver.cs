/*
 * Whenever the language changes, writes its key's text into a UI Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextObserver : Observer
{
	public Text textHolder;

	public override void OnLanguageChanged (string value)
	{
		textHolder.text = value;
	}
}
