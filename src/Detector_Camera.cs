/*
 * Within 60 units of CAMERA_POSITION it activates LASERS and HACKER_CAMERA; farther away it
 * deactivates only HACKER_CAMERA and leaves LASERS as they are.
 */
using UnityEngine;

public class Detector_Camera : MonoBehaviour {

	public Transform CAMERA_POSITION;
	public GameObject HACKER_CAMERA;
	public GameObject LASERS;

	void Update ()
	{
		Debug.Log (Vector3.Distance(transform.position, CAMERA_POSITION.position));
		if(Vector3.Distance(transform.position, CAMERA_POSITION.position) < 60)
		{
			LASERS.SetActive(true);
			HACKER_CAMERA.SetActive(true);
		}
		else
		{
			HACKER_CAMERA.SetActive(false);
		}
	}
}
