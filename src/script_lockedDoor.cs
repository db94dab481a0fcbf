using UnityEngine;

public class script_lockedDoor : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnCollisionEnter2D(Collision2D other)
	{
		// The key is not consumed; one key opens every locked door.
		if (other.gameObject.tag == "Player" && script_Infiltrator.hasKey == true)
		{
			Destroy(gameObject);
		}
	}
}
