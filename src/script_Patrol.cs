/*
 * Runs a guard that paces between two WonderPoints, pausing one second and turning at each end.
 * Pressing A raises Alarm1Activated. While it is set, the guard is forced into GoToAlarm1 every
 * frame until it reaches the fourth alarm waypoint. After a one-second pause it walks three return
 * waypoints back to patrol. Entering any trigger turns it yellow and switches it to Chase, where
 * it stands still. Leaving the trigger turns it blue and returns it to Patrol.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 


public class script_Patrol : MonoBehaviour {
	public enum Patrol_State {Idle, Patrol, Chase, GoToAlarm1, Alarm1ToPatrol};
	public Transform[] WonderPoints;
	
	bool Alarm1Activated;
	
	int wonderPointIndex;  
	
	Animator anim;

	Patrol_State Current_State;
	public GameObject flashlight;

	public Transform[] Alarm1Waypoints;
	public Transform[] BackToPatrolWaypoints;
	
	int Alarm1WaypointIndex;
	int AlarmToPatrolIndex;
	// Use this for initialization
	void Start () {
		Current_State = Patrol_State.Patrol;
		anim = GetComponent<Animator> ();

	}
	
	// Update is called once per frame
	void Update () {
		switch (Current_State) {
		case Patrol_State.Idle:
		{
			Update_Idle_State ();
		}break;
		case Patrol_State.Patrol:
		{
			Update_Patrol_State ();
		}break;
		case Patrol_State.Chase:
		{
			Update_Chase_State ();
		}break;
		case Patrol_State.GoToAlarm1:
		{
			Update_GoToAlarm1_State ();
		}break;
		case Patrol_State.Alarm1ToPatrol:
		{
			Update_Alarm1_To_Patrol_State ();
		}break;
		}

		// Applied after the state has run, so while the flag is set it overrides any other state
		// change made in the frame.
		if (Alarm1Activated) {
			Current_State = Patrol_State.GoToAlarm1;
		}


		if (Input.GetKeyDown (KeyCode.A)) { //Left
			Alarm1Activated = true;			
		}
	}
	
	void Update_Patrol_State () {
		Debug.Log("PEK");
		anim.SetBool ("side_walking", true);
		
		// Arriving at one end turns the guard to face the other end and retargets it. changeState
		// then holds it Idle for one second.
		if (Vector3.Distance (transform.position, WonderPoints[0].position) < 0.1f) {
			transform.localEulerAngles = new Vector3(0f, 0f, 90f);
			wonderPointIndex = 1;
			StartCoroutine(changeState(1, Patrol_State.Patrol));
		}
		
		if (Vector3.Distance (transform.position, WonderPoints[1].position) < 0.1f) {
			transform.localEulerAngles = new Vector3(0f, 0f, -90f);
			wonderPointIndex = 0;
			StartCoroutine(changeState(1, Patrol_State.Patrol));
		}
		transform.position = Vector3.MoveTowards (transform.position, WonderPoints[wonderPointIndex].position, 0.1f);
	}
	
	void Update_Chase_State () {
	}
	
	void Update_Idle_State () {
	}

	void Update_GoToAlarm1_State () {
		// The index is chosen by which waypoint the guard is near, not by counting. At the last
		// waypoint the flag is cleared first, so the override above stops and the one-second pause
		// can run.
		if (Vector3.Distance (transform.position, Alarm1Waypoints [0].position) < 0.1f) {
			Alarm1WaypointIndex = 1;
		}
		
		if (Vector3.Distance (transform.position, Alarm1Waypoints [1].position) < 0.1f) {
			Alarm1WaypointIndex = 2;
		}
		
		if (Vector3.Distance (transform.position, Alarm1Waypoints [2].position) < 0.1f) {
			Alarm1WaypointIndex = 3;
		}
		
		if (Vector3.Distance (transform.position, Alarm1Waypoints [3].position) < 0.1f) {
			Alarm1WaypointIndex = 0;
			Alarm1Activated = false; 
			StartCoroutine(changeState(1f, Patrol_State.Alarm1ToPatrol));
		}
		
		transform.position = Vector3.MoveTowards (transform.position, Alarm1Waypoints[Alarm1WaypointIndex].position, 0.2f);
	}

	void Update_Alarm1_To_Patrol_State () { 
		if (Vector3.Distance (transform.position, BackToPatrolWaypoints [0].position) < 0.1f) {
			// 360 degrees about z is the same as no rotation.
			transform.localEulerAngles = new Vector3(0,0,360);
			AlarmToPatrolIndex = 1;
		}
		
		if (Vector3.Distance (transform.position, BackToPatrolWaypoints [1].position) < 0.1f) {
			AlarmToPatrolIndex = 2;
		}
		
		// Returns straight to Patrol without the one-second pause.
		if (Vector3.Distance (transform.position, BackToPatrolWaypoints [2].position) < 0.1f) {
			AlarmToPatrolIndex = 0; 
			Current_State = Patrol_State.Patrol;
		}
		
		transform.position = Vector3.MoveTowards (transform.position, BackToPatrolWaypoints [AlarmToPatrolIndex].position, 0.1f);
	}
	
	/// <summary>
	/// The Idle during the wait stops all movement. Whatever state is set meanwhile, such as Chase
	/// from a trigger, is replaced by nextState when the wait ends.
	/// </summary>
	IEnumerator changeState (float time, Patrol_State nextState)
	{
		Current_State = Patrol_State.Idle;
		yield return new WaitForSeconds (time);
		Current_State = nextState; 
	}

	/// <summary>
	/// No tag check, so any trigger collider starts Chase.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		Current_State = Patrol_State.Chase;
		GetComponent<Renderer>().material.color = Color.yellow;
	}

	void OnTriggerExit2D(Collider2D other)
	{
		Current_State = Patrol_State.Patrol;
		GetComponent<Renderer>().material.color = Color.blue;
	}


}
