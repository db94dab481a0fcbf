using UnityEngine;

/// <summary>
/// Menu button that shows as selected when the menu counter equals its index, and quits the game
/// when joystick button 0 is released.
/// </summary>
public class Exit_Level_Select : MonoBehaviour
{
    SpriteRenderer button;

    public Sprite selected_button;
    public Sprite pushed_button;
    public Sprite released_button;

    LevelSelect_Controller menu_controller;

    public GameObject Menu;

    public int index;

    // Use this for initialization
    void Start()
    {
        button = GetComponent<SpriteRenderer>();
        // Menu must carry a LevelSelect_Controller; its counter is read every frame.
        menu_controller = Menu.GetComponent<LevelSelect_Controller>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only a button whose index equals the counter reacts, so indices should be distinct.
        if (menu_controller.counter == index)
        {
            button.sprite = selected_button;

            //Check if the button is pressed
            if (Input.GetKey(KeyCode.JoystickButton0))
            {
                //If it's pressed, set the sprite that represents the button being pressed
                button.sprite = pushed_button;
            }

            //Check if the Joystick's A button has been pressed
            if (Input.GetKeyUp(KeyCode.JoystickButton0))
            {
                //If it has, quit the game
				Application.Quit();
            }

        }
        else
        {
            // Every non-selected button shows the released sprite.
            button.sprite = released_button;
        }
    }
}
