using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The LeanTween example scripts are in no scene: each test sets up the object its script needs.
public class TweenExampleTests : World
{
	static Vector3 Turned(Transform t, Vector3 v) => t.rotation * v;

	// The widest swing about x over these seconds, checking that the turn stays about x.
	static float Swing(Transform camera, float seconds)
	{
		float most = 0;
		// Each second is counted as sixty frames.
		for (int frames = (int)(seconds * 60); frames > 0; frames--)
		{
			Engine.Frame();
			Assert.Equal(0, Turned(camera, Vector3.right).y, 4);
			most = Math.Max(most, Math.Abs(Turned(camera, Vector3.up).z));
		}
		return most;
	}

	[Fact]
	public void CameraShakePunchesAboutXThenWindsDownAndEnds()
	{
		Transform camera = new GameObject("Camera").transform;
		camera.gameObject.AddComponent<GeneralCameraShake>();
		float early = Swing(camera, 1);
		Run(3);
		float late = Swing(camera, 1);
		// The swing is still nonzero late on, but under half the early swing.
		Assert.InRange(late, 1e-4f, early / 2);
		Run(3);
		Quaternion ended = camera.rotation;
		Run(1);
		Assert.Equal(ended, camera.rotation);
	}

	[Fact]
	public void GuiButtonClickScalesTheRectBy1_3In025Seconds()
	{
		var gui = new GameObject("GUI").AddComponent<GUISimpleCS>();
		var field = typeof(GUISimpleCS).GetField("bRect", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Engine.Frame();
		// The first click at x 150 falls outside the 100-wide button and leaves it unchanged.
		Engine.Click(150, 25);
		Engine.Frame();
		Assert.Equal(100, ((LTRect)field.GetValue(gui)).rect.width);
		Engine.Click(50, 25);
		Run(0.3f);
		Rect rect = ((LTRect)field.GetValue(gui)).rect;
		// 100 × 1.3 = 130 wide and 50 × 1.3 = 65 high.
		Assert.Equal(130, rect.width, 3);
		Assert.Equal(65, rect.height, 3);
	}

	[Fact]
	public void SphereTurnsThenMovesAgainAndAgainAndLogoTurnsOnce()
	{
		var sphere = new GameObject("Sphere1");
		var logo = new GameObject("LeanTweenLogo");
		new GameObject("Rigidbody").AddComponent<TestingRigidbodyCS>();
		new GameObject("Rotate").AddComponent<TestingRotateAround>();
		Run(0.5f);
		Assert.True(Turned(logo.transform, Vector3.forward).z < -0.99f);
		Run(0.55f);
		Assert.Equal(-1, Turned(sphere.transform, Vector3.right).y, 4);
		Assert.Equal(1, Turned(logo.transform, Vector3.forward).z, 4);
		Run(0.45f);
		Assert.InRange(sphere.transform.position.z, 3f, 4f);
		Run(1);
		Assert.InRange(sphere.transform.position.z, 3f, 4f);
	}

	[Fact]
	public void UiExampleTweensTheButtonOrLogsWithoutOne()
	{
		var error = new StringWriter();
		// The error stream is captured to read the log, then restored before the asserts.
		Console.SetError(error);
		var alone = new GameObject("Alone").AddComponent<UIExampleCS>();
		var holder = new GameObject("Holder");
		var button = (RectTransform)new GameObject("Button", typeof(RectTransform), typeof(Image)).transform;
		holder.AddComponent<UIExampleCS>().button = button;
		// 61/60 s runs just past the one-second mark.
		Run(61 / 60f);
		Console.SetError(new StreamWriter(Console.OpenStandardError()) { AutoFlush = true });
		Assert.Contains("Button not assigned", error.ToString());
		Assert.Equal(Vector3.zero, alone.transform.position);
		Assert.Equal(100, button.anchoredPosition.y, 3);
		Color color = button.GetComponent<Image>().color;
		Assert.Equal((0f, 1f, 0f, 1f), (color.r, color.g, color.b, color.a));
		Assert.Equal(1, holder.transform.position.y, 4);
		Run(2);
		Assert.Equal(new Vector2(200, -100), button.anchoredPosition);
		Assert.Equal(1, Turned(button, Vector3.right).y, 4);
		Run(2.1f);
		Assert.Equal(2, button.localScale.x, 4);
		Assert.Equal(1, Turned(button, Vector3.right).x, 4);
	}
}
