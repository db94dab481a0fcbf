using UnityEngine;

public class LevelSelect_Controller : MonoBehaviour {

	public int counter = 1;
    public static LevelSelect_Controller instance;
	public int max_value;
	private bool isButtonPressed;
	private bool isButtonPressed2;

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
    // Update is called once per frame
    void Update ()
    {


		// Stepping fires only when the axis reaches exactly 1 with its latch clear, so a held
		// stick moves one entry per push.
		if (Input.GetAxis("SixthAxis") == 1 && !isButtonPressed) {
			isButtonPressed = true;
			
			counter += 1;
			// Counter stays within 1 to max_value; with max_value 3, stepping up from 3 gives 1.
			if(counter > max_value)
			{
				counter = 1;
			}
		}
		if (Input.GetAxis("SixthAxis") == -1 && !isButtonPressed2) {
			isButtonPressed2 = true;
			
			counter -= 1;
			if(counter <1)
			{
				counter = max_value;
			}
		}

		if (Input.GetAxis("SixthAxis") < 1) {
			isButtonPressed = false;
		}
		if (Input.GetAxis("SixthAxis") > -1) {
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
