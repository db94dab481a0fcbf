/*
 * Level-select entry: while LevelSelect_Controller's counter equals index it shows the selected
 * sprite, or the pushed sprite while joystick button 0 is held, and on release it may load
 * LevelToLoad.
 */
using UnityEngine;

public class Level_3_Button : MonoBehaviour {
	
	private SpriteRenderer button;
	public Sprite selected_button;
	public Sprite pushed_button; 
	public Sprite released_button;
	private LevelSelect_Controller menu_controller;
	public GameObject Menu;
	public int index;
	public string LevelToLoad;
	
	void Start ()
	{
		button = GetComponent<SpriteRenderer>();
		menu_controller = Menu.GetComponent<LevelSelect_Controller>();
	}
	
	void Update ()
	{
		if(menu_controller.counter == index)
		{
			button.sprite = selected_button;
			
			if(Input.GetKey(KeyCode.JoystickButton0))
			{
				button.sprite = pushed_button;
			}
			
            // Loads only when the saved "Level" value is exactly 3; GetInt returns 0 for a missing
            // key, so a fresh save is blocked, and so is a value of 2.
            if (Input.GetKeyUp(KeyCode.JoystickButton0) && PlayerPrefs.GetInt("Level") == 3)
			{	
				Application.LoadLevel(LevelToLoad);
			}
		}
		else
		{
			button.sprite = released_button;
		}
	}
}
