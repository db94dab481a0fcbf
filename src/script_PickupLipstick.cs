using UnityEngine;

public class script_PickupLipstick : MonoBehaviour {

	public GameObject UI;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// UI must be assigned, or SetActive throws before the flag is set.
	/// </summary>
	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			UI.SetActive(true);
			script_Infiltrator.hasLipstickGun = true;
			Destroy(gameObject);
		}
	}
}
