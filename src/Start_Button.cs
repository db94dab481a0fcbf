/*
 * Start entry of the main menu. It is highlighted while Menu_Controller's counter equals index and
 * shows the pushed sprite while joystick button 0 is held. On release it triggers the camera's
 * level-select move.
 */
using UnityEngine;

public class Start_Button : MonoBehaviour
{
	private SpriteRenderer button;
	public Sprite selected_button;
	public Sprite pushed_button;
	public Sprite released_button;
	
	Menu_Controller menu_controller;
	public GameObject Menu;
	public int index;

	// Use this for initialization
	void Start ()
	{
		button = GetComponent<SpriteRenderer> ();
		menu_controller = Menu.GetComponent<Menu_Controller> ();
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

			if(Input.GetKeyUp(KeyCode.JoystickButton0))
			{
				// Works only if a Camera_MainMenu has run Start, since instance is set there.
				Camera_MainMenu.instance.CameraSwitchLevelSelect();
			}
		}
		
		else
		{
			button.sprite = released_button;
		}
	}
}
