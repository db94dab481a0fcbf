/*
 * When joystick button 7 is pressed, shows the Enable objects, hides the Disable ones and freezes
 * time with timeScale 0.
 */
using UnityEngine;

public class PauseFunction : MonoBehaviour 
{
	public GameObject [] Enable;
	public GameObject [] Disable;
	
	void Update()
{if(Input.GetKeyDown("joystick button 7"))
		{
		for(int x = 0; x < Enable.Length; x++)
			{
			Enable[x].SetActive(true);
			}
			
		for(int x = 0; x < Disable.Length; x++)
			{
			Disable[x].SetActive(false);
			}
			Time.timeScale = 0;	
		}		
	}
	
}
