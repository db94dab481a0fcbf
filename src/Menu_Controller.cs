using UnityEngine;

public class Menu_Controller : MonoBehaviour {
	public int counter = 1;
	public static Menu_Controller instance;
	public int max_value;
	private bool isButtonPressed;
	private bool isButtonPressed2;
	
	// Use this for initialization
	void Start () {
		instance = this;
	}
	void OnGUI()
	{
		//First we grab the event from the current GUI context.
		Event e = Event.current;
		if (e.isKey)
		{
			// Print out to the console the keyboard event.
			Debug.Log(e.keyCode);
		}
	}
	
	private int downCount = 0;
	public bool GetButtonDown() 
	{
		if(downCount >= 1) 
		{
			return false;
		} 
		else 
		{
			downCount++;
			return bDown;
		}
	}
	bool bDown = false;
	// Update is called once per frame
	void Update ()
	{
		// A positive push lowers the counter and a negative push raises it, the reverse of the
		// level-select axis.
		if (Input.GetAxis("SeventhAxis") == 1 && !isButtonPressed) {
			Debug.Log("AAAAAAAAAAAAAAAA 1");
			isButtonPressed = true;
			
			
			Debug.Log("INPUT AXIS" + Input.GetAxis("SeventhAxis") +this.GetButtonDown());
			counter -= 1;

			if(counter <1)
			{
				counter = max_value;
			}
		}
		if (Input.GetAxis("SeventhAxis") == -1 && !isButtonPressed2) {
			Debug.Log("AAAAAAAAAAAAAAAA -1");
			isButtonPressed2 = true;
			
			counter += 1;
			if(counter > max_value)
			{
				counter = 1;
			}
		}

		// Each latch clears only once the axis leaves full deflection, so the stick must come back
		// before the next step.
		if (Input.GetAxis("SeventhAxis") < 1) {
			isButtonPressed = false;
			
		}
		if (Input.GetAxis("SeventhAxis") > -1) {
			isButtonPressed2 = false;
			
		}
			
		
		if (Input.GetKey(KeyCode.Space)){
			Debug.Log(counter);
		}
	}
	private int Get_Menu_Count()
	{
		return counter;
	}
	
}
