/*
 * Runs level selection and the mode panel. Start highlights a level from the saved LevelCleared
 * value, picks a panel from `RaceManager.fromGamePlay` and calls the activity's LevelselectCha
 * method. Each lvlN plays the click, moves `glow` to that button's fixed position, shows the lock
 * or unlock button depending on the "completed" count and sets the static `loadlevel` only when
 * the level is unlocked. next loads "loadingScene" once `loadlevel` is set. Escape walks back
 * through the panels.
 */
using UnityEngine;
using UnityEngine.UI;
using TapticPlugin;

public class levelSelection : MonoBehaviour
{

	public GameObject Level1n;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;
	public GameObject Level5;
	public GameObject Level6;
	public GameObject Level7;
	public GameObject Level8;
	public AudioClip btnsound;
	/// <summary>
	/// Static, so it survives a scene load and the loading scene can read it; a locked choice
	/// leaves it unchanged, so calling lvl1 and then a locked lvl3 still leaves "level1".
	/// </summary>
	public static string loadlevel;
	public GameObject lockbtn;
	public GameObject unlokbtn;
	public GameObject LevelSelectionPanel;
	public GameObject ModelSelectionPanel;
	public GameObject btn2;
	public GameObject btn3;
	public GameObject btn4;
	public GameObject btn5;
	public GameObject btn6;
	public GameObject btn7;
	public GameObject btn8;
  
    Vector3 defpos = new Vector3(-1267, 182.8719f, 0);
    public Image glow;
    /// <summary>
    /// Fixed local positions for the glow, one for each level button: levels 1 to 5 sit in a row
    /// with y near 180, and levels 6 to 8 sit in a row with y near -170.
    /// </summary>
    Vector3 btn1pos = new Vector3(-535.9425f, 177, 0);
    Vector3 btn2pos = new Vector3(-273, 182, 0);
    Vector3 btn3pos = new Vector3(-5.525116f, 177, 0);
    Vector3 btn4pos = new Vector3(262.446f, 182, 0);
    Vector3 btn5pos = new Vector3(524.8922f, 177, 0);
    Vector3 btn6pos = new Vector3(-276, -177, 0);
    Vector3 btn7pos = new Vector3(-2.762604f, -169, 0);
    Vector3 btn8pos = new Vector3(265.2087f, -163, 0);

    void Start ()
	{

		// Calling lvl1 first gives loadlevel and the glow a value even when LevelCleared is
		// outside 0 to 7; it plays the click sound, and a second lvlN call may follow below.
		lvl1 ();
		lockbtn.SetActive (false);
		unlokbtn.SetActive (false);
		// A missing key is seeded with 0, so the chain below picks level 1 on first launch.
		if (!PlayerPrefs.HasKey ("LevelCleared")) {
			
			PlayerPrefs.SetInt ("LevelCleared", 0);
		
		}
		if (PlayerPrefs.GetInt ("LevelCleared") == 0) {
			lvl1 ();
		} else if (PlayerPrefs.GetInt ("LevelCleared") == 1) {
			lvl2 ();
		} else if (PlayerPrefs.GetInt ("LevelCleared") == 2) {	
			lvl3 ();
		} else if (PlayerPrefs.GetInt ("LevelCleared") == 3) {
			lvl4 ();
		} else if (PlayerPrefs.GetInt ("LevelCleared") == 4) {
			lvl5 ();
		} else if (PlayerPrefs.GetInt ("LevelCleared") == 5) {
			lvl6 ();
		} else if (PlayerPrefs.GetInt ("LevelCleared") == 6) {
			lvl7 ();
		} else if (PlayerPrefs.GetInt ("LevelCleared") == 7) {
			lvl8 ();
		}
		AudioListener.volume = 1;
		// When the flag is set, the level list opens directly, and clearing it makes the next load
		// start at the mode panel.
		if (RaceManager.fromGamePlay == true) {
			LevelSelectionPanel.SetActive (true);
			ModelSelectionPanel.SetActive (false);
			RaceManager.fromGamePlay = false;
		} else {
			ModelSelectionPanel.SetActive (true);
			LevelSelectionPanel.SetActive (false);
		}

        //插屏
        Debug.LogError("插屏");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("LevelselectCha");
            }
        }
        //插屏
    }

    private void Update()
    {
        // Escape on the level list returns to the mode panel; Escape on the mode panel loads the
        // main menu scene.
        if (Input.GetKeyDown(KeyCode.Escape) && LevelSelectionPanel.activeInHierarchy)
        {
            back();
        }
        else if (Input.GetKeyDown(KeyCode.Escape) && ModelSelectionPanel.activeInHierarchy)
        {
            back1();
        }
    }

    public void lvl1 ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			
			// These level clicks play without the 5x volume scale used by back, next and the mode
			// buttons.
			gameObject.GetComponent<AudioSource> ().PlayOneShot (btnsound);
		}
		// Level 1 has no "completed" check, so it is always unlocked.
		loadlevel = "level1";
		lockbtn.SetActive (false);
		unlokbtn.SetActive (true);
        glow.GetComponent<RectTransform>().localPosition = btn1pos;
	}

	public void lvl2 ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			
			gameObject.GetComponent<AudioSource> ().PlayOneShot (btnsound);
		}	
		print (PlayerPrefs.GetInt ("completed"));
		// Level N unlocks once completed reaches N+3: lvl2 needs 5, lvl3 needs 6 and so on up to
		// lvl8, which needs 11.
		if (PlayerPrefs.GetInt ("completed") >= 5) {
			lockbtn.SetActive (false);	
			unlokbtn.SetActive (true);
			loadlevel = "level2";
		} else {
			// The locked branch does not touch loadlevel, so the last unlocked choice stays
			// queued.
			lockbtn.SetActive (true);
			unlokbtn.SetActive (false);
		}
        glow.GetComponent<RectTransform>().localPosition = btn2pos;
    }

	public void lvl3 ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			
			gameObject.GetComponent<AudioSource> ().PlayOneShot (btnsound);
		}
		if (PlayerPrefs.GetInt ("completed") >= 6) {
			lockbtn.SetActive (false);	
			unlokbtn.SetActive (true);
			loadlevel = "level3";
		} else {
			lockbtn.SetActive (true);
			unlokbtn.SetActive (false);
		}
        glow.GetComponent<RectTransform>().localPosition = btn3pos;
    }

	public void lvl4 ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			
			gameObject.GetComponent<AudioSource> ().PlayOneShot (btnsound);
		}
		print (PlayerPrefs.GetInt ("completed"));
		if (PlayerPrefs.GetInt ("completed") >= 7) {
			lockbtn.SetActive (false);
			unlokbtn.SetActive (true);
			loadlevel = "level4";
		} else {
			lockbtn.SetActive (true);
			unlokbtn.SetActive (false);
		}
        glow.GetComponent<RectTransform>().localPosition = btn4pos;
    }

	public void lvl5 ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			
			gameObject.GetComponent<AudioSource> ().PlayOneShot (btnsound);
		}
		print (PlayerPrefs.GetInt ("completed"));
		if (PlayerPrefs.GetInt ("completed") >= 8) {

			lockbtn.SetActive (false);
			unlokbtn.SetActive (true);
			loadlevel = "level5";
		} else {
			lockbtn.SetActive (true);
			unlokbtn.SetActive (false);
		}
        glow.GetComponent<RectTransform>().localPosition = btn5pos;
    }

	public void lvl6 ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			
			gameObject.GetComponent<AudioSource> ().PlayOneShot (btnsound);
		}
		print (PlayerPrefs.GetInt ("completed"));
		if (PlayerPrefs.GetInt ("completed") >= 9) {
			lockbtn.SetActive (false);
			unlokbtn.SetActive (true);
			loadlevel = "level6";
		} else {
			lockbtn.SetActive (true);
			unlokbtn.SetActive (false);
		}
        glow.GetComponent<RectTransform>().localPosition = btn6pos;
    }

	public void lvl7 ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			
			gameObject.GetComponent<AudioSource> ().PlayOneShot (btnsound);
		}
		if (PlayerPrefs.GetInt ("completed") >= 10) {
			lockbtn.SetActive (false);
			unlokbtn.SetActive (true);
			loadlevel = "level7";
		} else {
			lockbtn.SetActive (true);
			unlokbtn.SetActive (false);
		}
        glow.GetComponent<RectTransform>().localPosition = btn7pos;
    }

	public void lvl8 ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			
			gameObject.GetComponent<AudioSource> ().PlayOneShot (btnsound);
		}
		print (PlayerPrefs.GetInt ("completed"));
		if (PlayerPrefs.GetInt ("completed") >= 11) {
			lockbtn.SetActive (false);
			unlokbtn.SetActive (true);
			loadlevel = "level8";
		} else {
			lockbtn.SetActive (true);
			unlokbtn.SetActive (false);
		}
        glow.GetComponent<RectTransform>().localPosition = btn8pos;
    }

	/// <summary>
	/// Hides the level list and shows the mode panel again.
	/// </summary>
	public void back ()
	{
		LevelSelectionPanel.SetActive (false);
		ModelSelectionPanel.SetActive (true);
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			
			gameObject.GetComponent<AudioSource> ().PlayOneShot (btnsound, 5f);
		}

	}
    public void back1()
    {
        if (PlayerPrefs.GetString("SoundStatus") == "ON" || PlayerPrefs.GetString("SoundStatus") == string.Empty)
        {

            gameObject.GetComponent<AudioSource>().PlayOneShot(btnsound, 5f);
        }
        // Loads the scene named "Mainmenu" by name.
        Application.LoadLevel("Mainmenu");

    }

    public void next ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			
			gameObject.GetComponent<AudioSource> ().PlayOneShot (btnsound, 5f);
		}
		// Start always calls lvl1, so after Start loadlevel holds at least "level1".
		if (loadlevel != null) {
			loadscene ();
		}
	}

	public void loadscene ()
	{


		// The loading scene reads levelSelection.loadlevel to decide which level to load next.
		Application.LoadLevel ("loadingScene");

	}

	public void practicemode ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			
			gameObject.GetComponent<AudioSource> ().PlayOneShot (btnsound, 5f);
		}
		// Goes to the practice loading scene, which does not use loadlevel.
		Application.LoadLevel ("practiceModLodingScene");
	}

	public void careermode ()
	{
		if (PlayerPrefs.GetString ("SoundStatus") == "ON" || PlayerPrefs.GetString ("SoundStatus") == string.Empty) {
			
			gameObject.GetComponent<AudioSource> ().PlayOneShot (btnsound, 5f);
		}
		// Opens the level list and then calls the activity's shengyaCha method through the same
		// bridge used in Start.
		LevelSelectionPanel.SetActive (true);
		ModelSelectionPanel.SetActive (false);
		Debug.Log ("插屏");
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call("shengyaCha");
			}
		}
	}
}
