/*
 * Drives the main-menu camera with LeanTween. On start it glides along z to the first stored
 * position, then fades in both titles and starts ImageFader_MainMenu's alternating fade.
 * CameraSwitchLevelSelect, which Start_Button reaches through the static instance, moves the
 * camera to the second position and fades in every level button once the level-select group has
 * risen.
 */
using UnityEngine;

/// <summary>
/// Main menu camera; CAMERA_POSITIONS needs at least two entries and Titles two.
/// </summary>
public class Camera_MainMenu : MonoBehaviour {

	public static Camera_MainMenu instance;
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
		// Whichever Camera_MainMenu ran Start last is the one that callers reach through instance.
		instance = this;
		LeanTween.moveZ (gameObject, CAMERA_POSITIONS [0].transform.position.z, 2f)
			.setOnComplete(onFade1stButton);
	}

	void onFade1stButton()
	{
		//First Button

		LeanTween.alpha (Titles[0].gameObject, 1f, 1f);
		LeanTween.alpha (Titles [1].gameObject, 1f, 1f);

		ImageFader_MainMenu.instance.FadeInInfiltrator();
	}

	void MoveTONextBattle()
	{
		LeanTween.moveZ (gameObject, CAMERA_POSITIONS [1].transform.position.z, 2f);	
	}

	void Update () 
	{
	}

	public void CameraSwitchLevelSelect()
	{		
			LevelSelect_Buttons[0].SetActive(true);

			LeanTween.moveZ (gameObject, CAMERA_POSITIONS [1].transform.position.z, 1f);

			// The button group, not the camera, moves to the second position's y. FadeInButtons
			// runs only after this 2 s move ends.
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
		LeanTween.moveZ (gameObject, CAMERA_POSITIONS [0].transform.position.z, 2f)
			.setOnComplete(onFade1stButton);
	}

	public void SetReaload(bool condition)
	{
		reload = condition;
	}

	void Reload()
	{
		if(reload == true)
		{
			ActivateTween();
			// Clearing the flag after one replay means each SetReaload(true) triggers
			// ActivateTween at most once.
			reload = false;
		}
	}

}
