// Stand-in for the Unity engine (not to be had from a registry): input, time, scenes, saved
// settings, the log, immediate-mode GUI and the drawing components, as plain data with no renderer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, Space, A, C, D, X, RightArrow, JoystickButton0, JoystickButton4, JoystickButton5, JoystickButton7 }

	// What the host holds for a frame: key and button names, and axes; downs and ups come from the change.
	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		internal static HashSet<string> last = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
		public static bool GetKeyDown(KeyCode key) => Down(key.ToString());
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key.ToString()) && last.Contains(key.ToString());

		// The engine's key names: "joystick button 7", "right" (the arrow key).
		public static bool GetKeyDown(string name)
		{
			name = name.Replace(" ", "");
			return Down(name is "up" or "down" or "left" or "right" ? name + "arrow" : name);
		}

		public static bool GetButton(string buttonName) => held.Contains(buttonName);
		public static bool GetButtonDown(string buttonName) => Down(buttonName);
		public static bool GetButtonUp(string buttonName) => !held.Contains(buttonName) && last.Contains(buttonName);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

		static bool Down(string name) => held.Contains(name) && !last.Contains(name);
	}

	public class Event
	{
		public static Event current { get; internal set; }
		public bool isKey { get; internal set; }
		public KeyCode keyCode { get; internal set; }
		public EventType type { get; internal set; }
	}

	// The stand-in runs OnGUI once a frame, as the repaint.
	public enum EventType { Repaint }

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(s => s.name == name);
			if (index < 0)
				Debug.LogError("Level '" + name + "' is not in the build");
			else
				LoadLevel(index);
		}

		public static void LoadLevel(int index) => Engine.pending = index;
		public static void Quit() => Engine.Quitting = true;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the process, and Save writes nothing, unlike
		/// Unity, which keeps them between runs.
		/// </summary>
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, unlike Unity, which reports the real window size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static int depth { get; set; }

		// True in the frame that the host clicks inside position.
		public static bool Button(Rect position, string text) => Engine.click is Vector2 click && position.Contains(click);
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material { get; } = new Material();
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class ParticleSystem : Component
	{
	}

	public class Camera : Behaviour
	{
		public bool orthographic { get; set; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Color color { get; set; } = Color.white;
	}
}
