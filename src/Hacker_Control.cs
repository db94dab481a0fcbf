/*
 * Acts only while script_Infiltrator.instance.Get_SwitchCharacters() is true. Then a press of
 * Fire1–Fire4 deactivates that button's DIS objects, activates its ACT objects, passes true to
 * Camera_Movement.Set_Infiltrator and sets press, and releasing any of the four clears press.
 * Other scripts read the flag through Get_PressButton via the instance set in Start.
 */
using UnityEngine;

public class Hacker_Control : MonoBehaviour {

	public static Hacker_Control instance;
	public GameObject[] A_Function_DIS;
	public GameObject[] B_Function_DIS;
	public GameObject[] X_Function_DIS;
	public GameObject[] Y_Function_DIS;

	public GameObject[] A_Function_ACT;
	public GameObject[] B_Function_ACT;
	public GameObject[] X_Function_ACT;
	public GameObject[] Y_Function_ACT;
	/// <summary>
	/// Set by a press of any Fire button and cleared by the release of any of them, so with two
	/// buttons held, letting go of one clears it.
	/// </summary>
	bool press;


	void Start ()
	{
		instance = this;
	}
	
	void Update ()
	{
		// While switching is off, presses and releases are ignored, so press keeps its last value.
		if(script_Infiltrator.instance.Get_SwitchCharacters())
		{
			if(Input.GetButtonDown("Fire3"))
			{
				// The DIS objects are turned off before the ACT objects are turned on, so an
				// object listed in both ends up active.
				for(int i = 0; i < A_Function_DIS.Length; i++)
				{
					A_Function_DIS[i].SetActive(false);
				}
				
				for(int i = 0; i < A_Function_ACT.Length; i++)
				{
					A_Function_ACT[i].SetActive(true);
				}
				Camera_Movement.instance.Set_Infiltrator(true);
				press = true;
			}

			if(Input.GetButtonDown("Fire4"))
			{
				press = true;
				for(int i = 0; i < B_Function_DIS.Length; i++)
				{
					B_Function_DIS[i].SetActive(false);
				}
				
				for(int i = 0; i < B_Function_ACT.Length; i++)
				{
					B_Function_ACT[i].SetActive(true);
				}
				Camera_Movement.instance.Set_Infiltrator(true);
			}
			
			if(Input.GetButtonDown("Fire1"))
			{
				press = true;
				for(int i = 0; i < X_Function_DIS.Length; i++)
				{
					X_Function_DIS[i].SetActive(false);
				}
				
				for(int i = 0; i < X_Function_ACT.Length; i++)
				{
					X_Function_ACT[i].SetActive(true);
				}
				Camera_Movement.instance.Set_Infiltrator(true);
			}
			
			if(Input.GetButtonDown("Fire2"))
			{
				press = true;
				for(int i = 0; i < Y_Function_DIS.Length; i++)
				{
					Y_Function_DIS[i].SetActive(false);
				}
				
				for(int i = 0; i < Y_Function_ACT.Length; i++)
				{
					Y_Function_ACT[i].SetActive(true);
				}
				Camera_Movement.instance.Set_Infiltrator(true);
			}


			if(Input.GetButtonUp("Fire1"))
			{
				press = false;
			}
			
			if(Input.GetButtonUp("Fire2"))
			{
				press = false;
			}

			if(Input.GetButtonUp("Fire3"))
			{
				press = false;
			}

			if(Input.GetButtonUp("Fire4"))
			{
				press = false;
			}
		}
	}

	public bool Get_PressButton()
	{
		return press;
	}
}
