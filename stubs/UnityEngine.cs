// Stand-in for the Unity engine, not Unity itself: only what src/ and example/ call, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
	/// <summary>
	/// The host's frame loop: Awake, then Start, then Update on the scripts of active objects, then the
	/// due Invoke calls, then the row layout.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour script, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();

		/// <summary>Builds a scene's objects by its name; the program that plays Unity's part sets it.</summary>
		public static Action<string> buildScene;

		/// <summary>Nothing saved, time running, the ad stand-in asked nothing.</summary>
		public static void Reset()
		{
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			Time.time = 0;
			GoogleMobileAds.Api.BannerView.asked.Clear();
		}

		public static void Frame(float seconds)
		{
			if (SceneManager.pending != null)
			{
				objects.Clear();
				invokes.Clear();
				awoken.Clear();
				started.Clear();
				SceneManager.active = SceneManager.pending;
				SceneManager.pending = null;
				buildScene(SceneManager.active);
			}
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			// Awake runs on the first frame after an object exists. Unity calls it as soon as an
			// active object or component is created.
			Run("Awake", script => awoken.Add(script));
			Run("Start", script => started.Add(script));
			Run("Update", started.Contains);
			foreach (var call in invokes.Where(c => c.due <= Time.time).ToList())
			{
				invokes.Remove(call);
				Call(call.script, call.method);
			}
			foreach (var row in Object.FindObjectsOfType<HorizontalLayoutGroup>(false))
			{
				row.Arrange();
			}
		}

		static void Run(string method, Func<MonoBehaviour, bool> due)
		{
			foreach (var script in Object.FindObjectsOfType<MonoBehaviour>(false).Where(due).ToList())
			{
				Call(script, method);
			}
		}

		/// <summary>Calls a script's method by name; like Unity, an exception is logged and the frame goes on.</summary>
		public static void Call(MonoBehaviour script, string method)
		{
			try
			{
				script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Only null is false here, while in Unity a destroyed object also converts to false.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;

		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
			=> Engine.objects.Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

		/// <summary>Copies the object of a prefab, or of a prefab's component, with its components.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
		{
			var source = original as GameObject ?? (original as Component).gameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.components.Clear();
			foreach (var component in source.components)
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.parent = null;
			// Unlike Unity, which copies the whole hierarchy, the copy gets no children.
			copy.transform.children = new List<Transform>();
			copy.transform.SetParent(parent);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			// In Unity a new GameObject gets a plain Transform, but here every object gets a
			// RectTransform.
			AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// This only sets a flag, whereas Unity also sends OnEnable and OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		/// <summary>Calls the method after the given seconds of scaled time, even once the object is closed.</summary>
		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	public class Transform : Component
	{
		public Transform parent { get; internal set; }
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// Parent rotation and scale are ignored, unlike in Unity.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>Keeps the world position, as Unity does.</summary>
		public void SetParent(Transform p)
		{
			var world = position;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			position = world;
		}
	}

	public class RectTransform : Transform
	{
		public Rect rect = new Rect(0, 0, 100, 100);
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Quaternion
	{
		public static Quaternion identity => default;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 size => new Vector2(width, height);
	}

	public static class Mathf
	{
		public static float Min(float a, float b) => Math.Min(a, b);
		public static float MoveTowards(float current, float target, float maxDelta)
			=> Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	/// <summary>Saved values, kept in memory for the life of the program.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> saved = new Dictionary<string, int>();
		public static int GetInt(string key) => saved.TryGetValue(key, out var value) ? value : 0;
		public static void SetInt(string key, int value) => saved[key] = value;
		public static void DeleteAll() => saved.Clear();
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
	}

	public static class QualitySettings
	{
		public static int vSyncCount = 1;
	}

	public class Sprite : Object
	{
		public Rect rect;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		public readonly List<AudioClip> played = new List<AudioClip>();
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
	}

	public class Animator : Component
	{
		public float speed = 1;
	}

	public class BoxCollider2D : Component
	{
		public Vector2 size;
	}

	public struct RaycastHit2D
	{
		public BoxCollider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>The nearest active box that the ray from origin along direction meets.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			var hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (var box in Object.FindObjectsOfType<BoxCollider2D>(false))
			{
				Vector2 centre = box.transform.position;
				float near = 0, far = float.MaxValue;
				Slab(origin.x, direction.x, centre.x, box.size.x / 2, ref near, ref far);
				Slab(origin.y, direction.y, centre.y, box.size.y / 2, ref near, ref far);
				if (near <= far && near < nearest)
				{
					nearest = near;
					hit.collider = box;
				}
			}
			return hit;
		}

		// Narrows the ray's span [near, far] to where it lies within centre ± half on one axis.
		static void Slab(float from, float step, float centre, float half, ref float near, ref float far)
		{
			if (step == 0)
			{
				if (Math.Abs(from - centre) > half) near = float.PositiveInfinity;
				return;
			}
			float a = (centre - half - from) / step, b = (centre + half - from) / step;
			near = Math.Max(near, Math.Min(a, b));
			far = Math.Min(far, Math.Max(a, b));
		}
	}
}
