/*
 * Resume entry of a menu. It shows the selected sprite while LevelSelect_Controller's counter
 * equals index and the pushed sprite while joystick button 0 is held. On release it sets timeScale
 * back to 1 and swaps the Enable and Disable sets, reversing what PauseFunction did.
 */
using UnityEngine;

public class Resum_Button : MonoBehaviour
{
	private SpriteRenderer button;
	public Sprite selected_button;
	public Sprite pushed_button;
	public Sprite released_button;

	
	LevelSelect_Controller menu_controller;
	public GameObject Menu;
	public int index;
	public GameObject [] Disable;
	public GameObject [] Enable;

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

			if (Input.GetKeyUp (KeyCode.JoystickButton0))
			{
				// If timeScale stayed at 0, time-driven behaviour in the objects that are shown
				// again would stay frozen.
				Time.timeScale = 1;
				for(int x = 0; x < Enable.Length; x++)
				{
					Enable[x].SetActive(true);
				}
				
				for(int x = 0; x < Disable.Length; x++)
				{
					Disable[x].SetActive(false);
				}				
			}
		}
		
		else
		{
			button.sprite = released_button;
		}
		
		
	}
}
