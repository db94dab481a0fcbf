/*
 * On Start, finds the object named LeanTweenLogo and turns it a full 360° about the up axis over
 * one second.
 */
using UnityEngine;

public class TestingRotateAround : MonoBehaviour {

	// Use this for initialization
	private GameObject ltLogo;
	
	void Awake(){

	}
	void Start () {
		ltLogo = GameObject.Find("LeanTweenLogo");
		LeanTween.rotateAround(ltLogo, Vector3.up, 360f, 1.0f);
	}

}
