using UnityEngine;

public class script_breakableWall : MonoBehaviour {

	bool PlayerInRange;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// ThirdAxis must be defined in Input settings; any positive value breaks the wall.
		if(PlayerInRange)
		{
			if(Input.GetAxis("ThirdAxis") > 0f)
			{
			Destroy(this.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Set on entry and cleared on exit, so range holds only while the player is near.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "Player")
		{
			PlayerInRange = true;
		}
	}

	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.tag == "Player")
		{
			PlayerInRange = false;
		}
	}
}
