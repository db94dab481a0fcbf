/*
 * Main-menu exit entry: while Menu_Controller's counter equals index it shows the selected sprite,
 * or the pushed sprite while joystick button 0 is held, and on release it opens the confirmation
 * windows and hides the objects in Disable.
 */
using UnityEngine;

public class Exit_Button : MonoBehaviour {

	private SpriteRenderer button;
	public Sprite selected_button;
	public Sprite pushed_button; 
	public Sprite released_button;
	private Menu_Controller menu_controller;
	public GameObject Menu;
	public int index;

	public GameObject[] ConfirmationWindows;
	public GameObject[] Disable;

	void Start ()
	{
		button = GetComponent<SpriteRenderer>();
		menu_controller = Menu.GetComponent<Menu_Controller>();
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
				for(int i = 0; i < ConfirmationWindows.Length; i++)
				{
					ConfirmationWindows[i].SetActive(true);
					// Activated first, then LeanTween fades the window's alpha to 1 over 2
					// seconds.
					LeanTween.alpha(ConfirmationWindows[i].gameObject, 1F, 2F);
				}
				for(int i = 0; i < Disable.Length; i++)
				{
					Disable[i].SetActive(false);
				}
			}
		}
		else
		{
			button.sprite = released_button;
		}
	}
}
