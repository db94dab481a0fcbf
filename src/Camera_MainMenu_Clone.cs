/*
 * Runs the main-menu camera without an opening glide. The first Update fades in both titles and
 * starts the ImageFader_MainMenu cycle, and tempCallOnce keeps that from repeating. Level select
 * moves the camera to the second position and fades in the level buttons after the button group
 * rises. ActivateTween here only moves back to the first position, with no fades after it.
 */
using UnityEngine;

public class Camera_MainMenu_Clone : MonoBehaviour {
	
	public static Camera_MainMenu_Clone instance;
	public Transform [] CAMERA_POSITIONS;
	public GameObject [] Titles;
	public GameObject [] LevelSelect_Buttons;
	public GameObject [] Level_Buttons;
	
	int CameraSwitch;
	int CAMERA_SWITCH;
	bool tempCallOnce = true;
	bool reload = false;
	// Use this for initialization
	void Start () 
	{
		instance = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(tempCallOnce)
		{
			LeanTween.alpha (Titles[0].gameObject, 1f, 1f);
			LeanTween.alpha (Titles [1].gameObject, 1f, 1f);
			
			ImageFader_MainMenu.instance.FadeInInfiltrator();
			tempCallOnce = false;
		}
	}
	
	void MoveTONextBattle()
	{
		LeanTween.moveZ (gameObject, CAMERA_POSITIONS [1].transform.position.z, 2f);	
	}
	
	public void CameraSwitchLevelSelect()
	{		
		
		LeanTween.moveZ (gameObject, CAMERA_POSITIONS [1].transform.position.z, 1f);
		
		LeanTween.moveY(LevelSelect_Buttons[0].gameObject, CAMERA_POSITIONS [1].position.y, 2f)
			.setOnComplete(FadeInButtons);
	}
	
	void FadeInButtons()
	{
		for(int x =0; x< Level_Buttons.Length; x++)
		{
			LeanTween.alpha(Level_Buttons[x].gameObject, 1f, 1f);
		}
	}
	
	public void Set_Cam_Integer(int digit)
	{
		CameraSwitch = digit;
	}
	
	public void ActivateTween()
	{		
		LeanTween.moveZ (gameObject, CAMERA_POSITIONS [0].transform.position.z, 2f);
	}
	
}
