// Stand-in for the parts of the Unity engine that the scripts call. Unity can't run here and is not
// rebuilt: this is a plain in-memory scene with a frame loop, without rendering or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>A component of that type on an active object of the loaded scene, or null.</summary>
		public static Object FindObjectOfType (Type type)
		{
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool unloaded;
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !unloaded && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { active = value; }

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>Calls the named method, private ones too, on each script of this object.</summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (script, methodName, value);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine (IEnumerator routine) { Engine.Resume (this, routine); }

		public static void print (object message) { Debug.Log (message); }
	}

	/// <summary>A child's world position follows its parent's; the parents' rotation and scale are left out.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;
		readonly List<Transform> children = new List<Transform> ();

		public Transform parent { get; private set; }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 forward {
			get {
				float pitch = rotation.eulerAngles.x * MathF.PI / 180, yaw = rotation.eulerAngles.y * MathF.PI / 180;
				return new Vector3 (MathF.Cos (pitch) * MathF.Sin (yaw), -MathF.Sin (pitch), MathF.Cos (pitch) * MathF.Cos (yaw));
			}
		}

		/// <summary>Keeps the world position.</summary>
		public void SetParent (Transform newParent)
		{
			Vector3 world = position;
			parent?.children.Remove (this);
			parent = newParent;
			newParent?.children.Add (this);
			position = world;
		}

		public Transform FindChild (string childName)
		{
			return children.FirstOrDefault (c => c.gameObject.name == childName);
		}

		public void Rotate (float x, float y, float z)
		{
			Vector3 e = rotation.eulerAngles + new Vector3 (x, y, z);
			rotation = Quaternion.Euler (e.x, e.y, e.z);
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float m = Vector3.Distance (target.position, position);
			if (m > 0)
				rotation = Quaternion.Euler (MathF.Asin (-d.y / m) * 180 / MathF.PI, MathF.Atan2 (d.x, d.z) * 180 / MathF.PI, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		/// <summary>Equal within 0.00001, as the engine's is.</summary>
		public static bool operator == (Vector3 a, Vector3 b) { return Distance (a, b) < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode () { return HashCode.Combine (x, y, z); }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }

		public static float Distance (Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		/// <summary>Moves at most maxDistanceDelta, landing exactly on the target.</summary>
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float m = Distance (current, target);
			return m <= maxDistanceDelta || m == 0 ? target : current + (target - current) * (maxDistanceDelta / m);
		}
	}

	/// <summary>A holder of Euler angles, each kept from 0 to 360.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3 (Wrap (x), Wrap (y), Wrap (z)) };
		}

		static float Wrap (float angle)
		{
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}
	}

	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component { }

	public class NavMeshAgent : Behaviour { }

	public class Animator : Behaviour
	{
		public string state { get; private set; }
		public bool playing { get; private set; }

		public void Play (string stateName) { state = stateName; playing = true; }
		public void Stop () { playing = false; }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>Scaled by timeScale: with timeScale 0 both stand still.</summary>
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Mathf
	{
		public static int CeilToInt (float f) { return (int) MathF.Ceiling (f); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();
		public static int Range (int min, int max) { return generator.Next (min, max); }
	}

	/// <summary>The player's log is standard error; standard output is left for what the player sees.</summary>
	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, int> stored = new SortedDictionary<string, int> (StringComparer.Ordinal);
		public static int GetInt (string key) { return stored.TryGetValue (key, out int value) ? value : 0; }
		public static void SetInt (string key, int value) { stored [key] = value; }
	}

	/// <summary>The on-screen joystick's axes, which the start sets.</summary>
	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float value) ? value : 0; }
	}

	public static class Application
	{
		static readonly List<string> scenes = new List<string> ();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();

		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get { return scenes [loadedLevel]; } }

		/// <summary>The start registers the builder of each scene it can build.</summary>
		public static void Register (string sceneName, Action build)
		{
			builders [sceneName] = build;
			if (!scenes.Contains (sceneName)) scenes.Add (sceneName);
		}

		public static void LoadLevel (int index) { LoadLevel (scenes [index]); }

		/// <summary>Unloads the loaded scene and builds the named one anew; a name with no builder loads an empty scene.</summary>
		public static void LoadLevel (string sceneName)
		{
			if (!scenes.Contains (sceneName)) scenes.Add (sceneName);
			loadedLevel = scenes.IndexOf (sceneName);
			Engine.Unload ();
			if (builders.TryGetValue (sceneName, out Action build)) build ();
		}

		public static void OpenURL (string url) { Console.WriteLine ("opened " + url); }
	}

	/// <summary>The stand-in's scene and frame loop: what the engine does between the scripts.</summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static List<(MonoBehaviour owner, IEnumerator body, float until)> routines = new List<(MonoBehaviour, IEnumerator, float)> ();

		internal static void Unload ()
		{
			foreach (GameObject o in objects) o.unloaded = true;
			objects.Clear ();
			routines = new List<(MonoBehaviour, IEnumerator, float)> ();
			Time.timeSinceLevelLoad = 0;
		}

		/// <summary>One frame: each new script's Start, then the frame's input and physics events, every
		/// Update, and the coroutines whose wait has run out.</summary>
		public static void Frame (float seconds, Action events = null)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			List<MonoBehaviour> scripts = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour s in scripts)
				if (!s.started && s.enabled && s.gameObject.activeInHierarchy) {
					s.started = true;
					Call (s, "Start", null);
				}
			events?.Invoke ();
			foreach (MonoBehaviour s in scripts)
				if (s.started && s.enabled && s.gameObject.activeInHierarchy)
					Call (s, "Update", null);
			var due = routines.Where (r => r.until <= Time.timeSinceLevelLoad).ToList ();
			foreach (var r in due)
				if (routines.Remove (r)) Resume (r.owner, r.body);
		}

		/// <summary>Runs a coroutine to its next yield; an exception is logged and ends it.</summary>
		internal static void Resume (MonoBehaviour owner, IEnumerator body)
		{
			try {
				if (!body.MoveNext ()) return;
			} catch (Exception e) {
				Debug.Log (e);
				return;
			}
			float wait = body.Current is WaitForSeconds w ? w.seconds : 0;
			if (!owner.gameObject.unloaded) routines.Add ((owner, body, Time.timeSinceLevelLoad + wait));
		}

		/// <summary>Calls a script's method; an exception it throws is logged and the frame goes on.</summary>
		internal static void Call (MonoBehaviour script, string methodName, object value)
		{
			MethodInfo method = script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try {
				method.Invoke (script, method.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}
	}
}
