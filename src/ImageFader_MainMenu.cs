/*
 * Alternates two images by alpha. FadeInInfiltrator fades one image in over 2 s, and its
 * completion calls FadeInHacker, which fades the other in and calls back, so once started the loop
 * keeps going. Each step also schedules the image that was shown before to fade out after a 4 s
 * delay.
 */
using UnityEngine;
using System.Collections;

public class ImageFader_MainMenu : MonoBehaviour {

	public static ImageFader_MainMenu instance;
	public int TIMER;
	public GameObject HACKER;
	public GameObject INFILTRATOR;

	// Use this for initialization
	void Start ()
	{
		instance = this;
	}

	public void FadeInInfiltrator()
	{
		LeanTween.alpha(INFILTRATOR.gameObject, 1f, 2f)
			.setOnComplete(FadeInHacker);

		LeanTween.alpha(HACKER.gameObject, 0f, 0.5f)
			.setDelay(4f);
	}


	void FadeInHacker()
	{

		LeanTween.alpha(HACKER.gameObject, 1f, 2f)
			.setOnComplete(FadeInInfiltrator);
		
		LeanTween.alpha(INFILTRATOR.gameObject, 0f, 0.5f)
			.setDelay(4f);
	}

	IEnumerator Hacker()
	{
		yield return new WaitForSeconds (TIMER);
		HACKER.SetActive(true);
		INFILTRATOR.SetActive(false);
		StartCoroutine(Infiltrator());
	}

	IEnumerator Infiltrator()
	{
		yield return new WaitForSeconds (TIMER);
		HACKER.SetActive(false);
		INFILTRATOR.SetActive(true);
		StartCoroutine (Hacker ());
	}
}
