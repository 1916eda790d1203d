// Stand-in for the Unity engine: objects, components, messages, the frame step and the in-memory
// services the scripts call. No physics, no rendering, no files but the Resources folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum KeyCode { None, Escape }

	public class Object {
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj) {
			GameObject go = obj as GameObject;
			if(go != null) {
				// Destruction happens at once, children first, and the object leaves the scene
				// list straight away; Unity waits until the end of the frame.
				foreach(Transform child in go.transform) Destroy(child.gameObject);
				Engine.objects.Remove(go);
				foreach(Component c in go.components) c.destroyed = true;
			}
			obj.destroyed = true;
		}

		// False for null and for a destroyed object, as in Unity.
		public static implicit operator bool(Object obj) {
			return obj != null && !obj.destroyed;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			bool wasActive = activeSelf;
			activeSelf = value;
			// Only this object's own components are woken, not those of its children, and
			// deactivating calls no OnDisable; Unity does both.
			if(value && !wasActive && activeInHierarchy) {
				foreach(Component c in components.ToArray()) Wake(c);
			}
		}

		// Awake once, on the first activation, then OnEnable, as in Unity.
		void Wake(Component c) {
			if(!c.awake) {
				c.awake = true;
				Engine.Call(c, "Awake", null);
			}
			Engine.Call(c, "OnEnable", null);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			Transform t = c as Transform;
			if(t != null) {
				// A RectTransform takes the place of the plain Transform (add it before any child).
				t.parent = transform.parent;
				transform.parent = null;
				components[0] = t;
				transform = t;
				return c;
			}
			components.Add(c);
			if(activeInHierarchy) Wake(c);
			return c;
		}

		public T GetComponent<T>() {
			foreach(Component c in components) {
				if(c is T) return (T)(object)c;
			}
			return default(T);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			if(!destroyed) {
				foreach(Component c in components.ToArray()) received |= Engine.Call(c, methodName, value);
			}
			if(!received && options == SendMessageOptions.RequireReceiver) {
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) {
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> found = new List<GameObject>();
			foreach(GameObject go in Engine.objects) {
				if(go.tag == tag && go.activeInHierarchy) found.Add(go);
			}
			return found.ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awake;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke(string methodName, float time) {
			Engine.routines.Add(new Routine { owner = this, invoke = methodName, wakeAt = Engine.now + time, frame = Engine.frame });
		}

		public void CancelInvoke(string methodName) {
			Engine.routines.RemoveAll(r => r.owner == this && r.invoke == methodName);
		}

		public void StartCoroutine(string methodName, object value = null) {
			object steps;
			Engine.Call(this, methodName, value, out steps);
			Routine r = new Routine { owner = this, steps = (IEnumerator)steps, coroutine = methodName };
			Engine.routines.Add(r);
			Engine.Resume(r);
		}

		public void StopCoroutine(string methodName) {
			Engine.routines.RemoveAll(r => r.owner == this && r.coroutine == methodName);
		}

		public void StartCoroutine(IEnumerator routine) {
			Routine r = new Routine { owner = this, steps = routine };
			Engine.routines.Add(r);
			Engine.Resume(r);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	// A pending Invoke (invoke is the method's name) or a running coroutine (steps).
	class Routine {
		public MonoBehaviour owner;
		public string invoke;
		public string coroutine;
		public IEnumerator steps;
		public double wakeAt;
		public int frame;
	}

	// The engine's part: the scene's objects and the frame loop, driven by the example or a test.
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static double now;
		internal static int frame;

		// One frame: Start where due, Update, then due Invokes and coroutines.
		public static void Step(float deltaTime) {
			frame++;
			now += deltaTime;
			Time.deltaTime = deltaTime;
			List<Behaviour> live = new List<Behaviour>();
			foreach(GameObject go in objects.ToArray()) {
				if(!go.activeInHierarchy) continue;
				foreach(Component c in go.components) {
					Behaviour b = c as Behaviour;
					if(b != null && b.enabled) live.Add(b);
				}
			}
			foreach(Behaviour b in live) {
				if(b.started || b.destroyed) continue;
				b.started = true;
				object steps;
				Call(b, "Start", null, out steps);
				if(steps is IEnumerator) ((MonoBehaviour)b).StartCoroutine((IEnumerator)steps);
			}
			foreach(Behaviour b in live) {
				if(b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update", null);
			}
			foreach(Routine r in routines.ToArray()) {
				if(r.frame >= frame || now < r.wakeAt || !routines.Contains(r)) continue;
				if(r.owner.destroyed) {
					routines.Remove(r);
				} else if(r.invoke != null) {
					routines.Remove(r);
					Call(r.owner, r.invoke, null);
				} else {
					Resume(r);
				}
			}
			Input.acceleration = Vector3.zero;
			Input.keysDown.Clear();
		}

		// Clears the scene, clock, input and PlayerPrefs for the next test.
		public static void Reset() {
			foreach(GameObject go in objects.ToArray()) Object.Destroy(go);
			routines.Clear();
			now = 0;
			frame = 0;
			Time.deltaTime = 0;
			Input.acceleration = Vector3.zero;
			Input.keysDown.Clear();
			PlayerPrefs.values.Clear();
			Application.loadedLevelName = null;
		}

		internal static void Resume(Routine r) {
			r.frame = frame;
			if(!r.steps.MoveNext()) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.wakeAt = now + (wait == null ? 0 : wait.seconds);
		}

		internal static bool Call(object target, string methodName, object value) {
			object result;
			return Call(target, methodName, value, out result);
		}

		// Calls the method of that name, public or private, with the value when it takes one.
		internal static bool Call(object target, string methodName, object value, out object result) {
			result = null;
			for(Type t = target.GetType(); t != null; t = t.BaseType) {
				foreach(MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if(m.Name != methodName || m.GetParameters().Length > 1) continue;
					result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
					return true;
				}
			}
			return false;
		}
	}

	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if(parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null) value.children.Add(this);
			}
		}

		public Vector3 position {
			// Adds only the parent's position and ignores the parent's rotation and scale, which
			// Unity applies.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}

		public void Translate(float x, float y, float z) {
			localPosition = localPosition + new Vector3(x, y, z);
		}

		public void Rotate(Vector3 axis, float angle) {
			axis.Normalize();
			// Adds to the Euler angles directly, while Unity composes the turn as a rotation.
			localEulerAngles = localEulerAngles + axis * angle;
		}

		// Turns about the vertical axis to face the point.
		public void LookAt(Vector3 point) {
			Vector3 to = point - position;
			// Only the yaw changes; Unity's LookAt also pitches toward the point.
			localEulerAngles = new Vector3(localEulerAngles.x, Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg, localEulerAngles.z);
		}
	}

	public class RectTransform : Transform {
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.now; } }
	}

	// Set by the caller for one frame.
	public static class Input {
		public static Vector3 acceleration;
		public static List<KeyCode> keysDown = new List<KeyCode>();

		public static bool GetKeyDown(KeyCode key) {
			return keysDown.Contains(key);
		}
	}

	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			// Only records the name and loads no scene, unlike Unity.
			loadedLevelName = name;
		}
	}

	public static class PlayerPrefs {
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key) {
			return values.ContainsKey(key);
		}

		public static int GetInt(string key) {
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static string GetString(string key) {
			object value;
			values.TryGetValue(key, out value);
			return value as string ?? string.Empty;
		}

		public static void SetInt(string key, int value) {
			values[key] = value;
		}

		public static void SetString(string key, string value) {
			values[key] = value;
		}
	}

	public static class Resources {
		// The AudioClip of a file of that name in the Resources folder beside the program.
		public static Object Load(string path) {
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			// Any file of that name gives an empty AudioClip, whatever its type, while Unity loads
			// the actual asset.
			if(!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0) return null;
			return new AudioClip { name = path };
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		/// <summary>
		/// Nothing in this stub acts on playOnAwake, so a source never starts by itself as Unity's
		/// would.
		/// </summary>
		public bool playOnAwake = true;
		public bool isPlaying;

		public void Play() {
			// isPlaying turns on whenever there is a clip and never turns off, since no sound
			// plays; in Unity it goes false when the clip ends.
			isPlaying = clip != null;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class MeshRenderer : Renderer {
	}

	public class SpriteRenderer : Renderer {
	}

	public class Sprite : Object {
	}

	public class Material : Object {
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string propertyName, Color color) {
			colors[propertyName] = color;
		}

		public Color GetColor(string propertyName) {
			Color color;
			colors.TryGetValue(propertyName, out color);
			return color;
		}
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
	}
}
