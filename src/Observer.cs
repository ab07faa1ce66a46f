/*
 * Base for components that redraw on a language change: while enabled each one is in
 * LanguageHandler.observers, and unless a scene is loading it gets its key's current text at once.
 */
using UnityEngine;

public abstract class Observer:MonoBehaviour
{
	public string key;		

	public void OnEnable ()
	{		
		LanguageHandler.observers.Add (this);
		if (!LanguageHandler.isSceneLoading)
			OnLanguageChanged (LanguageHandler.GetCurrentLanguageText (key));		
	}

	void OnDisable ()
	{
		LanguageHandler.observers.Remove (this);
	}
	public abstract void OnLanguageChanged (string value);

}
