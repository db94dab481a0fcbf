/*
 * Level-select back button: while LevelSelect_Controller's counter equals index it shows the
 * selected sprite, or the pushed sprite while joystick button 0 is held, and releasing that button
 * loads the level-select scene.
 */
using UnityEngine;

public class Back_Button : MonoBehaviour {

	private SpriteRenderer button;
	public Sprite selected_button;
	public Sprite pushed_button; 
	public Sprite released_button;
	private LevelSelect_Controller menu_controller;
	public GameObject Menu;
	public int index;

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
				// Time scale carries over between scenes, so a paused value of 0 would leave the
				// loaded scene frozen.
				Time.timeScale = 1;
				Application.LoadLevel("scene_Level_Select");
			}
		}
		else
		{
			button.sprite = released_button;
		}
	}
}
