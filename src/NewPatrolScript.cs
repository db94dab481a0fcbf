/*
 * Moves a guard along waypoint arrays with a state machine run once per frame. It patrols
 * UsualPath in a loop. The A or D keys, or a trigger tagged LeftAlarm or RightAlarm, send it to
 * the matching alarm path and then back along a return path to patrol. Touching the Player sets
 * the static GameOver flag that script_Infiltrator reads in its own Update.
 */
using UnityEngine;

public class newPatrolScript : MonoBehaviour {
	public enum ActionPool {Idle, Patrol, LeftAlarm, RightAlarm, LeftAlarmToPatrol, RightAlarmToPatrol}
	public Transform[] UsualPath;

	public Transform[] Path_To_LeftAlarm;
	public Transform[] Path_To_RightAlarm;

	int LeftAlarmIndex = 0;
	int RightAlarmIndex = 0;

	public Transform[] LeftAlarmToPatrol;
	public Transform[] RightAlarmToPatrol;

	int L_BackToPatrolIndex = 0;
	int R_BackToPatrolIndex = 0;

	int UsualPathIndex = 0;
	ActionPool current_Action;

	Animator anim;
	bool finished;

	/// <summary>
	/// Sign used for the sprite's x scale; it flips on each patrol arrival to mirror the guard.
	/// </summary>
	int x = 1;
	// Use this for initialization
	void Start () {
		current_Action = ActionPool.Patrol;
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {

		switch (current_Action) {
			case ActionPool.Idle:
			{
				Update_Idle_State();
			}break;
			case ActionPool.Patrol:
			{
				Update_Patrol_State();
			}break;
			case ActionPool.LeftAlarm:
			{
				Update_LeftAlarm_State();
			}break;
			case ActionPool.RightAlarm:
			{
				Update_RightAlarm_State();
			}break;
			case ActionPool.LeftAlarmToPatrol:
			{
				Update_LeftAlarmToPatrol_State();
			}break;
			case ActionPool.RightAlarmToPatrol:
			{
				Update_RightAlarmToPatrol_State();
			}break;
			
		}

		// These keys are read after this frame's state has run, so the new state first moves the
		// guard next frame. The alarm index is not reset here, so re-entering a half-walked alarm
		// resumes where it stopped.
		if (Input.GetKeyDown (KeyCode.A)) {
			current_Action = ActionPool.LeftAlarm;
		}
		
		if (Input.GetKeyDown (KeyCode.D)) {
			current_Action = ActionPool.RightAlarm;
		}


	}

	void Update_Idle_State()
	{
	}
    void Update_LeftAlarmToPatrol_State()
    {
        // Only the first two return waypoints are used. Reaching the second makes the index 2,
        // which hands control back to Patrol. The index resets, so this frame's move still targets
        // return waypoint 0.
        if (Vector3.Distance(transform.position, LeftAlarmToPatrol[L_BackToPatrolIndex].position) < 0.2f)
        {
            L_BackToPatrolIndex++;
        }

        if (L_BackToPatrolIndex >= 2)
        {
            L_BackToPatrolIndex = 0;
            current_Action = ActionPool.Patrol;
        }

        transform.position = Vector3.MoveTowards(transform.position, LeftAlarmToPatrol[L_BackToPatrolIndex].position, 0.2f);

    }

    void Update_RightAlarmToPatrol_State()
    {
        if (Vector3.Distance(transform.position, RightAlarmToPatrol[R_BackToPatrolIndex].position) < 0.2f)
        {
            R_BackToPatrolIndex++;
        }

        if (R_BackToPatrolIndex >= 2)
        {
            R_BackToPatrolIndex = 0;
            current_Action = ActionPool.Patrol;
        }

        transform.position = Vector3.MoveTowards(transform.position, RightAlarmToPatrol[R_BackToPatrolIndex].position, 0.2f);
    }

	/// <summary>
	/// Arrival counts within 0.2 units, but the guard steps 0.1 units per frame. With three points
	/// the index runs 0, 1, 2, then wraps from 3 back to 0.
	/// </summary>
	void Update_Patrol_State()
	{
		anim.SetBool ("side_walking", true);

		if (Vector3.Distance (transform.position, UsualPath[UsualPathIndex].position) < 0.2f) {
			UsualPathIndex++;
			x *=-1;
			transform.localScale = new Vector3(x, 1, 1);
			
			if (UsualPathIndex >= UsualPath.Length) {
				UsualPathIndex = 0;
			}
		} 
		transform.position = Vector3.MoveTowards (transform.position, UsualPath [UsualPathIndex].position, 0.1f);
	}

	void Update_LeftAlarm_State()
	{
		finished = false;
		// Walks the first four points of Path_To_LeftAlarm. Reaching the fourth makes the index 4,
		// which switches to the return path and resets the index, so this frame's move targets
		// point 0.
		if (LeftAlarmIndex <= 3 && !finished) {
			if(Vector3.Distance(transform.position, Path_To_LeftAlarm[LeftAlarmIndex].position) <0.2f)
			{
				LeftAlarmIndex++;

			}
		}

		if (LeftAlarmIndex == 4) {
			
			current_Action = ActionPool.LeftAlarmToPatrol;
			LeftAlarmIndex = 0;
		}


		transform.position = Vector3.MoveTowards (transform.position, Path_To_LeftAlarm[LeftAlarmIndex].position, 0.2f);

	}
	void Update_RightAlarm_State()
	{
		finished = false;
		if (RightAlarmIndex <= 3 && !finished) {
			if(Vector3.Distance(transform.position, Path_To_RightAlarm[RightAlarmIndex].position) <0.2f)
			{
				RightAlarmIndex++;
			}
		}
		if (RightAlarmIndex == 4) {
			
			current_Action = ActionPool.RightAlarmToPatrol;
			RightAlarmIndex = 0;
		}


		transform.position = Vector3.MoveTowards (transform.position, Path_To_RightAlarm[RightAlarmIndex].position, 0.2f);
	}

	/// <summary>
	/// Alarm tags switch the state immediately. A Player contact only sets the shared static flag;
	/// this guard keeps its current state.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{

		if(other.gameObject.tag == "LeftAlarm")
		{
			current_Action = ActionPool.LeftAlarm;
		}


		if(other.gameObject.tag == "RightAlarm")
		{
			current_Action = ActionPool.RightAlarm;
		}

		if(other.gameObject.tag == "Player")
		{
			script_Infiltrator.GameOver = true;
		}

	}


}
