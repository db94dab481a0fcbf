using UnityEngine;
using System.Collections;

public class script_AlarmObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Each enable restarts the 3 s timer, after which the whole object switches off.
	/// </summary>
	void OnEnable(){
		StartCoroutine(Disable(3.0f));
	}
	
	IEnumerator Disable(float timer)
	{
		yield return new WaitForSeconds(timer);
		gameObject.SetActive(false);
	}
}
