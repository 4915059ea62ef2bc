// Stand-in for the Unity engine, the host that loads these scripts: not Unity, only the members that the
// scripts call and that a host needs to build a scene, play its frames (Engine.Play) and read it back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public static GameObject Find(string name) {
			return scene.Find(o => o.activeSelf && o.name == name);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value = null) {
			if (!activeSelf) return;
			// A message that no behaviour has is skipped silently here, where Unity's default
			// RequireReceiver option logs an error.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) ((MonoBehaviour)c).Call(methodName, value);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print(object message) { Console.WriteLine(message); }

		internal void Call(string methodName, object value) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m != null) m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
		}

		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(new Engine.Pending { behaviour = this, method = methodName, due = Engine.time + time });
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(new Engine.Pending { routine = routine });
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The engine's own part: plays frames at a fixed step, with Start, Update, due Invokes and coroutines.
	public static class Engine {
		internal class Pending {
			public MonoBehaviour behaviour;
			public string method;
			public IEnumerator routine;
			public float due;
		}
		internal static float time;
		internal static List<Pending> invokes = new List<Pending>();
		internal static List<Pending> routines = new List<Pending>();

		internal static void Resume(Pending p) {
			if (!p.routine.MoveNext()) return;
			WaitForSeconds wait = p.routine.Current as WaitForSeconds;
			p.due = time + (wait == null ? 0 : wait.seconds);
			routines.Add(p);
		}

		static List<MonoBehaviour> Running() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject o in GameObject.scene.ToArray())
				foreach (Component c in o.components.ToArray())
					if (o.activeSelf && c is MonoBehaviour && ((MonoBehaviour)c).enabled) list.Add((MonoBehaviour)c);
			return list;
		}

		public static void Play(float seconds, float step = 0.02f) {
			Time.deltaTime = step;
			// Frames use a fixed step, unlike Unity's measured frame time, and their count rounds
			// to even: 0.1 s gives 5 frames, 0.05 s gives 2, and 0 gives none.
			for (int frame = (int)Math.Round(seconds / step); frame > 0; frame--) {
				time += step;
				foreach (MonoBehaviour b in Running())
					if (!b.started) { b.started = true; b.Call("Start", null); }
				foreach (MonoBehaviour b in Running())
					b.Call("Update", null);
				foreach (Pending p in invokes.FindAll(p => p.due <= time)) {
					invokes.Remove(p);
					p.behaviour.Call(p.method, null);
				}
				foreach (Pending p in routines.FindAll(p => p.due <= time)) {
					routines.Remove(p);
					Resume(p);
				}
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		/// <summary>
		/// There is no parenting here, so the local position and angles are the world ones; in
		/// Unity they are relative to the parent.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			float half = angle * MathF.PI / 360, length = MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			float s = MathF.Sin(half) / length;
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
		}

		// Unity's order: z first, then x, then y.
		public static Quaternion Euler(float x, float y, float z) {
			return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, new Vector3(0, 0, 1));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) { dot = -dot; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
			float wa = 1 - t, wb = t;
			if (dot < 0.9999f) {
				float angle = MathF.Acos(dot), sin = MathF.Sin(angle);
				wa = MathF.Sin(wa * angle) / sin;
				wb = MathF.Sin(wb * angle) / sin;
			}
			return new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
		}

		public Vector3 eulerAngles {
			get {
				float ax = MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				float ay = MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				float az = MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ax), Degrees(ay), Degrees(az));
			}
		}

		static float Degrees(float radians) {
			float d = radians * 180 / MathF.PI;
			return d < 0 ? d + 360 : d;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			GameObject.scene.Clear();
			Engine.invokes.Clear();
			Engine.routines.Clear();
			loadedLevelName = name;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		/// <summary>
		/// Prefs live in memory for this run only, unlike Unity, which saves them to disk.
		/// </summary>
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static int GetInt(string key) { return prefs.ContainsKey(key) ? (int)prefs[key] : 0; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static string GetString(string key) { return prefs.ContainsKey(key) ? (string)prefs[key] : ""; }
	}

	public class Texture2D : Object {
	}

	public static class Resources {
		public static Object Load(string path, Type type) {
			// Checks only for a png beside the program and returns a Texture2D whatever type is
			// asked for, unlike Unity's asset loading.
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
			return new Texture2D { name = path };
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.ContainsKey(name) && bools[name]; }
	}

	public class AnimationState {
		public float speed = 1;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string clip] {
			get {
				if (!states.ContainsKey(clip)) states[clip] = new AnimationState();
				return states[clip];
			}
		}

		/// <summary>
		/// Play only records the name, so IsPlaying stays true for the last clip played; in Unity
		/// it turns false when the clip ends.
		/// </summary>
		public void Play(string clip) { playing = clip; }
		public bool IsPlaying(string clip) { return playing == clip; }
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
	}

	public class Collision {
		public Collider collider;
	}
}
