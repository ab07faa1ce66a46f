/*
 * Whenever the language changes, gives the SpriteRenderer the sprite at the current language index
 * and ignores the text value.
 */
using UnityEngine;

public class SpriteeObserver : Observer {

	public SpriteRenderer targetImg;
	public Sprite[] sourceSprites;

	public override void OnLanguageChanged (string value)
	{
		targetImg.sprite = sourceSprites [LanguageHandler.currentLanguageIndex];
	}

}
