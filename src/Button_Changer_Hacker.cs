/*
 * Each frame shows the pushed sprite while the input-manager button named BUTTON_NAME is held, and
 * the idle sprite otherwise.
 */
using UnityEngine;

public class Button_Changer_Hacker : MonoBehaviour {

	public string BUTTON_NAME;
	private SpriteRenderer button;
	public Sprite pushed_button; 
	public Sprite idle_button;
				   
	void Start () {
		button = GetComponent<SpriteRenderer>();
	}
	
	void Update () {
		if(Input.GetButton(BUTTON_NAME))
		{
			button.sprite = pushed_button;
		}
		else
		{
			button.sprite = idle_button;
		}
	}
}
