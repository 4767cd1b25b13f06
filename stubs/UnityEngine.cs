// Stand-in for the Unity engine (UnityEngine), which no registry serves: plain working parts, no physics and no drawing.
// Objects, components and prefabs, a frame call (Engine) for the host and the tests, PlayerPrefs saved to a file,
// and the small engine services that the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Only a GameObject can be copied here, and a component throws InvalidCastException,
		/// whereas Unity's Instantiate copies a component along with its object.
		/// </summary>
		public static Object Instantiate(Object original) => Engine.Copy((GameObject)original);

		internal Object MemberwiseCopy() => (Object)MemberwiseClone();

		// Taken away, with its children, at the end of the frame.
		public static void Destroy(Object obj) => Engine.Doomed.Add((GameObject)obj);

		// Live objects, or live components, of a type in the order they were made (used by the host and the tests).
		public static T[] FindObjectsOfType<T>() where T : Object =>
			Engine.Scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.Prepend<Object>(o)).OfType<T>().ToArray();

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, destroyed;

		public GameObject() : this("New Game Object") { }

		// Made outside a scene, as a prefab is; Object.Instantiate makes the live copies.
		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform { gameObject = this };
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => inScene && !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// This only sets the flag; Unity would also run OnEnable or OnDisable, which this stub
		/// never calls.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (inScene) Engine.Call(component, "Awake");
			return component;
		}

		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		/// <summary>
		/// A method that no component has is passed over silently, whereas Unity by default logs an
		/// error for a message with no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components.ToList()) Engine.Call(component, methodName, value);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.Scene.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		/// <summary>
		/// This is a plain field that a parent never moves, unlike Unity's position, which is in
		/// world space and follows the parent.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		private Transform _parent;

		public Transform parent { get => _parent; set => SetParent(value); }

		public void SetParent(Transform newParent)
		{
			_parent?.children.Remove(this);
			_parent = newParent;
			newParent?.children.Add(this);
		}
	}

	// Every object carries a RectTransform, as the UI objects do; localPosition is its place in the UI.
	public class RectTransform : Transform
	{
		public Vector3 localPosition;
	}

	// Stand-in only: the scene and its frames, which the host and the tests call in Unity's place.
	public static class Engine
	{
		internal static readonly List<GameObject> Scene = new List<GameObject>();
		internal static readonly List<GameObject> Doomed = new List<GameObject>();
		private static readonly Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();

		// One frame: time moves on 1/60 s, Start runs once on each live behaviour before its first Update,
		// Update runs on each live behaviour in the order they were made, then what was destroyed goes.
		public static void Frame()
		{
			Time.elapsed += 1.0 / 60;
			List<MonoBehaviour> live = Object.FindObjectsOfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in live)
				if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			foreach (MonoBehaviour behaviour in live)
				if (behaviour.started && behaviour.gameObject.activeInHierarchy) Call(behaviour, "Update");
			foreach (GameObject doomed in Doomed) Remove(doomed);
			Doomed.Clear();
		}

		// For the tests: destroys all that is left.
		public static void Clear()
		{
			foreach (GameObject o in Scene.ToList()) Remove(o);
			Doomed.Clear();
		}

		private static void Remove(GameObject o)
		{
			o.destroyed = true;
			Scene.Remove(o);
			o.transform.parent = null;
			foreach (Transform child in o.transform.children.ToList()) Remove(child.gameObject);
		}

		// Calls a lifecycle or message method found by name, public or not; what it throws is written to the console.
		internal static void Call(Component component, string methodName, object value = null)
		{
			(Type, string) key = (component.GetType(), methodName);
			if (!Methods.TryGetValue(key, out MethodInfo method))
				Methods[key] = method = key.Item1.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try
			{
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (Exception e)
			{
				Console.WriteLine(e.InnerException ?? e);
			}
		}

		// Object.Instantiate: a live copy of an object and its children, whose references within it point at the copies.
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<object, object> copies = new Dictionary<object, object>();
			int first = Scene.Count;
			GameObject copy = Clone(original, copies);
			copy.name += "(Clone)";
			List<Component> made = Scene.Skip(first).SelectMany(o => o.components).ToList();
			foreach (Component component in made)
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(component);
						if (value is Object[] list)
						{
							list = (Object[])list.Clone();
							for (int i = 0; i < list.Length; i++)
								if (list[i] != null && copies.TryGetValue(list[i], out object item)) list[i] = (Object)item;
							field.SetValue(component, list);
						}
						else if (value != null && copies.TryGetValue(value, out object found)) field.SetValue(component, found);
					}
			// Awake runs on every copied component even when the object is inactive, whereas Unity
			// waits until the object becomes active.
			foreach (Component component in made) Call(component, "Awake");
			return copy;
		}

		private static GameObject Clone(GameObject original, Dictionary<object, object> copies)
		{
			GameObject o = new GameObject(original.name) { tag = original.tag, inScene = true };
			o.SetActive(original.activeSelf);
			o.transform.position = original.transform.position;
			o.transform.localScale = original.transform.localScale;
			((RectTransform)o.transform).localPosition = ((RectTransform)original.transform).localPosition;
			copies[original] = o;
			copies[original.transform] = o.transform;
			Scene.Add(o);
			foreach (Component component in original.components)
			{
				Component c = (Component)component.MemberwiseCopy();
				c.gameObject = o;
				o.components.Add(c);
				copies[component] = c;
			}
			foreach (Transform child in original.transform.children) Clone(child.gameObject, copies).transform.SetParent(o.transform);
			return o;
		}
	}

	public static class Resources
	{
		private static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();

		// Stand-in only: the asset database, where a prefab is put under its path.
		public static void Register(string path, Object asset) => Assets[path] = asset;

		public static Object Load(string path) => Load(path, typeof(GameObject));

		// A path that holds no prefab answers a blank placeholder of the asked type (missing art and sounds).
		public static Object Load(string path, Type type)
		{
			if (Assets.TryGetValue(path, out Object asset)) return asset;
			// Unity gives null for such a path.
			Object blank = (Object)Activator.CreateInstance(type);
			blank.name = path;
			return blank;
		}
	}

	// Kept by key and type; Save writes them to PlayerPrefs.txt in the working directory, read back at the next start.
	public static class PlayerPrefs
	{
		private const string FileName = "PlayerPrefs.txt";
		private static readonly Dictionary<string, object> Values = Read();

		private static Dictionary<string, object> Read()
		{
			Dictionary<string, object> values = new Dictionary<string, object>();
			if (File.Exists(FileName))
				foreach (string[] line in File.ReadAllLines(FileName).Select(l => l.Split('\t', 3)))
					values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : line[2];
			return values;
		}

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetString(string key, string value) => Values[key] = value;
		public static void DeleteAll() => Values.Clear();

		public static void Save() =>
			File.WriteAllLines(FileName, Values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : "string") + "\t" + v.Value));
	}

	public static class Random
	{
		private static readonly System.Random Source = new System.Random();

		public static int Range(int min, int max) => Source.Next(min, max);
	}

	public static class Time
	{
		internal static double elapsed;

		public static float time => (float)elapsed;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum SystemLanguage { Chinese, ChineseTraditional, English }

	public static class Application
	{
		// Stand-in only: set by Quit; the host stops when it is.
		public static bool HasQuit;

		public static SystemLanguage systemLanguage =>
			CultureInfo.CurrentUICulture.Name == "zh-TW" ? SystemLanguage.ChineseTraditional
			: CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English;

		public static void Quit() => HasQuit = true;

		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	// No sound device here: a source only holds its settings.
	public class AudioSource : Behaviour
	{
		public AudioRolloffMode rolloffMode;
		public float volume = 1f;
		public AudioClip clip;
		public bool loop;

		public void Play() { }

		public void Stop() { }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Camera : Behaviour
	{
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
	}

	public class Collider2D : Behaviour { }

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public class SpriteRenderer : Component
	{
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Font : Object { }

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one => new Vector3(1f, 1f, 1f);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1f;
		}

		public static Color white => new Color(1f, 1f, 1f);
		public static Color red => new Color(1f, 0f, 0f);
	}
}

// Imported by GameData and otherwise unused: one type, so that the namespace exists.
namespace UnityEngine.SocialPlatforms
{
	public class Local { }
}
