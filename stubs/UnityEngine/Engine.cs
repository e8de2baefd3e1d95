// A plain stand-in for the Unity engine, not Unity itself: objects, components, messages, the frame
// loop and scene loading, written from the calls that the scripts make.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			// Copies only the object's own components, field by field, and none of its children;
			// Unity clones the whole hierarchy beneath the original.
			foreach (Component c in source.components.Skip(1)) copy.components.Add(c.copy(copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(source.activeSelf);
			return original is GameObject ? copy as T : copy.GetComponent(original.GetType()) as T;
		}

		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();

		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Engine.components().Where(c => c.live && type.IsInstanceOfType(c)).ToArray();
			Object[] result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			refresh();
		}

		internal void refresh()
		{
			foreach (Component c in components.ToArray()) c.refresh();
			foreach (Transform child in transform.children.ToArray()) child.gameObject.refresh();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			c.refresh();
			return c;
		}

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			// Every component is called whether or not the object is active; Unity sends no
			// messages to inactive objects.
			foreach (Component c in components.ToArray()) received |= c.call(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// Any tag string is accepted and an unused one gives an empty array; Unity throws when the
		/// tag is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool live, awoken, started;

		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

		internal Component copy(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.live = c.awoken = c.started = false;
			return c;
		}

		// Awake once and OnEnable when the component comes alive, OnDisable when it goes.
		internal void refresh()
		{
			bool on = gameObject.activeInHierarchy && !Engine.building && Engine.objects.Contains(gameObject);
			if (on == live) return;
			live = on;
			if (on && !awoken)
			{
				awoken = true;
				call("Awake");
			}
			call(on ? "OnEnable" : "OnDisable");
		}

		// Calls the method of that name, as the engine does for its messages; false when there is none.
		internal bool call(string method, object value = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return false;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain world position that a parent never moves; in Unity a child's position follows
		/// its parent's transform.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		Transform parent_transform;

		public Transform parent
		{
			get => parent_transform;
			set
			{
				parent_transform?.children.Remove(this);
				parent_transform = value;
				value?.children.Add(this);
				gameObject.refresh();
			}
		}

		// The old form: turns by an angle in radians about a world axis through the object's position.
		public void RotateAround(Vector3 axis, float angle) => rotation = Quaternion.axis_angle(axis, angle) * rotation;
	}

	// The engine's own part: the frame loop, scene loading and what runs each frame.
	public static class Engine
	{
		public static float frame_length = 0.02f;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string scene, pending;
		internal static bool building;

		// Scene files are not written: a builder makes each scene's objects.
		public static void register(string name, Action builder) => builders[name] = builder;

		internal static List<Component> components() => objects.SelectMany(o => o.components).ToList();

		public static void frame(float seconds)
		{
			if (pending != null) load();
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var invoke in invokes.Where(i => i.due <= Time.time).ToList())
			{
				invokes.Remove(invoke);
				invoke.target.call(invoke.method);
			}
			List<Component> alive = components().Where(c => c.live).ToList();
			foreach (Component c in alive.Where(c => c.live && !c.started))
			{
				c.started = true;
				c.call("Start");
			}
			foreach (Component c in alive) if (c.live) c.call("Update");
		}

		public static void wait(float seconds)
		{
			for (int i = (int)MathF.Round(seconds / frame_length); i > 0; i--) frame(frame_length);
		}

		// The current objects go, the named scene's come; Awake and OnEnable wait until all of them stand.
		static void load()
		{
			building = true;
			// Outgoing components get OnDisable but never OnDestroy, which Unity also calls when a
			// scene is unloaded.
			foreach (GameObject o in objects.ToList()) o.refresh();
			objects.Clear();
			invokes.Clear();
			scene = pending;
			pending = null;
			builders[scene]();
			building = false;
			foreach (GameObject o in objects.ToList()) o.refresh();
			Debug.Log("scene " + scene + " loaded");
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.pending = sceneName;
		public static Scene GetActiveScene() => new Scene { name = Engine.scene };
	}
}
