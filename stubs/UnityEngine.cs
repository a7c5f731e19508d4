// Stand-in for Unity 4's engine (UnityEngine), which cannot be had here: plain objects in one loaded
// scene, frames run by the host through Application.Frame. No rendering, physics, hierarchy or input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { DontRequireReceiver }
	public enum WrapMode { Loop }

	public class Object {
		/// <summary>
		/// Accepts only a GameObject and a delay, and removes the object only once Frame has
		/// counted the delay down; Unity's Destroy takes any Object and makes the delay optional.
		/// </summary>
		public static void Destroy(GameObject obj, float t) { Application.destroys[obj] = t; }
	}

	public class GameObject : Object {
		public string name, tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();
		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Application.scene.Add(this);
		}
		public void SetActive(bool value) { activeSelf = value; }
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			Application.Call(component, "Awake", null);
			return component;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) {
			foreach (Component component in components.ToArray()) Application.Call(component, method, value);
		}
		public static GameObject Find(string name) { return Application.scene.FirstOrDefault(g => g.activeSelf && g.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Application.scene.Where(g => g.activeSelf && g.tag == tag).ToArray(); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component { internal bool started; }

	// Keeps only the way an object faces: no roll, no parent.
	public class Transform : Component {
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);
		public Quaternion rotation { get { return new Quaternion { forward = forward }; } set { forward = value.forward; } }
		public void LookAt(Vector3 point) { forward = (point - position).normalized; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		/// <summary>
		/// A zero vector gives NaN components here, where Unity returns a zero vector.
		/// </summary>
		public Vector3 normalized { get { return this * (1 / magnitude); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return a + b * -1; }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
		public static float Angle(Vector3 from, Vector3 to) {
			float cos = (from.x * to.x + from.y * to.y + from.z * to.z) / (from.magnitude * to.magnitude);
			return (float)(Math.Acos(Math.Clamp(cos, -1, 1)) * 180 / Math.PI);
		}
		public override string ToString() { return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Quaternion {
		internal Vector3 forward;
		public static Quaternion Euler(float x, float y, float z) {
			double pitch = x * Math.PI / 180, yaw = y * Math.PI / 180;
			return new Quaternion { forward = new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)-Math.Sin(pitch), (float)(Math.Cos(yaw) * Math.Cos(pitch))) };
		}
	}

	public static class Mathf {
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Screen {
		public static int width = 1280, height = 720;
	}

	public static class Time {
		public static float timeScale = 1, deltaTime;
		internal static float time;
	}

	// Prefs persist to the file that the host names, as they persist on a phone.
	public static class PlayerPrefs {
		static Dictionary<string, int> prefs = new Dictionary<string, int>();
		static string file;
		// For the host: reads the prefs from path; null keeps them in memory only, starting empty.
		public static void Load(string path) {
			file = path;
			prefs = new Dictionary<string, int>();
			if (path != null && File.Exists(path))
				foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('='))) prefs[pair[0]] = int.Parse(pair[1]);
		}
		public static int GetInt(string key) {
			int value;
			prefs.TryGetValue(key, out value);
			return value;
		}
		public static void SetInt(string key, int value) {
			prefs[key] = value;
			// Writes the whole file on every call; Unity keeps changes in memory until Save or
			// quit.
			if (file != null) File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class AsyncOperation {
		public float progress;
		internal int level;
	}

	public static class Application {
		// For the host: the builder of each level, in place of its scene file.
		public static Action[] levels;
		public static int loadedLevel;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();
		static AsyncOperation loading;
		static int pending = -1;

		public static void LoadLevel(int level) { pending = level; }
		public static AsyncOperation LoadLevelAsync(int level) { return loading = new AsyncOperation { level = level }; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }

		// For the host: one frame of the given length. Start where due, Update, timed destroys, the
		// async load's progress, then a pending load, which drops the scene and builds the level.
		public static void Frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started)) {
				behaviour.started = true;
				Call(behaviour, "Start", null);
			}
			foreach (MonoBehaviour behaviour in Behaviours()) Call(behaviour, "Update", null);
			foreach (GameObject obj in destroys.Keys.ToArray())
				if ((destroys[obj] -= Time.deltaTime) <= 0) {
					destroys.Remove(obj);
					scene.Remove(obj);
				}
			if (loading != null && loading.progress >= 0.9f) pending = loading.level;
			else if (loading != null) loading.progress = Math.Min(0.9f, loading.progress + seconds * 0.3f);
			if (pending < 0) return;
			scene.Clear();
			destroys.Clear();
			loading = null;
			loadedLevel = pending;
			pending = -1;
			levels[loadedLevel]();
		}

		static MonoBehaviour[] Behaviours() { return scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray(); }

		// Calls the named method, private ones included, as Unity's messages do.
		internal static void Call(Component component, string method, object value) {
			MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) info.Invoke(component, value == null ? null : new[] { value });
		}
	}

	// The clips are missing art: each plays as a blank clip of one second.
	public class AudioSource : Component {
		float end;
		public bool isPlaying { get { return Time.time < end; } }
		public void Play() { end = Time.time + 1; }
		public void Stop() { end = 0; }
	}

	public class AnimationClip { public WrapMode wrapMode; }

	public class AnimationState {
		public float speed;
		internal AnimationClip clip;
	}

	public class Animation : Component {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;
		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }
		/// <summary>
		/// An unknown name throws KeyNotFoundException here, where Unity returns null.
		/// </summary>
		public AnimationClip GetClip(string name) { return states[name].clip; }
		public AnimationState this[string name] { get { return states[name]; } }
		/// <summary>
		/// Nothing ever ends a clip, so IsPlaying stays true for the last name played until Play is
		/// called again; in Unity, a clip that does not loop stops.
		/// </summary>
		public void Play(string animation) { playing = animation; }
		public bool IsPlaying(string name) { return playing == name; }
	}

	public class Camera : Component { public float fieldOfView = 60; }
}
