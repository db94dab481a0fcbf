// Replacement for the LeanTween tweening library (not to be had from a registry), written from the
// scripts' calls: tweens advance on the engine's frames by scaled Time.deltaTime, driven from one
// hidden object that survives scene loads; they wait their delay, end exactly at the target and
// then call their completion once.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum LeanTweenType { linear, punch, easeInBounce, easeInOutElastic }

public class LTRect
{
	public Rect rect;

	public LTRect(float x, float y, float width, float height) { rect = new Rect(x, y, width, height); }
}

public class LTDescr
{
	internal GameObject target;
	internal float time, delay;
	// Summed in double, so that whole frames add up to the tween's time.
	internal double passed;
	internal int repeat = 1;
	internal LeanTweenType ease;
	internal Vector3 to;
	// Reads the start values when the delay is over and gives what applies an eased ratio.
	internal Func<LTDescr, Action<float>> begin;
	internal Action<float> apply;
	internal Action onComplete;
	internal Action<float> onFloat;
	internal Action<Vector3> onVector;
	internal Action<Color> onColor;

	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setOnUpdate(Action<float> onUpdate) { onFloat = onUpdate; return this; }
	public LTDescr setOnUpdate(Action<Vector3> onUpdate) { onVector = onUpdate; return this; }
	public LTDescr setOnUpdate(Action<Color> onUpdate) { onColor = onUpdate; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	// -1 repeats for ever; a count set while running counts the loop under way.
	public LTDescr setRepeat(int repeat) { this.repeat = repeat; return this; }
	// Each loop starts again from the start values, the only way loops run here.
	public LTDescr setLoopClamp() => this;
	public LTDescr setTime(float time) { this.time = time; return this; }
	public LTDescr setTo(Vector3 to) { this.to = to; return this; }

	// False once the tween has ended.
	internal bool Step(float dt)
	{
		passed += dt;
		if (apply == null)
		{
			if (passed < delay)
				return true;
			passed -= delay;
			apply = begin(this);
		}
		apply(Ease(ease, time > 0 ? (float)Math.Min(passed / time, 1) : 1));
		if (passed < time)
			return true;
		if (repeat < 0 || --repeat > 0)
		{
			passed -= time;
			return true;
		}
		onComplete?.Invoke();
		return false;
	}

	static float Ease(LeanTweenType ease, float t)
	{
		switch (ease)
		{
		case LeanTweenType.punch:
			// Out to the full amount and back in shrinking swings, ending where it began.
			return (float)(Math.Sin(t * Math.PI * 4) * (1 - t));
		case LeanTweenType.easeInBounce:
			return 1 - BounceOut(1 - t);
		case LeanTweenType.easeInOutElastic:
			if (t <= 0 || t >= 1)
				return t;
			double wave = Math.Sin((20 * t - 11.125) * 2 * Math.PI / 4.5) / 2;
			return (float)(t < 0.5 ? -Math.Pow(2, 20 * t - 10) * wave : Math.Pow(2, 10 - 20 * t) * wave + 1);
		default:
			return t;
		}
	}

	static float BounceOut(float t)
	{
		if (t < 1 / 2.75f)
			return 7.5625f * t * t;
		if (t < 2 / 2.75f)
			return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
		if (t < 2.5f / 2.75f)
			return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
		return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
	}
}

public static class LeanTween
{
	class Driver : MonoBehaviour
	{
		internal readonly List<LTDescr> tweens = new List<LTDescr>();

		void Update()
		{
			foreach (LTDescr tween in tweens.ToList())
			{
				if ((tween.target != null && tween.target.destroyed) || !tween.Step(Time.deltaTime))
					tweens.Remove(tween);
			}
		}
	}

	static Driver driver;

	static LTDescr add(GameObject target, float time, Vector3 to, Func<LTDescr, Action<float>> begin)
	{
		if (driver == null || driver.gameObject.destroyed)
		{
			var holder = new GameObject("~LeanTween");
			UnityEngine.Object.DontDestroyOnLoad(holder);
			driver = holder.AddComponent<Driver>();
		}
		var tween = new LTDescr { target = target, time = time, to = to, begin = begin };
		driver.tweens.Add(tween);
		return tween;
	}

	// At ratio 0 this is a, at 1 exactly b.
	static float mix(float a, float b, float r) => a * (1 - r) + b * r;
	static Vector3 mix(Vector3 a, Vector3 b, float r) => a * (1 - r) + b * r;

	public static LTDescr alpha(GameObject gameObject, float to, float time) => add(gameObject, time, new Vector3(to, 0, 0), d =>
	{
		SpriteRenderer sprite = gameObject.GetComponent<SpriteRenderer>();
		Color from = sprite.color;
		return r => sprite.color = new Color(from.r, from.g, from.b, mix(from.a, d.to.x, r));
	});

	public static LTDescr moveZ(GameObject gameObject, float to, float time) => add(gameObject, time, new Vector3(to, 0, 0), d =>
	{
		float from = gameObject.transform.position.z;
		return r => { Vector3 p = gameObject.transform.position; p.z = mix(from, d.to.x, r); gameObject.transform.position = p; };
	});

	public static LTDescr moveY(GameObject gameObject, float to, float time) => add(gameObject, time, new Vector3(to, 0, 0), d =>
	{
		float from = gameObject.transform.position.y;
		return r => { Vector3 p = gameObject.transform.position; p.y = mix(from, d.to.x, r); gameObject.transform.position = p; };
	});

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) => add(gameObject, time, to, d =>
	{
		Vector3 from = gameObject.transform.position;
		return r => gameObject.transform.position = mix(from, d.to, r);
	});

	public static LTDescr move(RectTransform rectTransform, Vector3 to, float time) => add(rectTransform.gameObject, time, to, d =>
	{
		Vector3 from = rectTransform.anchoredPosition;
		return r => { Vector3 p = mix(from, d.to, r); rectTransform.anchoredPosition = new Vector2(p.x, p.y); };
	});

	public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time) => turn(gameObject.transform, axis, add, time, false);
	public static LTDescr rotateAround(RectTransform rectTransform, Vector3 axis, float add, float time) => turn(rectTransform, axis, add, time, false);
	public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time) => turn(gameObject.transform, axis, add, time, true);

	// Turns by the part of to.x that this step adds, so a loop or setTo picks up from where it is.
	static LTDescr turn(Transform transform, Vector3 axis, float degrees, float time, bool local) => add(transform.gameObject, time, new Vector3(degrees, 0, 0), d =>
	{
		float done = 0;
		return r =>
		{
			Quaternion step = Quaternion.AngleAxis(d.to.x * r - done, axis);
			transform.rotation = local ? transform.rotation * step : step * transform.rotation;
			done = d.to.x * r;
		};
	});

	public static LTDescr scale(RectTransform rectTransform, Vector3 to, float time) => add(rectTransform.gameObject, time, to, d =>
	{
		Vector3 from = rectTransform.localScale;
		return r => rectTransform.localScale = mix(from, d.to, r);
	});

	public static LTDescr scale(LTRect ltRect, Vector2 to, float time) => add(null, time, to, d =>
	{
		Vector3 from = new Vector3(ltRect.rect.width, ltRect.rect.height, 0);
		return r => { Vector3 size = mix(from, d.to, r); ltRect.rect.width = size.x; ltRect.rect.height = size.y; };
	});

	public static LTDescr value(GameObject gameObject, float from, float to, float time) => add(gameObject, time, Vector3.zero, d => r => d.onFloat?.Invoke(mix(from, to, r)));

	public static LTDescr value(GameObject gameObject, Vector3 from, Vector3 to, float time) => add(gameObject, time, Vector3.zero, d => r => d.onVector?.Invoke(mix(from, to, r)));

	public static LTDescr value(GameObject gameObject, Color from, Color to, float time) => add(gameObject, time, Vector3.zero, d => r =>
		d.onColor?.Invoke(new Color(mix(from.r, to.r, r), mix(from.g, to.g, r), mix(from.b, to.b, r), mix(from.a, to.a, r))));

	public static LTDescr delayedCall(GameObject gameObject, float delayTime, Action callback) => add(gameObject, delayTime, Vector3.zero, d => r => { }).setOnComplete(callback);
}
