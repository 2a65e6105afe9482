using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts as a fresh launch: no stored preferences, the scripts' statics as at start, and
// the scenes listed; it then loads a scene and drives it as the example does.
public abstract class GameTest {
	protected GameTest () {
		Scenes.List ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		RaceManager.fromGamePlay = false;
		levelSelection.loadlevel = null;
	}

	protected static void Load (string scene) {
		Engine.log.Clear ();
		Application.LoadLevel (scene);
		Program.Step ();
	}

	protected static GameObject Obj (string name) {
		return Engine.Objects.First (o => o.name == name);
	}

	protected static T Script<T> (string name) where T : class {
		return Obj (name).GetComponent<T> ();
	}

	protected static bool Shown (string name) {
		return Obj (name).activeInHierarchy;
	}

	protected static bool Logged (string line) {
		return Engine.log.Contains (line);
	}

	protected static void Escape () {
		Input.keyDown = KeyCode.Escape;
		Program.Step ();
	}

	protected static void Wait (float seconds) {
		for (int i = (int)System.Math.Round (seconds * 10); i > 0; i--)
			Program.Step ();
	}

	protected static void Enter (string driver, params string[] triggers) {
		foreach (string trigger in triggers) {
			Engine.Trigger (Obj (driver), Obj (trigger));
			Program.Step ();
		}
	}
}
