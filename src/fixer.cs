using UnityEngine;

/// <summary>
/// Keeps this object across scene loads; a copy in each loaded scene adds another survivor.
/// </summary>
public class fixer : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {

	}
}
