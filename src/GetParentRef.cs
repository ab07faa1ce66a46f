/*
 * Exposes scene references through a static instance, which Awake sets to the most recently
 * awakened component.
 */
using UnityEngine;

public class GetParentRef : MonoBehaviour
{
	public AI_Manager mainParentScript;

	public Transform JetSkiCharacter;

	public Transform JetSki;

	public Animator mainParentAnim;

	public static GetParentRef mee;

	private void Awake()
	{
		mee = this;
	}

	private void Start()
	{
	}
}
