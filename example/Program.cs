// Starts the game as the engine would: lists the scenes, loads the first, then reads one typed
// command a line from standard input and runs a frame after each.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	public static void Main () {
		Scenes.List ();
		for (int i = 0; i < Application.scenes.Count; i++)
			Console.WriteLine (i + " " + Application.scenes[i].name);
		// LoadLevel only records the index. The Step below runs the frame whose end builds scene
		// 0, then a second frame, so the scene's Awake and Start calls are done before the first
		// command is read.
		Application.LoadLevel (0);
		Step ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// Splits on whitespace but keeps a double-quoted run as one word and strips its
			// quotes: show "Main Camera" gives show and Main Camera.
			string[] words = Regex.Matches (line, "\"[^\"]*\"|\\S+").Select (m => m.Value.Trim ('"')).ToArray ();
			try {
				// A frame follows only when Run returns true. Too few words, an unknown object or
				// a bad number throws out of Run; the message is printed, no frame runs, and the
				// loop goes on with the next line.
				if (words.Length > 0 && Run (words))
					Step ();
			} catch (Exception e) {
				Console.WriteLine (e.Message);
			}
		}
	}

	// A frame, and one more when a scene was loaded, so that its Starts have run.
	public static void Step () {
		if (Engine.Frame ())
			Engine.Frame ();
	}

	// Runs one command; false when it ran its own frames or nothing.
	static bool Run (string[] words) {
		switch (words[0]) {
		case "call":
			return Call (Object (words[1]), words[2], words.Length > 3 ? words[3] : null);
		case "key":
			// GetKeyDown sees the key during the frame that follows, and that frame clears it at
			// its end. A name that is not a KeyCode member makes Enum.Parse throw.
			Input.keyDown = Enum.Parse<KeyCode> (words[1]);
			return true;
		case "drag":
			// Two frames. The Step here sees the press with mouseX as the drag. Frame then clears
			// all input, so the release set below lands alone in the frame that follows the true
			// return, with mouseX back at 0.
			Input.mouseDown = true;
			Input.mouseX = float.Parse (words[1], CultureInfo.InvariantCulture);
			Step ();
			Input.mouseUp = true;
			return true;
		case "enter":
			// Active uses GameObject.Find, so an inactive or missing object is reported and no
			// trigger is sent, yet a frame still runs.
			GameObject driver = Active (words[1]), trigger = Active (words[2]);
			if (driver != null && trigger != null)
				Engine.Trigger (driver, trigger);
			return true;
		case "move":
			// The three numbers after the name become x, y and z. Fewer than three throws when
			// indexed, and extra numbers are ignored.
			float[] at = words.Skip (2).Select (w => float.Parse (w, CultureInfo.InvariantCulture)).ToArray ();
			Object (words[1]).transform.position = new Vector3 (at[0], at[1], at[2]);
			return true;
		case "wait":
			// Each Step adds 0.1 s times Time.timeScale to game time, so the seconds are
			// multiplied by ten. wait 1.25 gives Math.Round(12.5), which rounds to even, so 12
			// Steps run. It returns false because those frames have already run.
			for (int i = (int)Math.Round (double.Parse (words[1], CultureInfo.InvariantCulture) * 10); i > 0; i--)
				Step ();
			return false;
		case "show":
			if (words.Length > 1)
				ShowObject (Object (words[1]));
			else {
				Console.WriteLine ("scene " + Application.loadedLevelName);
				// Lists the root objects of the scene in creation order, and Show walks each one's
				// children.
				foreach (GameObject root in Engine.Objects.Where (o => o.transform.parent == null))
					Show (root.transform, "  ");
			}
			return false;
		}
		Console.WriteLine ("no command " + words[0]);
		return false;
	}

	/// <summary>
	/// Searches every object of the scene, inactive ones included. A miss throws, so Main prints
	/// the message and runs no frame.
	/// </summary>
	static GameObject Object (string name) {
		GameObject found = Engine.Objects.FirstOrDefault (o => o.name == name);
		if (found == null)
			throw new ArgumentException ("no object " + name);
		return found;
	}

	/// <summary>
	/// Unlike Object, only objects active in the hierarchy count, and a miss prints a line and
	/// gives null instead of throwing.
	/// </summary>
	static GameObject Active (string name) {
		GameObject found = GameObject.Find (name);
		if (found == null)
			Console.WriteLine ("no active object " + name);
		return found;
	}

	// A click on the button wired to METHOD: the public method of the object's script, with ARG.
	static bool Call (GameObject target, string name, string arg) {
		// Takes the first script, in the order its components were added, that has a public
		// instance method of that name; later scripts with the same method are never reached.
		// Returning true lets Main run a frame after the call, as after a button click.
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour> ()) {
			MethodInfo method = script.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance);
			if (method == null)
				continue;
			ParameterInfo[] parameters = method.GetParameters ();
			// Only zero or one parameter works. Passing an argument to a parameterless method, or
			// none to a one-parameter method, throws before anything runs.
			if (parameters.Length != (arg == null ? 0 : 1))
				throw new ArgumentException (name + " takes " + parameters.Length + " argument(s)");
			// The text argument is converted to the parameter's type with invariant culture, so
			// "3" becomes 3 for an int parameter and a fraction needs a dot. Engine.Run logs
			// whatever the method throws.
			object[] args = parameters.Select (p => Convert.ChangeType (arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray ();
			Engine.Run (method, script, args);
			return true;
		}
		Console.WriteLine ("no method " + name + " on " + target.name);
		return false;
	}

	static void Show (Transform shown, string indent) {
		GameObject o = shown.gameObject;
		Text text = o.GetComponent<Text> ();
		// An object is marked inactive by its own flag only, so a child of an inactive parent
		// prints without the mark. A Text's content follows in quotes.
		Console.WriteLine (indent + o.name + (o.activeSelf ? "" : " (inactive)") + (text == null ? "" : " \"" + text.text + "\""));
		foreach (Transform child in shown.children)
			Show (child, indent + "  ");
	}

	static void ShowObject (GameObject o) {
		Console.WriteLine (o.name + " at " + o.transform.position + " turned " + o.transform.eulerAngles);
		// Transform is skipped because position and rotation are already on the line above. Every
		// public field, static ones too, is printed through Format.
		foreach (Component component in o.GetComponents<Component> ().Where (c => !(c is Transform))) {
			Console.WriteLine ("  " + component.GetType ().Name);
			foreach (FieldInfo field in component.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
				Console.WriteLine ("    " + field.Name + " = " + Format (field.GetValue (component)));
		}
	}

	/// <summary>
	/// The Component case must come first, since every Component is also a UnityEngine.Object.
	/// Strings are kept out of the list case, so an array of objects prints as [car0, car1, car2].
	/// </summary>
	static string Format (object value) {
		if (value is Component component)
			return component.gameObject.name;
		if (value is UnityEngine.Object named)
			return named.name;
		if (value is IEnumerable list && !(value is string))
			return "[" + string.Join (", ", list.Cast<object> ().Select (Format)) + "]";
		return value == null ? "null" : value.ToString ();
	}
}
