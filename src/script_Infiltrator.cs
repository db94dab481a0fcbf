/*
 * Drives the player character. A direction button idles it for 0.25 seconds, then moves it 0.15
 * units per frame until it leaves a DecisionPoint trigger or hits a Collider. Static flags share
 * key, goal item, lipstick gun and game-over state with other scripts, such as the patrol that
 * sets GameOver. Collecting the goal saves an incremented "Level" count to PlayerPrefs and loads
 * the win scene. Game over reloads the current scene after three seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class script_Infiltrator : MonoBehaviour {

	public enum currentMovement {Idle, MovingLeft, MovingUp, MovingDown, MovingRight}
	public enum weaponPool {none, lipstickGun, smokebomb, laser}

	//Animations
	int currentMove;

	//Lipstick Bullet
	public GameObject LipstickBullet;
	public GameObject Crosshair;

	public static bool hasKey;
	public static bool hasGoalItem;

	public GameObject GameOverUI;
	public GameObject WinUI;
	/// <summary>
	/// Static, so it survives a scene reload; Restart clears it before reloading.
	/// </summary>
	public static bool GameOver;

	public int currentScene;
	public int LEVEL_TO_LOAD_WIN;
	
	weaponPool currentWeapons;
	currentMovement cur_State;
	Animator anim;

	public static script_Infiltrator instance;
    bool SwicthCharacters;
    int LevelCount;
	
	public static bool hasLipstickGun;
	bool hasSmokebomb;
	bool hasLaser;

	public Transform[] targets;  
	private int selectedTarget;

	// Use this for initialization
	void Start () {
        // PlayerPrefs.GetInt returns 0 when "Level" has never been saved.
        LevelCount = PlayerPrefs.GetInt("Level");
		instance = this;
		currentWeapons = weaponPool.none;
		cur_State = currentMovement.Idle;
		anim = GetComponent<Animator> (); 

	}
	
	// Update is called once per frame
	void Update () {

		// hasGoalItem is cleared at once, so this runs only one time per pickup. For example, a
		// stored Level of 2 becomes 3 before the win scene loads 2.5 seconds later.
		if(hasGoalItem && !GameOver)
		{
            WinUI.SetActive(true); 
            hasGoalItem = false;
            
            LevelCount++;
            
            PlayerPrefs.SetInt("Level", LevelCount);
            PlayerPrefs.Save();

            StartCoroutine(NextLevel(2.5f));
		}
		
		if (GameOver) {
			GameOverUI.SetActive (true);
			StartCoroutine(Restart(3, currentScene));
		} 
		
		if (!GameOver) {
			switch (cur_State) {
			case currentMovement.Idle:
				{
					Update_Idle_State ();
				}
				break;
			case currentMovement.MovingLeft:
				{
					Update_MovingLeft_State ();
				}
				break;
			case currentMovement.MovingUp:
				{
					Update_MovingUp_State ();
				}
				break;
			case currentMovement.MovingDown:
				{
					Update_MovingDown_State ();
				}
				break;
			case currentMovement.MovingRight:
				{
					Update_MovingRight_State ();
				}
				break;
			}
			
			// Each case forces the three gadget flags, so only the selected gadget's flag stays
			// true.
			switch (currentWeapons) {
			case weaponPool.none:
				{
					// A picked-up lipstick gun becomes the selected gadget.
					if (hasLipstickGun) currentWeapons = weaponPool.lipstickGun;
					hasSmokebomb = false;
					hasLaser = false;
				}
				break;
			case weaponPool.lipstickGun:
				{
					hasLipstickGun = true;
					hasSmokebomb = false;
					hasLaser = false;
				}
				break;
			case weaponPool.smokebomb:
				{
					hasLipstickGun = false;
					hasSmokebomb = true;
					hasLaser = false;
				}
				break;
			case weaponPool.laser:
				{
					hasLipstickGun = false;
					hasSmokebomb = false;
					hasLaser = true;
				}
				break;
			}
	

			// When Set_Character_Control has passed true, direction buttons are ignored, but
			// gadget keys still work. Left and right mirror the sprite through x scale. Up plays
			// the backwards walk (3) and down the forward walk (2).
			if (!SwicthCharacters) {
				if (Input.GetButtonDown ("Fire1")) { //Left
					transform.localScale = new Vector3 (-1, 1, 1);
					StartCoroutine (changeState (0.25f, currentMovement.MovingLeft, 1));

						
				}
				if (Input.GetButtonDown ("Fire2")) { //Up
						StartCoroutine (changeState (0.25f, currentMovement.MovingUp, 3));
				}
				if (Input.GetButtonDown ("Fire3")) { //Down
						StartCoroutine (changeState (0.25f, currentMovement.MovingDown, 2));
						
				}
				if (Input.GetButtonDown ("Fire4")) { //Right
					transform.localScale = new Vector3 (1, 1, 1);
					StartCoroutine (changeState (0.25f, currentMovement.MovingRight, 1));
						
				}
			}

			// After X or C, the switch clears hasLipstickGun each frame. No key in this script
			// selects none or the lipstick gun again.
			if (Input.GetKeyDown (KeyCode.X)) { // Switch to A Smokebomb
				currentWeapons = weaponPool.smokebomb;
			}
			if (Input.GetKeyDown (KeyCode.C)) { // Switch to a laser
				currentWeapons = weaponPool.laser;
			}
			if (Input.GetKeyDown (KeyCode.Space)) { // Fire the lipstick gun
				
				if(hasLipstickGun){
					// The bullet spawns at the player's position and rotation and is destroyed
					// after one second.
					GameObject projectile = Instantiate (LipstickBullet, transform.position, transform.rotation) as GameObject;
					Destroy(projectile, 1f);
				}
			}
			
			Debug.Log ("Current Weapon: " + currentWeapons);
		}

	}

	IEnumerator NextLevel(float time)
	{
		yield return new WaitForSeconds (time);
		// Loads the win level by its build index.
		Application.LoadLevel (LEVEL_TO_LOAD_WIN);
	}

	
	IEnumerator Restart(float time, int currentScene)
	{
		yield return new WaitForSeconds (time);
		GameOverUI.SetActive (false);
		// Cleared before the reload; otherwise the static flag would show game over again in the
		// new scene.
		GameOver = false;
		Application.LoadLevel (Application.loadedLevel);
	}
	

	public void Set_Character_Control (bool condition) {
        SwicthCharacters = condition;
	}

	public bool Get_SwitchCharacters () {
		return SwicthCharacters;
	}

	/// <summary>
	/// Idles with all walk animations off for the given time, then switches. walkAnimation 1
	/// is sideways, 2 forward, 3 backwards. Overlapping presses end in whichever coroutine finishes
	/// last.
	/// </summary>
	IEnumerator changeState (float time, currentMovement next_State, int walkAnimation) {
		anim.SetBool ("Walk_Forward", false);
		anim.SetBool ("Walk_Backwards", false);
		anim.SetBool ("Walk_Sidewards", false);
		cur_State = currentMovement.Idle;
		yield return new WaitForSeconds (time);
		cur_State = next_State;
		
		if (walkAnimation == 1) {
			anim.SetBool("Walk_Sidewards", true);
		}
		
		if (walkAnimation == 2) {
			anim.SetBool ("Walk_Forward", true);
		}
		
		if (walkAnimation == 3) {
			anim.SetBool ("Walk_Backwards", true);
		}
	}
	
	void Update_Idle_State ()	{
	}
	
	/// <summary>
	/// A fixed per-frame step, so speed depends on frame rate: 0.15 units at 60 fps is 9 units per
	/// second.
	/// </summary>
	void Update_MovingLeft_State () {
		transform.position += new Vector3 (-0.15f, 0, 0);
	}
	
	void Update_MovingUp_State () {
		transform.position += new Vector3 (0, 0.15f, 0);
	}
	
	void Update_MovingDown_State () {
		transform.position += new Vector3 (0, -0.15f, 0);
	}
	
	void Update_MovingRight_State () {
		transform.position += new Vector3 (0.15f, 0, 0);
	}

	/// <summary>
	/// Stops movement but leaves the walk animation bools as they were, unlike a Collider hit.
	/// </summary>
	void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag == "DecisionPoint") {
			Debug.Log("IDLE DAPAT NGATON");
			cur_State = currentMovement.Idle;
		}
	}

	void OnCollisionEnter2D (Collision2D other) {
		if (other.gameObject.tag == "Collider") {
			Debug.Log("IDLE IDLE PLS");
			anim.SetBool("Walk_Forward", false);
			anim.SetBool ("Walk_Backwards", false);
			anim.SetBool ("Walk_Sidewards", false);
			cur_State = currentMovement.Idle;
		}

		if (other.gameObject.tag == "Hazard") {
			GameOver = true;
		}
	}
}
