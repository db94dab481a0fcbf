// Stand-in for the Unity engine (not to be had from a registry): game objects, components and
// scripts, with only the members that the scripts call. Engine.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		/// <summary>
		/// Unity's Instantiate also takes a component and clones its whole object; here anything
		/// but a GameObject throws an invalid cast.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Copy((GameObject)original, position, rotation);
		public static void Destroy(Object obj) => Engine.Destroy(obj, 0);
		public static void Destroy(Object obj, float t) => Engine.Destroy(obj, t);
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; private set; }
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform?.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			foreach (Type type in components.Where(t => t != typeof(RectTransform)))
				AddComponent(type);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		// Public array and List fields start empty, as the engine's serializer leaves them.
		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.GetValue(component) != null)
					continue;
				if (field.FieldType.IsArray)
					field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
			}
			components.Add(component);
			if (activeInHierarchy)
				Engine.Wake(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		// Switching on wakes the scripts of this object and of its children; switching off stops their coroutines.
		public void SetActive(bool value)
		{
			List<GameObject> tree = Engine.objects.Where(o => o.IsIn(this)).ToList();
			List<bool> was = tree.Select(o => o.activeInHierarchy).ToList();
			activeSelf = value;
			for (int i = 0; i < tree.Count; i++)
			{
				if (tree[i].activeInHierarchy == was[i])
					continue;
				foreach (MonoBehaviour script in tree[i].components.OfType<MonoBehaviour>().ToList())
				{
					if (was[i])
						script.routines.Clear();
					else
						Engine.Wake(script);
				}
			}
		}

		bool IsIn(GameObject root) => this == root || (transform.parent != null && transform.parent.gameObject.IsIn(root));

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Camera camera => GetComponent<Camera>();
		public Renderer renderer => GetComponent<Renderer>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Routine> routines = new List<Routine>();

		// Runs the routine up to its first yield now; Engine.Frame resumes it after Update.
		public void StartCoroutine(IEnumerator routine)
		{
			var r = new Routine { steps = routine };
			if (r.Step())
				routines.Add(r);
		}

		public void StopAllCoroutines() => routines.Clear();
	}

	internal class Routine
	{
		internal IEnumerator steps;
		internal double until;
		internal int frame;

		internal bool Step()
		{
			try
			{
				if (!steps.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
			until = Engine.clock + ((steps.Current as WaitForSeconds)?.seconds ?? 0);
			frame = Engine.frame;
			return true;
		}

		internal bool Ready => frame < Engine.frame && Engine.clock >= until - 1e-9;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localEulerAngles { set => rotation = Quaternion.Euler(value); }
		public Transform parent { get; set; }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition { get; set; }
	}

	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
	}
}
