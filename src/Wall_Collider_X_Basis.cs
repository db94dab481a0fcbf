using UnityEngine;

/// <summary>
/// Wall sorts and switches colliders depending on whether the player's head is left or right of it.
/// </summary>
public class Wall_Collider_X_Basis : MonoBehaviour
{

	public Transform Player_Head_Checker;
	public GameObject [] LEFT_COLLIDER;
	public GameObject [] RIGHT_COLLIDER;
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
		if (Player_Head_Checker.position.x < transform.position.x)
		{
			RENDERER.sortingOrder = SORTING_LESS;
			Debug.Log("Less in X");
			// RIGHT_COLLIDER needs at least as many entries as LEFT_COLLIDER.
			for(int x = 0; x < LEFT_COLLIDER.Length; x++)
			{
				LEFT_COLLIDER[x].SetActive(true);
				RIGHT_COLLIDER[x].SetActive(false);
			}
		}
		
		if (Player_Head_Checker.position.x > transform.position.x)
		{
			RENDERER.sortingOrder = SORTING_GREEATER;
			Debug.Log("Greater in X");
			// LEFT_COLLIDER needs at least as many entries as RIGHT_COLLIDER.
			for(int x = 0; x < RIGHT_COLLIDER.Length; x++)
			{
				RIGHT_COLLIDER[x].SetActive(true);
				LEFT_COLLIDER[x].SetActive(false);
			}
		}
	}
}
