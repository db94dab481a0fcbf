/*
 * Demonstrates LeanTween on a UI button. Start runs four one-second value tweens together: the
 * anchored position, a logged float, this object's position and the Image color. It then queues a
 * move, a rotation, a doubling of scale and an elastic counter-rotation, starting at 1, 2, 3 and 4
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIExampleCS : MonoBehaviour
{
    public RectTransform button;

    void Start()
    {
        if (button == null)
        {
            Debug.LogError("Button not assigned! Create a new button via Hierarchy->Create->UI->Button. Then assign it to the button variable");
            return;
        }


        // A value tween changes nothing by itself; its onUpdate callback applies each interpolated
        // value, here the x and y of the Vector3 to the anchored position.
        LeanTween.value(button.gameObject, button.anchoredPosition, new Vector2(200f, 100f), 1f).setOnUpdate((Vector3 val) =>
        {
            button.anchoredPosition = new Vector2(val.x, val.y);
        });
        LeanTween.value(gameObject, 1f, 0.5f, 1f).setOnUpdate((float volume) =>
        {
            Debug.Log("volume:" + volume);
        });
        LeanTween.value(gameObject, transform.position, ((gameObject.transform.position) + new Vector3(0f, 1f, 0f)), 1f).setOnUpdate((Vector3 val) =>
        {
            gameObject.transform.position = val;
        });
        LeanTween.value(gameObject, Color.red, Color.green, 1f).setOnUpdate((Color val) =>
        {
            // Looks up the Image on every update, so the button must carry an Image component for
            // the color to change.
            Image sr = (Image)button.GetComponent(typeof(Image));
            sr.color = val;
        });

        LeanTween.move(button, new Vector3(200f, -100f, 0f), 1f).setDelay(1);
        LeanTween.rotateAround(button, Vector3.forward, 90f, 1f).setDelay(2);
        LeanTween.scale(button, button.localScale * 2f, 1f).setDelay(3);
        LeanTween.rotateAround(button, Vector3.forward, -90f, 1f).setDelay(4).setEase(LeanTweenType.easeInOutElastic);
    }
}
