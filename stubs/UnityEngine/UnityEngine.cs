// Stand-in for the Unity engine's scripting API (UnityEngine): a plain host, not the engine. It holds
// only the members that the game's scripts and the player call, and runs their frames with Engine.Frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector2 && (Vector2)o == this; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		/// <summary>
		/// Prints floats in their default format, as "(1, 0.1, 0)", where Unity rounds each part to
		/// a fixed number of decimals; the tests compare positions as these strings.
		/// </summary>
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	// Only copied from one transform to another.
	public struct Quaternion {
	}

	// Only handed to a line, which is not drawn.
	public struct Color {
		/// <summary>
		/// All four channels are zero, so alpha is 0, unlike Unity, whose black has alpha 1.
		/// </summary>
		public static Color black { get { return new Color(); } }
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Round(float f) { return (float)Math.Round(f); }
	}

	// The player sets the frame time and the screen size.
	public static class Time {
		public static float deltaTime;
	}

	public static class Screen {
		public static int width, height;
	}

	public enum KeyCode { Return, Escape, R, LeftShift, RightShift, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6,
		Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Mouse0 }

	public static class Input {
		public static Vector3 mousePosition;
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static void ResetInputAxes() { held.Clear(); down.Clear(); }
		// The player's side: a key goes down or up between frames; it stays "down" for the next frame.
		public static void Press(KeyCode key) { if(held.Add(key)) down.Add(key); }
		public static void Release(KeyCode key) { held.Remove(key); }
		internal static void EndFrame() { down.Clear(); }
	}

	// Kept for the run only.
	public static class PlayerPrefs {
		static SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
		public static int GetInt(string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static float GetFloat(string key, float defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }
		// For the player's prefs command.
		public static IEnumerable<KeyValuePair<string, object>> All { get { return prefs; } }
	}

	public static class Application {
		internal static string levelToLoad;
		// Carried out when the frame ends.
		public static void LoadLevel(string name) { levelToLoad = name; }
	}

	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Accepts only a GameObject, since anything else fails the cast, and copies its components
		/// shallowly without its children; Unity clones components as well and copies whole
		/// hierarchies.
		/// </summary>
		public static Object Instantiate(Object original) {
			var source = (GameObject)original;
			var clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = source.transform.position;
			clone.transform.rotation = source.transform.rotation;
			clone.transform.localScale = source.transform.localScale;
			foreach(var c in source.components)
				if(!(c is Transform))
					clone.Add(c.Copy());
			return clone;
		}

		/// <summary>
		/// Removes the object at once and does nothing for a component, unlike Unity, which
		/// destroys at the end of the frame and can destroy a single component.
		/// </summary>
		public static void Destroy(Object obj) {
			var go = obj as GameObject;
			if(go == null)
				return;
			go.transform.parent = null;
			go.Remove();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal bool inScene;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true) {
		}

		// A prefab is an asset: it is not in the scene, so it is neither found nor updated.
		internal GameObject(string name, bool inScene) {
			this.name = name;
			this.inScene = inScene;
			transform = new Transform();
			Add(transform);
			if(inScene)
				Engine.scene.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component {
			foreach(var c in components)
				if(c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			Add(c);
			return c;
		}

		internal void Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			if(inScene && c is MonoBehaviour)
				Engine.added.Add((MonoBehaviour)c);
		}

		internal void Remove() {
			inScene = false;
			Engine.scene.Remove(this);
			foreach(var child in transform.children.ToArray())
				child.gameObject.Remove();
		}

		public static GameObject Find(string name) {
			return Engine.scene.Find(g => g.name == name);
		}

		/// <summary>
		/// A tag no object carries gives an empty array here, unlike Unity, which throws for a tag
		/// that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.scene.FindAll(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	// A transform's position is its parent's position plus its localPosition.
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position {
			// Ignores the parent's rotation and scale, which Unity applies to the local position.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Setting a parent keeps the world position.
		public Transform parent {
			get { return parentTransform; }
			set {
				var world = position;
				if(parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null)
					value.children.Add(this);
				position = world;
			}
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Camera : Component {
		public float orthographicSize = 5;
	}

	public class Texture : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material;
		public bool enabled = true;
	}

	public class TextMesh : Component {
		public string text;
	}

	// The host's loop, not an engine API: the player runs the scene's frames with it.
	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<MonoBehaviour> added = new List<MonoBehaviour>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

		public static IEnumerable<GameObject> Objects { get { return scene; } }

		public static GameObject Prefab(string name) {
			return new GameObject(name, false);
		}

		// Runs one frame; returns the scene that Application.LoadLevel asked for, whose objects
		// are gone by then, or null.
		public static string Frame() {
			while(added.Count > 0){
				var b = added[0];
				added.RemoveAt(0);
				behaviours.Add(b);
				Call(b, "Start");
			}
			behaviours.RemoveAll(b => !b.gameObject.inScene);
			foreach(var b in behaviours.ToArray())
				Call(b, "Update");
			Input.EndFrame();
			var level = Application.levelToLoad;
			Application.levelToLoad = null;
			if(level != null)
				Clear();
			return level;
		}

		public static void Clear() {
			scene.Clear();
			added.Clear();
			behaviours.Clear();
		}

		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		// Called by name, as the engine does.
		static void Call(MonoBehaviour b, string method) {
			if(!b.gameObject.inScene)
				return;
			var key = b.GetType().FullName + "." + method;
			MethodInfo m;
			if(!methods.TryGetValue(key, out m))
				methods[key] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if(m != null)
				m.Invoke(b, null);
		}
	}
}
