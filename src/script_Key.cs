using UnityEngine;

public class script_Key : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Key is consumed on first contact; hasKey is static and survives the object.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			script_Infiltrator.hasKey = true;
			Destroy(gameObject);
		}
	}
}
