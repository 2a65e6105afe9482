// Stand-in for the Unity engine's object model (UnityEngine): game objects, their components and
// the scripts' base class, as the game's scripts use them. It renders and simulates nothing;
// Engine runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject { get { return this; } }
		internal readonly List<Component> components = new List<Component> ();

		// For the host: a new object of the loading scene; a UI object asks for a RectTransform.
		public GameObject (string name, params Type[] components) {
			this.name = name;
			transform = Array.IndexOf (components, typeof (RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			Attach (transform);
			Engine.objects.Add (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			return (T)Attach (new T ());
		}

		Component Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only Awake follows activation here; Unity also sends OnEnable on activation and
		/// OnDisable on deactivation.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
			Engine.Wake (this);
		}

		public T GetComponent<T> () where T : class {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : class {
			return components.OfType<T> ().ToArray ();
		}

		public T GetComponentInChildren<T> () where T : class {
			T found = GetComponent<T> ();
			foreach (Transform child in transform.children)
				if (found == null && child.gameObject.activeSelf)
					found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// Any tag string just matches or gives null here; Unity throws for a tag that is not
		/// defined. Find likewise matches a name containing a slash whole, whereas Unity reads it
		/// as a hierarchy path.
		/// </summary>
		public static GameObject FindWithTag (string tag) {
			return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) {
			MethodInfo method = Engine.Method (GetType (), methodName);
			if (method == null)
				Debug.LogError ("Trying to Invoke method: " + GetType ().Name + "." + methodName + " couldn't be called.");
			else
				Engine.timers.Add (new Engine.Timer { at = Engine.gameTime + (decimal)time, target = this, method = method });
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		Quaternion localRotation = new Quaternion (0, 0, 0, 1);
		public List<Transform> children { get; } = new List<Transform> ();
		public Vector3 localPosition { get; set; }

		/// <summary>
		/// Setting the parent keeps localPosition here, so the world position changes; Unity's
		/// parent setter keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public Vector3 up {
			get { return rotation * new Vector3 (0, 1, 0); }
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class RectTransform : Transform {
	}
}
