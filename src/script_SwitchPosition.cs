/*
 * Every frame, shows Positions1 when x is 1 and Positions2 when x is -1.
 */
using UnityEngine;

public class script_SwitchPosition : MonoBehaviour {
	
	public GameObject Positions1;
	public GameObject Positions2;
	private int x =1;
	// Use this for initialization

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(x== 1)
		{
			Positions1.SetActive(true);
			Positions2.SetActive(false);
		}
		
		if(x==-1)
		{
			Positions1.SetActive(false);
			Positions2.SetActive(true);
		}
	
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.tag == "Player")
		{
			// Flips on each exit: starting from 1, the first exit gives -1 and the second gives 1
			// again.
			x = x*-1;
		}
		
	}
}
