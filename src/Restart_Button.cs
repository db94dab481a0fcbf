using UnityEngine;

public class Restart_Button : MonoBehaviour {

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
			
			// On release, restores time stopped by pause and reloads the current scene by its build
			// index, starting it over from its initial state.
			if(Input.GetKeyUp(KeyCode.JoystickButton0))
			{	
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		else
		{
			button.sprite = released_button;
		}
	}
}
