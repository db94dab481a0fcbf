using UnityEngine;

public class Fade_Sprite : MonoBehaviour
{

	public SpriteRenderer sprite;

	public float minimum;
	public float maximum = 1f;

	public float duration = 5f;

	private float startTime;

	// Use this for initialization
	void Start ()
	{
		startTime = Time.time;
	}

	// Update is called once per frame
	void Update ()
	{
		// t passes 1 after duration seconds; SmoothStep clamps, so alpha then stays at maximum.
		float t = (Time.time - startTime) / duration;
		sprite.color = new Color (1f, 1f, 1f, Mathf.SmoothStep(minimum, maximum, t));
	}
}
