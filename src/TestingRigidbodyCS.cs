using UnityEngine;

/// <summary>
/// Demo that rotates Sphere1 and then moves it in a loop.
/// </summary>
public class TestingRigidbodyCS : MonoBehaviour {

	// Use this for initialization
	private GameObject ball1;
	void Start () {
		ball1 = GameObject.Find("Sphere1");

		LeanTween.rotateAround(ball1, Vector3.forward, -90, 1f);
		// The one-second delay lets the rotation finish first; setRepeat(-1) repeats the move
		// without end.
		LeanTween.move(ball1, new Vector3(2,0,7),1f).setDelay(1f).setRepeat(-1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
