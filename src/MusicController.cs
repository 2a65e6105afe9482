/*
 * Turns the attached AudioSource on or off at Start to match the saved MusicStatus, and leaves it
 * as it was set in the scene when the value is neither "ON" nor "OFF".
 */
using UnityEngine;

public class MusicController : MonoBehaviour {
	AudioSource Music;

	// Use this for initialization
	void Start () {
		print (PlayerPrefs.GetString ("MusicStatus"));
		// Expects an AudioSource on the same GameObject.
		Music = gameObject.GetComponent<AudioSource> ();	
		if (PlayerPrefs.GetString ("MusicStatus") == "ON") {	
			Music.enabled = true;
		} else if (PlayerPrefs.GetString ("MusicStatus") == "OFF") {
			Music.enabled = false;
		}
	}

}
