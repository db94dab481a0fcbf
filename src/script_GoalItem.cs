using UnityEngine;

public class script_GoalItem : MonoBehaviour {
	
	public bool ShouldIDie;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Sets the static flag shared by every level; ShouldIDie false lets it be touched again.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			script_Infiltrator.hasGoalItem = true;
			if(ShouldIDie){
				Destroy(gameObject);
			}
		}
	}
}
