// Host side of the engine stand-in: the loaded scene's objects, the frame loop with its timers,
// trigger delivery and the log. In Unity the engine itself does this; here example/ and tests/
// drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		internal class Timer {
			public decimal at;
			public MonoBehaviour target;
			public MethodInfo method;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		internal static decimal gameTime;
		static bool loading;

		// Every line logged, in order; the host and tests read and clear it.
		public static readonly List<string> log = new List<string> ();

		public static IEnumerable<GameObject> Objects {
			get { return objects; }
		}

		internal static void Write (string line) {
			log.Add (line);
			Console.WriteLine (line);
		}

		internal static MethodInfo Method (Type type, string name) {
			return type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		// Runs a script's method; what it throws is logged, as the engine logs it, and the caller goes on.
		public static void Run (MethodInfo method, object target, params object[] args) {
			try {
				method.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Write (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}

		static void Send (MonoBehaviour script, string message, params object[] args) {
			MethodInfo method = Method (script.GetType (), message);
			if (method != null)
				Run (method, script, args);
		}

		static bool Live (MonoBehaviour script) {
			return script.enabled && script.gameObject.activeInHierarchy;
		}

		// One frame; true when a scene was loaded at its end, so that its Starts are due.
		public static bool Frame (float seconds = 0.1f) {
			gameTime += (decimal)seconds * (decimal)Time.timeScale;
			List<MonoBehaviour> scripts = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour script in scripts)
				if (Live (script) && !script.started) {
					script.started = true;
					Send (script, "Start");
				}
			foreach (MonoBehaviour script in scripts)
				if (Live (script))
					Send (script, "Update");
			foreach (Timer timer in timers.Where (t => t.at <= gameTime).OrderBy (t => t.at).ToList ()) {
				timers.Remove (timer);
				Run (timer.method, timer.target);
			}
			foreach (MonoBehaviour script in scripts)
				if (Live (script))
					Send (script, "LateUpdate");
			Input.keyDown = null;
			Input.mouseDown = Input.mouseUp = false;
			Input.mouseX = 0;
			if (Application.pending < 0)
				return false;
			Load ();
			return true;
		}

		static void Load () {
			Application.loadedLevel = Application.pending;
			Application.pending = -1;
			objects.Clear ();
			timers.Clear ();
			Write ("scene: " + Application.loadedLevelName);
			loading = true;
			Application.scenes[Application.loadedLevel].build ();
			loading = false;
			foreach (GameObject o in objects.ToList ())
				Wake (o);
		}

		// Awake, once, for the scripts of an object that is active in the hierarchy, and its children.
		internal static void Wake (GameObject o) {
			if (loading || !o.activeInHierarchy)
				return;
			foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour> ().Where (s => !s.awoken).ToList ()) {
				script.awoken = true;
				Send (script, "Awake");
			}
			foreach (Transform child in o.transform.children.ToList ())
				Wake (child.gameObject);
		}

		// obj drives into trigger: OnTriggerEnter(trigger's collider) on obj's scripts.
		public static void Trigger (GameObject obj, GameObject trigger) {
			foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour> ().ToList ())
				Send (script, "OnTriggerEnter", trigger.GetComponent<Collider> ());
		}
	}
}
