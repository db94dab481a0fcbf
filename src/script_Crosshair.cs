/*
 * Snaps to the selected target every frame. The right key steps to the next target and wraps back
 * to the first one after the last. A Bullet-tagged trigger destroys the crosshair.
 */
using UnityEngine;

public class script_Crosshair : MonoBehaviour {
	
	public Transform[] targets;
	
	private int selectedTarget;
	
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// This runs before the wrap check, so targets must not be empty.
		transform.position = targets[selectedTarget].position;
		if(Input.GetKeyDown("right"))
		{
			selectedTarget++;	
		}
		if(selectedTarget >=targets.Length)
		{
			selectedTarget = 0;
		}
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "Bullet")
		{
			Destroy(gameObject);	
		}
	}
	
}
