// A plain stand-in of the Unity engine: only what the game's scripts and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool b_destroyed;

		// A GameObject leaves the scene with its children, a component leaves its object; their Invokes and coroutines stop.
		public static void Destroy (Object ob) {
			// Destruction is immediate here, so the object leaves Find and the frame's loops at
			// once; Unity destroys it only after the current Update loop.
			if (ob is GameObject go && !go.b_destroyed) {
				Engine.f_siblings (go.transform.parent).Remove (go.transform);
				foreach (GameObject child in Engine.f_tree (go)) {
					child.b_destroyed = true;
					child.ml_components.ForEach (comp => comp.b_destroyed = true);
				}
				Engine.f_log (go.f_path () + " destroyed");
			}
			if (ob is Component component && component.gameObject.ml_components.Remove (component)) {
				component.b_destroyed = true;
				Engine.f_log (component.gameObject.f_path () + " " + component.GetType ().Name + " destroyed");
			}
		}

		public static void DestroyImmediate (Object ob) {
			Destroy (ob);
		}

		/// <summary>
		/// Only a GameObject is accepted here; Unity also takes a component and keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad (Object ob) {
			((GameObject)ob).b_keep = true;
		}

		// Copies a GameObject with its children and components; references inside the original point inside the copy.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> ml_copies = new Dictionary<Object, Object> ();
			GameObject copy = f_copy ((GameObject)original, null, ml_copies);
			foreach (Component component in ml_copies.Values.OfType<Component> ())
				for (Type type = component.GetType (); type != typeof (Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue (component) is Object ob && ml_copies.ContainsKey (ob))
							field.SetValue (component, ml_copies [ob]);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour script in ml_copies.Values.OfType<MonoBehaviour> ())
				script.f_call ("Awake");
			return copy;
		}

		static GameObject f_copy (GameObject original, Transform parent, Dictionary<Object, Object> ml_copies) {
			GameObject copy = new GameObject (original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			ml_copies [original] = copy;
			ml_copies [original.transform] = copy.transform;
			foreach (Component component in original.ml_components.Skip (1)) {
				Component clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				if (clone is ParticleSystem particle)
					particle.born = Time.time;
				copy.ml_components.Add (clone);
				ml_copies [component] = clone;
			}
			foreach (Transform child in original.transform.ml_children)
				f_copy (child.gameObject, copy.transform, ml_copies);
			return copy;
		}
	}

	public class GameObject : Object {
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		internal bool b_keep;
		internal List<Component> ml_components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			ml_components.Add (transform);
			Engine.ml_roots.Add (transform);
		}

		public GameObject gameObject { get { return this; } }
		internal bool b_active { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.b_active); } }

		public static GameObject Find (string name) {
			return Engine.f_objects ().FirstOrDefault (ob => ob.name == name && ob.b_active);
		}

		public void SetActive (bool value) {
			if (value != activeSelf)
				Engine.f_log (f_path () + (value ? " shown" : " hidden"));
			activeSelf = value;
		}

		public T GetComponent<T> () {
			return ml_components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () {
			return Engine.f_tree (this).Select (ob => ob.GetComponent<T> ()).FirstOrDefault (component => component != null);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T { gameObject = this };
			ml_components.Add (component);
			(component as MonoBehaviour)?.f_call ("Awake");
			return component;
		}

		public void SendMessage (string method, object value = null) {
			bool b_received = false;
			foreach (MonoBehaviour script in ml_components.OfType<MonoBehaviour> ().ToList ())
				b_received |= script.f_call (method, value);
			if (!b_received)
				Engine.f_log (f_path () + " has no receiver for " + method);
		}

		internal string f_path () {
			return transform.parent == null ? name : transform.parent.gameObject.f_path () + "/" + name;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		/// <summary>
		/// An undefined tag simply compares false here, where Unity reports that the tag is not
		/// defined.
		/// </summary>
		public bool CompareTag (string tag) {
			return this.tag == tag;
		}
	}

	public class MonoBehaviour : Component {

		public void Invoke (string method, float time) {
			Engine.ml_timers.Add (new Engine.Timer { owner = this, method = method, due = Time.time + time });
		}

		public void StartCoroutine (string method) {
			f_start ((IEnumerator)f_method (method).Invoke (this, null), method);
		}

		public void StartCoroutine (IEnumerator routine) {
			f_start (routine, null);
		}

		public void StopCoroutine (string method) {
			Engine.ml_timers.RemoveAll (timer => timer.owner == this && timer.routine != null && timer.method == method);
		}

		public static void print (object message) {
			Engine.f_log (message.ToString ());
		}

		// A coroutine runs at once to its first yield, as the engine does.
		void f_start (IEnumerator routine, string method) {
			Engine.Timer timer = new Engine.Timer { owner = this, method = method, routine = routine };
			Engine.ml_timers.Add (timer);
			Engine.f_resume (timer);
		}

		MethodInfo f_method (string method) {
			return GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		internal bool f_call (string method, object value = null) {
			MethodInfo info = f_method (method);
			info?.Invoke (this, info.GetParameters ().Length == 0 ? null : new[] { value });
			return info != null;
		}
	}

	public class Transform : Component {
		internal Vector3 localPosition;
		internal Transform m_parent;
		internal List<Transform> ml_children = new List<Transform> ();
		public Quaternion rotation;

		/// <summary>
		/// World position is the parents' positions added up, with no rotation or scale, unlike
		/// Unity's transform.
		/// </summary>
		public Vector3 position {
			get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent == null ? value : value - m_parent.position; }
		}

		public Transform parent {
			get { return m_parent; }
			set {
				Vector3 world = position;
				Engine.f_siblings (m_parent).Remove (this);
				m_parent = value;
				Engine.f_siblings (m_parent).Add (this);
				position = world;
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}
	}

	public struct Quaternion {
	}

	public static class Time {
		/// <summary>
		/// Every frame is exactly 1/30 s here; Unity gives the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 30; } }
		public static float time { get; internal set; }
	}

	public static class Random {
		public static int Range (int min, int max) {
			return System.Random.Shared.Next (min, max);
		}
	}

	/// <summary>
	/// The order follows the LANG prefixes in systemLanguage, which casts an index to this enum;
	/// Unity's enum has many more languages in another order.
	/// </summary>
	public enum SystemLanguage { French, Spanish, Portuguese, Russian, English, Unknown }

	public static class Application {
		// The machine's LANG, as fr_FR.UTF-8.
		public static SystemLanguage systemLanguage {
			get {
				int index = Array.IndexOf (new[] { "fr", "es", "pt", "ru", "en" }, (Environment.GetEnvironmentVariable ("LANG") ?? "").Split ('_') [0]);
				return index < 0 ? SystemLanguage.Unknown : (SystemLanguage)index;
			}
		}

		public static void LoadLevel (int index) {
			Engine.levelToLoad = index;
		}
	}

	public static class Screen {
		/// <summary>
		/// Setting this has no effect here.
		/// </summary>
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class AudioSource : Component {
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Nothing is heard; the call only sets isPlaying and logs.
		/// </summary>
		public void Play () {
			isPlaying = true;
			Engine.f_log (gameObject.f_path () + " starts");
		}

		public void Stop () {
			if (isPlaying)
				Engine.f_log (gameObject.f_path () + " stops");
			isPlaying = false;
		}
	}

	public class Animator : Component {
		public string state { get; private set; }

		public void Play (string stateName) {
			if (stateName != state)
				Engine.f_log (gameObject.f_path () + " plays " + stateName);
			state = stateName;
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		Sprite ob_sprite;

		public Sprite sprite {
			get { return ob_sprite; }
			set {
				if (value != ob_sprite)
					Engine.f_log (gameObject.f_path () + " shows " + value.name);
				ob_sprite = value;
			}
		}
	}

	public class ParticleSystem : Component {
		internal float born = Time.time;

		// Its duration is one second after it is made or copied; a destroyed one can't be asked, as in the engine.
		public bool IsAlive () {
			if (b_destroyed)
				throw new InvalidOperationException ("MissingReferenceException: the ParticleSystem has been destroyed");
			return Time.time < born + 1f;
		}
	}

	// A box of a set size around its transform's position.
	public class Collider : Component {
		/// <summary>
		/// Unity's Collider has no size; this box stands for a BoxCollider.
		/// </summary>
		public Vector3 size = new Vector3 (1, 1, 1);

		internal bool f_overlaps (Collider other) {
			Vector3 d = transform.position - other.transform.position;
			Vector3 reach = (size + other.size) * 0.5f;
			return Math.Abs (d.x) < reach.x && Math.Abs (d.y) < reach.y && Math.Abs (d.z) < reach.z;
		}
	}

	// A screen point's x and y are the world's; the camera looks along +z.
	public class Camera : Component {
		/// <summary>
		/// The first active camera is taken, whatever its tag; Unity takes the one tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.f_active<Camera> ().FirstOrDefault (); } }

		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray { origin = new Vector3 (position.x, position.y, transform.position.z) };
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// The nearest active collider in front of the ray, along +z, within the distance.
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit ();
			foreach (Collider box in Engine.f_active<Collider> ()) {
				Vector3 d = box.transform.position - ray.origin;
				float distance = d.z - box.size.z / 2;
				if (Math.Abs (d.x) <= box.size.x / 2 && Math.Abs (d.y) <= box.size.y / 2 && distance >= 0 && distance <= maxDistance) {
					maxDistance = distance;
					hit.collider = box;
				}
			}
			return hit.collider != null;
		}
	}

	public static class Input {
		public static Vector3 mousePosition { get; internal set; }
		internal static bool b_down;

		public static bool GetMouseButtonDown (int button) {
			return b_down && button == 0;
		}
	}
}
