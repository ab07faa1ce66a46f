/*
 * Keeps a language dropdown in step with LanguageHandler: it starts at the current language index,
 * and a new choice passes the selected caption text to SetLanguageIndex.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLanguageHandler:MonoBehaviour
{
	public Dropdown dropDownListMultiLanguage;
	void Awake(){
		dropDownListMultiLanguage.value = LanguageHandler.currentLanguageIndex;
	}
	public void SelectLanguage ()
	{		
		LanguageHandler.Instance.SetLanguageIndex (dropDownListMultiLanguage.captionText.text);	
	}
}
