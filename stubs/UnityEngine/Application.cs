// Stand-in for the engine's static services that the scripts call: scene loading, time, audio
// volume, stored preferences, input and the console.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Application {
		// For the host: the scene list in build order, each with what builds its objects.
		public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)> ();
		internal static int pending = -1;

		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName {
			get { return scenes[loadedLevel].name; }
		}

		public static void LoadLevel (int index) {
			pending = index;
		}

		public static void LoadLevel (string name) {
			int index = scenes.FindIndex (s => string.Equals (s.name, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0)
				Debug.LogError ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				pending = index;
		}

		/// <summary>
		/// Here the address is only logged; Unity opens it in the device's browser.
		/// </summary>
		public static void OpenURL (string url) {
			Engine.Write ("url: " + url);
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	/// <summary>
	/// Preferences live only in memory for this process, unlike Unity, which keeps them on the
	/// device between runs.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			return values.TryGetValue (key, out object value) && value is int number ? number : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static string GetString (string key) {
			return values.TryGetValue (key, out object value) && value is string text ? text : "";
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}

		public static bool HasKey (string key) {
			return values.ContainsKey (key);
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		// For the host: what happens during the next frame; cleared at its end.
		public static KeyCode? keyDown;
		public static bool mouseDown, mouseUp;
		public static float mouseX;

		public static bool GetKeyDown (KeyCode key) {
			return keyDown == key;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && mouseUp;
		}

		public static float GetAxis (string axisName) {
			return axisName == "Mouse X" ? mouseX : 0;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Write (message + "");
		}

		public static void LogError (object message) {
			Engine.Write ("error: " + message);
		}
	}
}
