using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The full-screen tint (GameManagers.bonusTint) that covers the teleport into and out of the bonus
/// level. FadeIn shows it and brings its alpha up to 1; FadeOut takes it back to 0 and hides it.
/// </summary>
public class Fade : MonoBehaviour 
{
	public float fadeTime = 0.5f;

	public void FadeIn ()
	{
		// A hidden tint starts from clear, whatever alpha it was left or made with.
		if (!gameObject.activeSelf) {
			SetAlpha (GetComponent<Image> (), 0f);
			gameObject.SetActive (true);
		}
		StopAllCoroutines ();
		StartCoroutine (FadeTo (1f));
	}

	public void FadeOut ()
	{
		// Fading out a tint that is not shown just leaves it hidden.
		if (!gameObject.activeInHierarchy)
			return;
		StopAllCoroutines ();
		StartCoroutine (FadeTo (0f));
	}

	/// <summary>
	/// Moves the alpha from where it is to the target over fadeTime; at 0 the tint is hidden.
	/// </summary>
	IEnumerator FadeTo (float alpha)
	{
		Image tint = GetComponent<Image> ();
		float from = tint.color.a;
		for (float t = 0; t < fadeTime; t += Time.deltaTime) {
			SetAlpha (tint, Mathf.Lerp (from, alpha, t / fadeTime));
			yield return null;
		}
		SetAlpha (tint, alpha);
		if (alpha == 0f)
			gameObject.SetActive (false);
	}

	void SetAlpha (Image tint, float alpha)
	{
		Color c = tint.color;
		c.a = alpha;
		tint.color = c;
	}
}
