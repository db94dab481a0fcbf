/*
 * Draws a "Scale" button whose rect LeanTween enlarges by 30% on each click.
 */
using UnityEngine;

public class GUISimpleCS : MonoBehaviour {

	[SerializeField]
	LTRect bRect = new LTRect(0f, 0f, 100f, 50f);

	void OnGUI () {


		if(GUI.Button(bRect.rect, "Scale")) {
			LeanTween.scale(bRect, new Vector2(bRect.rect.width,bRect.rect.height) * 1.3f, 0.25f);
		}
	}

}
