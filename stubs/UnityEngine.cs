// Stand-in for the Unity engine: the plain types and members that the game's scripts call, with no
// renderer, physics or asset pipeline. Host runs the frames that the engine would.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string nameValue;

		public virtual string name { get { return nameValue; } set { nameValue = value; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return this == other as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destroys at once, unlike Unity, which waits until the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) { DestroyImmediate(obj); }

		public static void DestroyImmediate(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.transform.parent = null;
				go.MarkDestroyed();
			}
			else if (obj is Component)
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
				obj.destroyed = true;
			}
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.SetActive(false);
			foreach (Component c in source.components)
			{
				if (c is Transform)
				{
					copy.transform.localPosition = c.transform.localPosition;
					copy.transform.localScale = c.transform.localScale;
					copy.transform.localRotation = c.transform.localRotation;
					continue;
				}
				// A shallow copy: fields that point at the source's objects still point at them,
				// unlike Unity, which repoints references within the copied hierarchy to the copy.
				Component clone = (Component)c.MemberwiseClone();
				copy.Add(clone);
			}
			foreach (Transform child in source.transform.children.ToArray())
			{
				((GameObject)Instantiate(child.gameObject)).transform.parent = copy.transform;
			}
			// Set last, so that an active clone's components are awoken at once, as Unity does.
			copy.SetActive(source.activeSelf);
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		private bool activeSelfValue = true;
		private Transform transformValue;

		public GameObject(string name)
		{
			this.name = name;
			transformValue = AddComponent<Transform>();
			all.Add(this);
		}

		public Transform transform { get { return transformValue; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }
		public bool activeInHierarchy { get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeSelf; } set { SetActive(value); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public void SetActive(bool value)
		{
			// Neither OnEnable nor OnDisable is sent, unlike Unity.
			activeSelfValue = value;
			// An object that turns active is awoken at once, as Unity does.
			if (value)
			{
				Host.AwakePending();
			}
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(c => c is T) as T;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Add(component);
			return component;
		}

		internal void Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			Host.Added(component as MonoBehaviour);
		}

		public static GameObject Find(string name)
		{
			return all.Find(go => go.name == name && go.activeInHierarchy);
		}

		// Calls the named method, public or not, on each component that has it; a method that
		// returns a coroutine is started as one.
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no component has is skipped silently, unlike Unity, which logs an
			// error by default.
			foreach (Component c in components.ToArray())
			{
				Host.Call(c, methodName, value);
			}
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			all.Remove(this);
			foreach (Component c in components)
			{
				c.destroyed = true;
			}
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.MarkDestroyed();
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine(System.Collections.IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			StartCoroutine(Repeat(methodName, time, repeatRate));
		}

		private System.Collections.IEnumerator Repeat(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				Host.Call(this, methodName, null);
				yield return new WaitForSeconds(repeatRate);
			}
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform parentValue;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentValue; }
			set
			{
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
			}
		}

		// No rotation or scale is applied: a child's position is its parent's plus its own.
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Looks only at direct children, unlike Unity, which also accepts a path such as "a/b".
		/// </summary>
		public Transform Find(string name) { return children.Find(t => t.name == name); }
		public Transform FindChild(string name) { return Find(name); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return "(" + x.ToString("f1") + ", " + y.ToString("f1") + ", " + z.ToString("f1") + ")"; }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static implicit operator Color(Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> cameras = new List<Camera>();
				foreach (GameObject go in GameObject.all)
				{
					Camera camera = go.GetComponent<Camera>();
					if (camera != null && camera.enabled && go.activeInHierarchy) cameras.Add(camera);
				}
				return cameras.ToArray();
			}
		}

		// No projection: the screen's centre maps to the camera's position, one pixel to one unit.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, position.z);
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		private Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		// The default clip, and the clip played last.
		public string clip;
		public string playing;

		public void Play() { Play(clip); }
		/// <summary>
		/// Only records the name; nothing is animated, unlike Unity.
		/// </summary>
		public void Play(string animation) { playing = animation; }

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum KeyCode { Escape, Menu }

	public static class Input
	{
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed portrait size, unlike Unity, which reports the real screen.
		/// </summary>
		public static int width = 640;
		public static int height = 960;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float time;
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName;
		/// <summary>
		/// Only records the name; no scene is loaded, unlike Unity.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, unlike Unity, which saves them across runs.
		/// </summary>
		private static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue) { return values.ContainsKey(key) ? (int)values[key] : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue) { return values.ContainsKey(key) ? (string)values[key] : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Resources
	{
		// Reads the file of that path, whatever its extension, from the Resources folder beside
		// the program; null when there is none.
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
			if (files.Length == 0) return null;
			TextAsset asset = new TextAsset();
			asset.name = Path.GetFileName(path);
			asset.text = File.ReadAllText(files[0]);
			return asset;
		}
	}
}
