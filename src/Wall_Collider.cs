/*
 * Every frame, chooses the wall's draw order and which collider set is active by whether the
 * player's head marker is below or above the wall in y. When the two y values are equal, neither
 * branch runs and the previous state stays.
 */
using UnityEngine;

public class Wall_Collider : MonoBehaviour
{

	public Transform Player_Head_Checker;
	public GameObject [] UP_COLLIDER;
	public GameObject [] DOWN_COLLIDER;
	public int SORTING_LESS;
	public int SORTING_GREEATER;
	private SpriteRenderer RENDERER;

	// Use this for initialization

	void Start ()
	{
		RENDERER = GetComponent<SpriteRenderer> ();
	}

	// Update is called once per frame
	void Update ()
	{
		if (Player_Head_Checker.position.y < transform.position.y)
		{
			RENDERER.sortingOrder = SORTING_LESS;
			Debug.Log("Less");
			// DOWN_COLLIDER is read with the same index, so it must be at least as long as
			// UP_COLLIDER.
			for(int x = 0; x < UP_COLLIDER.Length; x++)
			{
				UP_COLLIDER[x].SetActive(true);
				DOWN_COLLIDER[x].SetActive(false);
			}
		}

		if (Player_Head_Checker.position.y > transform.position.y)
		{
			RENDERER.sortingOrder = SORTING_GREEATER;
			Debug.Log("Greater");
			for(int x = 0; x < DOWN_COLLIDER.Length; x++)
			{
				DOWN_COLLIDER[x].SetActive(true);
				UP_COLLIDER[x].SetActive(false);
			}
		}
	}
}
