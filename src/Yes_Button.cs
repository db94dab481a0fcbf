/*
 * Quit entry of a menu. It shows the selected sprite when LevelSelect_Controller's counter matches
 * index and the pushed sprite while button 0 is held. It quits the application when button 0 is
 * released.
 */
using UnityEngine;

public class Yes_Button : MonoBehaviour
{
	private SpriteRenderer button;
	public Sprite selected_button;
	public Sprite pushed_button;
	public Sprite released_button;
	
	
	LevelSelect_Controller menu_controller;
	public GameObject Menu;
	public int index;

	// Use this for initialization
	void Start ()
	{
		button = GetComponent<SpriteRenderer> ();
		menu_controller = Menu.GetComponent<LevelSelect_Controller> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(menu_controller.counter == index)
		{
			button.sprite = selected_button;
			
			if(Input.GetKey(KeyCode.JoystickButton0))
			{
				button.sprite = pushed_button;
			}
			// GetKeyUp is true only on the release frame, so the quit is requested once.
			if (Input.GetKeyUp(KeyCode.JoystickButton0))
			{Application.Quit();}
		}
		
		else
		{
			button.sprite = released_button;
		}
	}
}
