using UnityEngine;

/// <summary>
/// Full-screen texture fade drawn through IMGUI on every OnGUI call.
/// </summary>
public class FadeEffect : MonoBehaviour {

	/// <summary>
	/// Lower GUI.depth draws on top, so -1000 keeps the overlay above other GUI.
	/// </summary>
	int drawDepth = -1000;
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.8f;

	float alpha = 1f;
	int fadeDir = -1;

	void OnGUI()
	{
		// fadeDir -1 fades out the overlay, 1 fades it in; at 0.8 a full fade takes 1.25 s. OnGUI
		// runs for several events a frame, so the fade steps once a frame, on the repaint.
		if (Event.current.type == EventType.Repaint)
			alpha += fadeDir * fadeSpeed * Time.deltaTime;

		alpha = Mathf.Clamp01 (alpha);

		GUI.color = new Color (GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.depth = drawDepth;

		GUI.DrawTexture (new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture); 

	}

	/// <summary>
	/// Returns fadeSpeed so a caller can wait for the fade.
	/// </summary>
	public float BeginFade(int direction)
	{
		fadeDir = direction;
		return (fadeSpeed);
	}
	void OnLevelWasLoaded()
	{
		Debug.Log ("alssosnondof");
		BeginFade (-1);
	}
}
