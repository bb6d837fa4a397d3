// A plain stand-in of the Unity engine: its own side, which the host drives: the frame step, level loads, taps and the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Engine {
		internal class Timer {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
		}

		public static List<Transform> ml_roots = new List<Transform> ();
		public static List<string> ml_log = new List<string> ();
		// The host's builder of a level's scene.
		public static Action<int> f_build;
		internal static List<Timer> ml_timers = new List<Timer> ();
		internal static int levelToLoad = -1;
		static int frame;
		static HashSet<MonoBehaviour> ml_started = new HashSet<MonoBehaviour> ();
		static HashSet<(Collider, Collider)> ml_touching = new HashSet<(Collider, Collider)> ();

		public static void f_reset () {
			ml_roots.Clear ();
			ml_log.Clear ();
			ml_timers.Clear ();
			ml_started.Clear ();
			ml_touching.Clear ();
			levelToLoad = -1;
			frame = 0;
			Time.time = 0;
		}

		public static void f_step () {
			if (levelToLoad >= 0) {
				int index = levelToLoad;
				levelToLoad = -1;
				foreach (Transform root in ml_roots.ToList ())
					if (!root.gameObject.b_keep)
						Object.Destroy (root.gameObject);
				f_log ("level " + index + " loads");
				f_build (index);
			}
			f_scripts (script => { if (ml_started.Add (script)) script.f_call ("Start"); });
			f_scripts (script => script.f_call ("Update"));
			foreach (Timer timer in ml_timers.ToList ()) {
				if (timer.owner.b_destroyed)
					ml_timers.Remove (timer);
				else if (ml_timers.Contains (timer) && timer.due < Time.time + 0.01f) {
					if (timer.routine != null)
						f_resume (timer);
					else {
						ml_timers.Remove (timer);
						timer.owner.f_call (timer.method);
					}
				}
			}
			f_scripts (script => script.f_call ("LateUpdate"));
			List<Collider> ml_boxes = f_active<Collider> ().ToList ();
			HashSet<(Collider, Collider)> ml_now = new HashSet<(Collider, Collider)> ();
			// Any two overlapping active boxes send OnTriggerEnter to each other's scripts, with
			// no Rigidbody or trigger flag and after LateUpdate; Unity needs a Rigidbody and a
			// trigger collider and sends these before Update.
			foreach (Collider a in ml_boxes)
				foreach (Collider b in ml_boxes)
					if (a != b && a.f_overlaps (b) && ml_now.Add ((a, b)) && !ml_touching.Contains ((a, b)))
						foreach (MonoBehaviour script in a.gameObject.ml_components.OfType<MonoBehaviour> ().ToList ())
							script.f_call ("OnTriggerEnter", b);
			ml_touching = ml_now;
			// Each step adds exactly 1/30 s to Time.time, whatever real time passes.
			Time.time = ++frame / 30f;
		}

		public static void f_run (float seconds) {
			for (int a = (int)Math.Round (seconds * 30); a > 0; a--)
				f_step ();
		}

		public static void f_tap (float x, float y) {
			Input.mousePosition = new Vector3 (x, y, 0);
			Input.b_down = true;
			f_step ();
			Input.b_down = false;
		}

		// null waits a frame, WaitForSeconds its seconds.
		internal static void f_resume (Timer timer) {
			if (!timer.routine.MoveNext ())
				ml_timers.Remove (timer);
			else
				timer.due = Time.time + ((timer.routine.Current as WaitForSeconds)?.seconds ?? 0.02f);
		}

		internal static void f_log (string line) {
			line = Time.time.ToString ("F1").PadLeft (6) + "  " + line;
			ml_log.Add (line);
			Console.WriteLine (line);
		}

		static void f_scripts (Action<MonoBehaviour> call) {
			foreach (MonoBehaviour script in f_active<MonoBehaviour> ().ToList ())
				if (!script.b_destroyed && script.gameObject.b_active)
					call (script);
		}

		internal static IEnumerable<T> f_active<T> () {
			return f_objects ().Where (ob => ob.b_active).SelectMany (ob => ob.ml_components.OfType<T> ());
		}

		internal static IEnumerable<GameObject> f_objects () {
			return ml_roots.SelectMany (root => f_tree (root.gameObject));
		}

		internal static IEnumerable<GameObject> f_tree (GameObject ob) {
			return new[] { ob }.Concat (ob.transform.ml_children.SelectMany (child => f_tree (child.gameObject)));
		}

		internal static List<Transform> f_siblings (Transform parent) {
			return parent == null ? ml_roots : parent.ml_children;
		}
	}
}
