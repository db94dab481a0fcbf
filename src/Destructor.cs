/*
 * Starts two independent timers together. After BLACK_TIME seconds the black image appears. After
 * TIME seconds every listed object is destroyed and the logo is shown. Neither timer waits on the
 * other, so which happens first depends only on the two values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Destructor : MonoBehaviour {

	public int TIME;
	public int BLACK_TIME;
	public GameObject BLACK_IMAGE;
	public List<GameObject> OBJ_TO_DESTROY;
	public GameObject GGJ_LOGO;
	// Use this for initialization
	void Start () {
		StartCoroutine(Activator());
		StartCoroutine(Destroyer());
	}

	IEnumerator Activator()
	{
		yield return new WaitForSeconds (BLACK_TIME);
		BLACK_IMAGE.SetActive(true);
	}

	IEnumerator Destroyer()
	{
		yield return new WaitForSeconds(TIME);

		for(int i = 0; i < OBJ_TO_DESTROY.Count;i++)
		{
			Destroy(OBJ_TO_DESTROY[i]);
		}
		GGJ_LOGO.SetActive(true);

	}
}
