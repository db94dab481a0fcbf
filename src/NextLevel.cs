/*
 * Loads the scene named LEVEL_TO_LOAD once TIME seconds have passed since this object started.
 */
using UnityEngine;
using System.Collections;

public class NextLevel : MonoBehaviour {

	public string LEVEL_TO_LOAD;
	public int TIME;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (Load_Timer ());
	}

	IEnumerator Load_Timer()
	{
		yield return new WaitForSeconds(TIME);
		Application.LoadLevel(LEVEL_TO_LOAD);
	}
}
