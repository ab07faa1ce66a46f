/*
 * Whenever the language changes, shows the sprite listed at the current language's index and
 * ignores the text value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageObserver:Observer
{
	public Image targetImg;
	public Sprite[] sourceSprites;

	public override void OnLanguageChanged(string value){
		targetImg.sprite = sourceSprites[LanguageHandler.currentLanguageIndex];
	}

}
