/*
 * Dialog choice: while LevelSelect_Controller's counter equals index it shows the selected sprite,
 * or the pushed sprite while joystick button 0 is held. Releasing the button deactivates every
 * object in Disable and then activates every object in Enable, so an object listed in both ends up
 * active.
 */
using UnityEngine;

public class No_Button : MonoBehaviour {

	private SpriteRenderer button;
	public Sprite selected_button;
	public Sprite pushed_button; 
	public Sprite released_button;
	private LevelSelect_Controller menu_controller;
	public GameObject Menu;
	public int index;
	public GameObject[] Disable;
	public GameObject[] Enable;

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
				for(int i = 0; i < Disable.Length; i++)
				{
					Disable[i].SetActive(false);
				}

				for(int i = 0; i < Enable.Length; i++)
				{
					Enable[i].SetActive(true);
				}
			}
		}
		else
		{
			button.sprite = released_button;
		}
	}
}
