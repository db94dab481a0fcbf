using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it adds only an empty component.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {



	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
