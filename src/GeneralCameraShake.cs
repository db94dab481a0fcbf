/*
 * Shakes this object with an endlessly looping punch rotation, then after three seconds eases the
 * shake out until it stops repeating.
 */
using UnityEngine;

public class GeneralCameraShake : MonoBehaviour {
	
	LTDescr tween1, tween2;

	void Start () {
		
		tween2 = LeanTween.rotateAroundLocal(gameObject, Vector3.right, 3, 0.25f).setEase(LeanTweenType.punch).setLoopClamp().setRepeat(-1).setDelay(0.05f);
		
		LeanTween.delayedCall (gameObject, 3, stopShake);
	}
	void stopShake(){
		// As val goes from 1 to 4, each loop lengthens from 0.25 to 1 second and the target
		// shrinks to a quarter.
		LeanTween.value(gameObject, 1.0f, 4.0f, 2f).setOnUpdate( (float val)=>{
			tween2.setTime(val*0.25f);
			tween2.setTo(Vector3.right*(1.0f/val));
		}).setEase(LeanTweenType.easeInBounce).setOnComplete(()=>{
			tween2.setRepeat(1);
			Debug.Log("finished");
		});
		
	}
	
}
