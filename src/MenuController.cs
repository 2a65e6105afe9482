/*
 * Runs the main menu: Start registers the static `ins` instance, resets the listener volume,
 * clears `RaceManager.fromGamePlay` and hides the quit and settings panels. Update copies the
 * saved score into the label every frame and turns Escape into one panel change. Each button
 * handler swaps which panels are visible and plays `btnsound` when the saved SoundStatus is "ON"
 * or empty. Play and QuitYes also hand work to the current Android activity by calling named Java
 * methods on it.
 */
using UnityEngine;
using TapticPlugin;
using UnityEngine.UI;

public class MenuController : MonoBehaviour
{
    /// <summary>
    /// Quit-confirmation panel: Quit shows it, QuitNo hides it, and whether it is active decides
    /// what Escape does in Update.
    /// </summary>
    public GameObject Qpanal;

    public GameObject RCCCanvas;
    public GameObject Settingcanvas;
    public GameObject menu;
    public GameObject title;
    public AudioClip btnsound;
    public GameObject cars;
    public GameObject car_panel;

    public Text score;

    /// <summary>
    /// Set in Start to whichever instance started last, so it stays null for any caller that reads
    /// it before the first Start has run.
    /// </summary>
    public static MenuController ins;

    // Use this for initialization
    void Awake()
    {
       
    }
    void Start()
    {
        ins = this;
        // Volume is forced back to full on every menu load, so a lowered volume from elsewhere
        // does not carry into the menu.
        AudioListener.volume = 1;
        // With the flag cleared, levelSelection.Start opens the mode panel rather than the level
        // list when it is reached from this menu.
        RaceManager.fromGamePlay = false;
      
        Qpanal.SetActive(false);
        Settingcanvas.SetActive(false);
        // GetInt gives 0 for a key that was never saved, so a fresh install shows a score of 0.
        score.text = PlayerPrefs.GetInt("score").ToString();
      
    }

    // Update is called once per frame
    void Update()
    {
    

        // Reading the score again every frame means a value written to PlayerPrefs elsewhere, such
        // as a purchase in dragon_store.buy_button, shows up without any notification.
        score.text = PlayerPrefs.GetInt("score").ToString();
       
		// Escape with no prompt open shows the quit prompt, Escape with the prompt open dismisses
		// it, and Escape with settings open closes settings; because of the else-if chain, one
		// press takes only one of these steps.
		if (Input.GetKeyDown(KeyCode.Escape) && (!Qpanal.activeInHierarchy && !Settingcanvas.activeInHierarchy ))
        {
            Quit();
        }
       
        else if (Input.GetKeyDown(KeyCode.Escape)&& Qpanal.activeInHierarchy)
        {
            QuitNo();
        }
       

        else if (Input.GetKeyDown(KeyCode.Escape) && (Settingcanvas.activeInHierarchy))
        {

            back_setting();
        }
    }

    public void Play()
    {

            // An empty string counts as on because GetString returns "" for an unsaved key, so
            // clicks are audible before audio.Awake has stored a default.
            if (PlayerPrefs.GetString("SoundStatus") == "ON" || PlayerPrefs.GetString("SoundStatus") == string.Empty)
            {

                // The volume scale of 5 multiplies the clip's loudness relative to the source
                // volume.
                gameObject.GetComponent<AudioSource>().PlayOneShot(btnsound, 5f);
            }
            // Shows the car store in place of the menu; store_back reverses exactly these three
            // SetActive calls.
            cars.SetActive(true);
            car_panel.SetActive(true);
            menu.SetActive(false);

            //插屏
            Debug.LogError("插屏");
            // Reaches UnityPlayer.currentActivity and calls its StartGameCha method; the using
            // blocks dispose of both Java references once the call returns.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("StartGameCha");
                }
            }
            //插屏
      
    }

    public void store_back()
    {
        cars.SetActive(false);
      car_panel.SetActive(false);
        menu.SetActive(true);
    }

    /// <summary>
    /// Only opens the confirmation prompt; the app is closed in QuitYes.
    /// </summary>
    public void Quit()
    {
        Qpanal.SetActive(true);
        menu.SetActive(false);
        if (PlayerPrefs.GetString("SoundStatus") == "ON" || PlayerPrefs.GetString("SoundStatus") == string.Empty)
        {

            gameObject.GetComponent<AudioSource>().PlayOneShot(btnsound, 5f);
        }
    }

    /// <summary>
    /// Quitting is handed to the host Android activity's Quit method.
    /// </summary>
    public void QuitYes()
    {
        if (PlayerPrefs.GetString("SoundStatus") == "ON" || PlayerPrefs.GetString("SoundStatus") == string.Empty)
        {

            gameObject.GetComponent<AudioSource>().PlayOneShot(btnsound, 5f);
        }
        Debug.Log("退出");
        // Same bridge as in Play, but it calls the activity's Quit method.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("Quit");
            }
        }
    }

    /// <summary>
    /// Hides the prompt and brings the menu back; Update calls it on Escape while the prompt is
    /// showing.
    /// </summary>
    public void QuitNo()
    {
        Qpanal.SetActive(false);
        menu.SetActive(true);
        if (PlayerPrefs.GetString("SoundStatus") == "ON" || PlayerPrefs.GetString("SoundStatus") == string.Empty)
        {

            gameObject.GetComponent<AudioSource>().PlayOneShot(btnsound, 5f);
        }
    }

    public void setting()
    {
        Settingcanvas.SetActive(true);
        menu.SetActive(false);
        if (PlayerPrefs.GetString("SoundStatus") == "ON" || PlayerPrefs.GetString("SoundStatus") == string.Empty)
        {

            gameObject.GetComponent<AudioSource>().PlayOneShot(btnsound, 5f);
        }
    }
    /// <summary>
    /// Update also calls this on Escape while the settings canvas is active.
    /// </summary>
    public void back_setting()
    {
        Settingcanvas.SetActive(false);
        menu.SetActive(true);
        if (PlayerPrefs.GetString("SoundStatus") == "ON" || PlayerPrefs.GetString("SoundStatus") == string.Empty)
        {

            gameObject.GetComponent<AudioSource>().PlayOneShot(btnsound, 5f);
        }
    }

    /// <summary>
    /// The click sound is started before OpenURL hands control to the external store page.
    /// </summary>
    public void more()
    {
        if (PlayerPrefs.GetString("SoundStatus") == "ON" || PlayerPrefs.GetString("SoundStatus") == string.Empty)
        {

            gameObject.GetComponent<AudioSource>().PlayOneShot(btnsound, 5f);
        }

        Application.OpenURL("https://store.example/apps/dev?id=0000000000000000000");

    }
    public void share()
    {
        // Unlike the other handlers, this one makes the share call before it plays the click
        // sound.
        SocialNetworks.ShareURL("Snow Fast Hill Track Racing", "https://store.example/apps/details?id=com.example.racing");
        if (PlayerPrefs.GetString("SoundStatus") == "ON" || PlayerPrefs.GetString("SoundStatus") == string.Empty)
        {

            gameObject.GetComponent<AudioSource>().PlayOneShot(btnsound, 5f);
        }
    }





}
