/*
 * Level-select entry: while LevelSelect_Controller's counter equals index it shows the selected
 * sprite, or the pushed sprite while joystick button 0 is held, and on release it loads
 * scene_Level_1.
 */
using UnityEngine;

public class Level_1_Button : MonoBehaviour {
	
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
			
			if(Input.GetKeyUp(KeyCode.JoystickButton0))
			{	
                // Unlike the other level buttons, it checks no saved progress, so this level is
                // always reachable.
                Application.LoadLevel("scene_Level_1");
			}
		}
		else
		{
			button.sprite = released_button;
		}
	}
}
