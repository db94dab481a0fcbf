// Stand-in for the Unity engine's player loop (not to be had from a registry): the host registers
// scenes, loads one and runs frames of 1/60 s with the inputs it holds. Each frame: Start for new
// scripts, Update, coroutines, 2D contacts, OnGUI, then destroys and a requested scene load.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int? pending;
		internal static Vector2? click;
		internal static double clock;
		internal static int frame;
		static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static bool Quitting { get; internal set; }
		public static IEnumerable<GameObject> Objects => objects.ToList();
		public static string Scene => scenes[Application.loadedLevel].name;

		// A clean world: no objects, scenes, inputs, saved settings or time.
		public static void Reset()
		{
			objects.ToList().ForEach(Remove);
			scenes.Clear();
			doomed.Clear();
			touching.Clear();
			pending = null;
			click = null;
			clock = 0;
			frame = 0;
			Quitting = false;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.held.Clear();
			Input.last.Clear();
			Input.axes.Clear();
			PlayerPrefs.ints.Clear();
			GUI.color = Color.white;
			Application.loadedLevel = 0;
		}

		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		public static void Load(string name)
		{
			Application.LoadLevel(name);
			if (pending != null)
				LoadPending();
		}

		// Takes a template out of the world, as a prefab is: only its copies play.
		public static GameObject Prefab(GameObject template)
		{
			objects.Remove(template);
			return template;
		}

		// A click at this screen point in the next frame's OnGUI.
		public static void Click(float x, float y) => click = new Vector2(x, y);

		// One frame holding these inputs: key and button names, or axes as "Name=value".
		public static void Frame(params string[] held)
		{
			(Input.last, Input.held) = (Input.held, Input.last);
			Input.held.Clear();
			Input.axes.Clear();
			foreach (string input in held)
			{
				string[] parts = input.Split('=');
				if (parts.Length == 2)
					Input.axes[parts[0]] = float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
				else
					Input.held.Add(input);
			}
			frame++;
			// Every frame lasts a fixed 1/60 s scaled by timeScale, so a timeScale of 0 gives a
			// deltaTime of 0; Unity measures real frame time instead.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			clock += Time.deltaTime;

			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.started && script.enabled && script.gameObject.activeInHierarchy)
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.started && script.enabled && script.gameObject.activeInHierarchy)
					Send(script, "Update");
			}
			foreach (MonoBehaviour script in Scripts())
			{
				foreach (Routine routine in script.routines.ToList())
				{
					if (routine.Ready && script.gameObject.activeInHierarchy && !routine.Step())
						script.routines.Remove(routine);
				}
			}
			Contacts();

			string key = held.FirstOrDefault(h => !Input.last.Contains(h) && Enum.TryParse<KeyCode>(h, true, out _));
			// OnGUI runs once per frame with a single Repaint event carrying at most one newly
			// pressed key, whereas Unity calls OnGUI for each event, layout and input included.
			Event.current = new Event { isKey = key != null, keyCode = key == null ? KeyCode.None : Enum.Parse<KeyCode>(key, true), type = EventType.Repaint };
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.started && script.enabled && script.gameObject.activeInHierarchy)
					Send(script, "OnGUI");
			}
			click = null;

			foreach (var d in doomed.Where(d => d.at <= clock + 1e-9).ToList())
			{
				doomed.Remove(d);
				Remove(d.target);
			}
			if (pending != null)
				LoadPending();
		}

		static void LoadPending()
		{
			int index = pending.Value;
			pending = null;
			objects.Where(o => !o.kept).ToList().ForEach(Remove);
			scenes[index].build();
			Application.loadedLevel = index;
			foreach (MonoBehaviour script in Scripts())
				Send(script, "OnLevelWasLoaded", index);
		}

		// Pairs of boxes that begin to overlap send a trigger or collision enter to both sides; a
		// trigger pair that stops overlapping sends a trigger exit.
		static void Contacts()
		{
			List<Collider2D> colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					// Overlap uses only each box's position and full size, ignoring rotation,
					// scale and offsets, and needs no Rigidbody2D; Unity requires one on a side
					// before it sends contact messages.
					if (a.gameObject != b.gameObject && Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2 && Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2)
						now.Add((a, b));
				}
			}
			foreach (var (a, b) in now.Except(touching).ToList())
			{
				if (a.isTrigger || b.isTrigger)
				{
					Tell(a.gameObject, "OnTriggerEnter2D", b);
					Tell(b.gameObject, "OnTriggerEnter2D", a);
				}
				else
				{
					Tell(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					Tell(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
			}
			// No OnCollisionExit2D or stay messages are sent here, unlike Unity.
			foreach (var (a, b) in touching.Except(now).Where(p => p.Item1.isTrigger || p.Item2.isTrigger).ToList())
			{
				Tell(a.gameObject, "OnTriggerExit2D", b);
				Tell(b.gameObject, "OnTriggerExit2D", a);
			}
			touching = now;
		}

		static void Tell(GameObject target, string message, object argument)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
			{
				if (target.activeInHierarchy)
					Send(script, message, argument);
			}
		}

		static List<MonoBehaviour> Scripts() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		// Message methods are found by name, private ones too; an error is logged and play goes on.
		static void Send(MonoBehaviour script, string message, params object[] arguments)
		{
			if (!messages.TryGetValue((script.GetType(), message), out MethodInfo method))
				messages[(script.GetType(), message)] = method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke(script, method.GetParameters().Length == 0 ? null : arguments);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
		}

		internal static void Wake(Component component)
		{
			if (component is not MonoBehaviour script)
				return;
			if (!script.awoken)
			{
				script.awoken = true;
				Send(script, "Awake");
			}
			if (script.enabled)
				Send(script, "OnEnable");
		}

		internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
		{
			// Copy clones only the object's own components, not child objects, unlike Unity's
			// Instantiate, which copies the whole hierarchy.
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components.Where(c => c is not Transform))
			{
				Component clone = component.Clone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script)
				{
					script.awoken = script.started = false;
					script.routines = new List<Routine>();
				}
				copy.components.Add(clone);
				if (copy.activeInHierarchy)
					Wake(clone);
			}
			return copy;
		}

		internal static void Destroy(Object target, float delay)
		{
			if (target != null)
				doomed.Add((target, clock + delay));
		}

		static void Remove(Object target)
		{
			target.destroyed = true;
			if (target is GameObject o)
			{
				objects.Remove(o);
				foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>())
					script.routines.Clear();
			}
			else if (target is Component c)
				c.gameObject.components.Remove(c);
		}
	}
}
