/*
 * Moves the camera between an orthographic Idle view and two perspective transition states, which
 * joystick buttons 4 and 5 start only from Idle. Each frame in a transition state eases z one step
 * toward a target and starts another slide coroutine. Each slide waits 1.5 s, eases x one step and
 * starts a zoom, which waits 1 s more, eases z toward MAIN_Z and sets the state back to Idle.
 * Other scripts reach this component through the static instance.
 */
using UnityEngine;
using System.Collections;

public class Camera_Movement : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so it is null until this component has started; if several exist, the
	/// last one started wins.
	/// </summary>
	public static Camera_Movement instance;

	public Transform INFILTRATOR_CAMERA;
	public Transform HACKER_CAMERA;
	public Transform MAIN_Z;
	/// <summary>
	/// Multiplier on Time.deltaTime in the slide and zoom lerps; at 60 fps the factor is 4 × 0.0167
	/// ≈ 0.067 of the remaining distance per step.
	/// </summary>
	private float SPEED = 4F;
	private bool Infiltrator = true;
	public GameObject INFILTRATOR_PLAYER;
	public GameObject HACKER_PLAYER;
	public GameObject LASERS;

	enum Camera_State{Infiltrator, Hacker, Idle}; 
	Camera_State Current_State;

	void Start ()
	{
		instance = this;
		// Starts at MAIN_Z's depth, the same depth both zoom coroutines ease back toward.
		transform.position = new Vector3(transform.position.x, transform.position.y, MAIN_Z.position.z);
		Current_State = Camera_State.Idle;
	}
	
	void Update ()
	{
		switch(Current_State)
		{
		case Camera_State.Hacker:
			Camera_Hacker();
			break;

		case Camera_State.Infiltrator:
			Camera_InFiltrator();
			break;

		case Camera_State.Idle:
			Camera_Idle();
			break;
		}

		Debug.Log(Current_State);

		if(Input.GetKeyDown(KeyCode.JoystickButton4) && Current_State == Camera_State.Idle)
		{
			// Ends the last transition's queued slides and zooms, so they cannot pull the camera
			// back or reset this transition to Idle.
			StopAllCoroutines();
			script_Infiltrator.instance.Set_Character_Control(false);
			LASERS.SetActive(true);
			Current_State = Camera_State.Infiltrator;
			Debug.Log("Infiltrator");
		}

		// Mirrors the infiltrator switch with the opposite flag to Set_Character_Control, hides
		// the lasers and shows the hacker player.
		if(Input.GetKeyDown(KeyCode.JoystickButton5) && Current_State == Camera_State.Idle)
		{
			StopAllCoroutines();
			script_Infiltrator.instance.Set_Character_Control(true);
			LASERS.SetActive(false);
			HACKER_PLAYER.SetActive(true);
			Current_State = Camera_State.Hacker;
			Debug.Log("Hacker");
		}
	}

	public void Set_Infiltrator(bool condition)
	{
		Infiltrator = condition;
	}

	void Camera_Idle()
	{
		// Only Idle is orthographic; both transition states use perspective so that moving along z
		// visibly zooms the view.
		camera.orthographic = true;
	}

	void Camera_InFiltrator()
	{
		camera.orthographic = false;
		// A Lerp with factor Time.deltaTime covers about 1/60 of the remaining z gap per frame at
		// 60 fps, so the camera approaches the target without exactly reaching it.
		transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Lerp(transform.position.z, HACKER_CAMERA.position.z, Time.deltaTime));
		// Runs on every frame in this state, so many slide coroutines overlap, each acting 1.5 s
		// after its own start.
		StartCoroutine(InfiltratorSlide());
	}

	void Camera_Hacker()
	{
		camera.orthographic = false;
		transform.position = new Vector3(transform.position.x, transform.position.y, Mathf.Lerp(transform.position.z, INFILTRATOR_CAMERA.position.z, Time.deltaTime));
		StartCoroutine(HackerSlide());
	}

	IEnumerator HackerSlide()
	{
		// WaitForSeconds counts scaled time, so with a time scale of 0 the transition never
		// completes.
		yield return new WaitForSeconds(1.5F);
		StartCoroutine (HackerZoom ());
		// Only a single lerp step on x; the motion comes from the many overlapping coroutines each
		// taking one step.
		transform.position = new Vector3 (Mathf.Lerp (transform.position.x, HACKER_CAMERA.position.x, Time.deltaTime * SPEED), transform.position.y, transform.position.z);
	}

	IEnumerator HackerZoom()
	{
		yield return new WaitForSeconds(1);
		transform.position = new Vector3 (transform.position.x, transform.position.y, Mathf.Lerp (transform.position.z, MAIN_Z.position.z, Time.deltaTime* SPEED));
		// Returning to Idle stops Update from starting more coroutines and lets buttons 4 and 5
		// trigger a transition again.
		Current_State = Camera_State.Idle;
	}
	

	IEnumerator InfiltratorSlide()
	{
		yield return new WaitForSeconds(1.5F);
		StartCoroutine (InfiltratorZoom ());
		transform.position = new Vector3 (Mathf.Lerp (transform.position.x, INFILTRATOR_CAMERA.position.x, Time.deltaTime * SPEED), transform.position.y, transform.position.z);
	}
	
	IEnumerator InfiltratorZoom()
	{
		yield return new WaitForSeconds(1);
		transform.position = new Vector3 (transform.position.x, transform.position.y, Mathf.Lerp (transform.position.z, MAIN_Z.position.z, Time.deltaTime* SPEED));
		Current_State = Camera_State.Idle;
	}

}
