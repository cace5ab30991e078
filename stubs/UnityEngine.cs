// Stand-in for the Unity engine (UnityEngine), not the engine itself: a flat scene of GameObjects whose
// components EngineLoop.Step runs frame by frame, as the host (the example or a test) calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SocialPlatforms { }

namespace UnityEngine
{
	/// <summary>
	/// Keeps each GameObject and attached component in static lists that EngineLoop.Step walks:
	/// every frame it gives each active component Awake once, then Start once, then Update, steps
	/// coroutines, and last removes destroyed objects and their children after calling OnDestroy;
	/// messages reach methods by name through reflection.
	/// </summary>
	public class Object
	{
		public string name;

		// Done at the end of the frame, as in Unity.
		public static void Destroy(Object obj) { EngineLoop.destroys.Add(obj); }

		/// <summary>
		/// Children are not copied and the clone's Awake waits for the next Step, unlike Unity,
		/// which copies the hierarchy and awakens an active clone at once.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.localRotation = rotation;
			foreach (Component c in source.components)
			{
				Component copy = (Component)c.MemberwiseClone();
				copy.awoken = copy.started = false;
				clone.Attach(copy);
			}
			return clone;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform.gameObject = this;
			EngineLoop.objects.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Awake waits for the next Step, unlike Unity, which calls it inside AddComponent on an
		/// active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			EngineLoop.components.Add(c);
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public void SendMessage(string method, object arg = null)
		{
			foreach (Component c in components.ToArray()) EngineLoop.Call(c, method, arg);
		}

		public static GameObject Find(string name) { return EngineLoop.objects.LastOrDefault(o => o.activeSelf && o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return EngineLoop.objects.LastOrDefault(o => o.activeSelf && o.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// Any yielded value waits just one Step, unlike Unity, which honours waits such as
		/// WaitForSeconds.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) EngineLoop.coroutines.Add(routine);
		}
	}

	// Positions and rotations are not composed with the parent's.
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 position;
		public Quaternion localRotation;
		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
		/// <summary>
		/// Angles add with no wrapping and can go below 0, unlike Unity's eulerAngles, which stay
		/// within 0 to 360.
		/// </summary>
		public void Rotate(Vector3 euler) { localRotation.eulerAngles = Vector3.Add(localRotation.eulerAngles, euler); }
		public void Translate(Vector3 translation) { position = Vector3.Add(position, translation); }
	}

	public class Material { public Color color = new Color(1, 1, 1, 1); }
	public class Renderer : Component { public Material material = new Material(); }
	public class TextAsset : Object { public string text; }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator *(float f, Vector3 v) { return v * f; }
		public static Vector3 operator /(Vector3 v, float f) { return v * (1 / f); }
		internal static Vector3 Add(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	// Holds Euler angles only.
	public struct Quaternion { public Vector3 eulerAngles; }

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf { public static float Pow(float f, float p) { return (float)Math.Pow(f, p); } }
	public static class Time { public static float deltaTime, realtimeSinceStartup; }
	public static class Input { public static int touchCount; }
	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	public enum SystemLanguage { English, Portuguese, Korean, Chinese, Japanese, German, French, Spanish }

	public static class Application
	{
		public static string loadedLevelName = "";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static string persistentDataPath = ".";
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
		/// <summary>
		/// Only records the name, unlike Unity, which loads the scene.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; }
	}

	public class AddComponentMenuAttribute : Attribute { public AddComponentMenuAttribute(string menuName) { } }

	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(Path.GetDirectoryName(typeof(Resources).Assembly.Location), "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}
	}

	// Stand-in only: the player loop that Unity runs.
	public static class EngineLoop
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static List<IEnumerator> coroutines = new List<IEnumerator>();
		internal static List<Object> destroys = new List<Object>();

		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			foreach (Component c in Active().Where(c => !c.awoken)) { c.awoken = true; Call(c, "Awake", null); }
			foreach (Component c in Active().Where(c => c.awoken && !c.started)) { c.started = true; Call(c, "Start", null); }
			foreach (Component c in Active().Where(c => c.started)) Call(c, "Update", null);
			foreach (IEnumerator routine in coroutines.ToArray()) if (!routine.MoveNext()) coroutines.Remove(routine);
			while (destroys.Count > 0)
			{
				Object o = destroys[0];
				destroys.RemoveAt(0);
				Remove(o);
			}
		}

		public static void Quit()
		{
			foreach (Component c in components.ToArray()) Call(c, "OnApplicationQuit", null);
		}

		public static void Reset()
		{
			objects.Clear();
			components.Clear();
			coroutines.Clear();
			destroys.Clear();
			Time.realtimeSinceStartup = 0;
		}

		static List<Component> Active() { return components.Where(c => c.gameObject.activeSelf).ToList(); }

		internal static void Call(Component c, string method, object arg)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m != null) m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		static void Remove(Object o)
		{
			GameObject go = o as GameObject;
			List<Component> gone = go == null ? new List<Component> { (Component)o } : go.components.ToList();
			if (go != null)
			{
				if (!objects.Remove(go)) return;
				foreach (GameObject child in objects.Where(x => x.transform.parent == go.transform).ToList()) Remove(child);
			}
			gone = gone.Where(components.Contains).ToList();
			foreach (Component c in gone) Call(c, "OnDestroy", null);
			foreach (Component c in gone)
			{
				components.Remove(c);
				c.gameObject.components.Remove(c);
			}
		}
	}
}
