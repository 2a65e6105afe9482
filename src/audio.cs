/*
 * Keeps the music and sound settings: Awake stores "ON" for either key that is missing, then syncs
 * the button sprites and MusicAudio with the saved values. MusicChange flips MusicStatus and
 * enables or disables MusicAudio to match. SoundChange only flips SoundStatus and its sprite; the
 * other menu scripts read that key before each click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using TapticPlugin;

public class audio : MonoBehaviour
{


    public Button soundButton;
    public Button musicButton;
    public Sprite SoundOn;
    public Sprite SoundOff;
    public Sprite MusicOn;
    public Sprite MusicOff;
    public AudioSource MusicAudio;

    void Awake()
    {
        // Seeding the keys here means scripts that check for "ON" afterwards find a stored value
        // rather than an empty one.
        if (!PlayerPrefs.HasKey("MusicStatus"))
        {

            PlayerPrefs.SetString("MusicStatus", "ON");
        }
        if (!PlayerPrefs.HasKey("SoundStatus"))
        {

            PlayerPrefs.SetString("SoundStatus", "ON");
        }

        // Only an exact "ON" or "OFF" changes anything, so any other stored string leaves the
        // sprite and MusicAudio as they were set in the scene.
        if (PlayerPrefs.GetString("MusicStatus") == "ON")
        {
            musicButton.image.sprite = MusicOn;
            MusicAudio.enabled = true;
          
        }
        else if (PlayerPrefs.GetString("MusicStatus") == "OFF")
        {
            musicButton.image.sprite = MusicOff;
            MusicAudio.enabled = false;
     
        }

        if (PlayerPrefs.GetString("SoundStatus") == "ON")
        {

            soundButton.image.sprite = SoundOn;

        }
        else if (PlayerPrefs.GetString("SoundStatus") == "OFF")
        {
            soundButton.image.sprite = SoundOff;
        }

    }

    // Use this for initialization
    void Start()
    {
      print(AudioListener.volume);

    }

    /// <summary>
    /// If MusicStatus holds neither value, a click changes nothing.
    /// </summary>
    public void MusicChange()
    {
        if (PlayerPrefs.GetString("MusicStatus") == "ON")
        {
            PlayerPrefs.SetString("MusicStatus", "OFF");
            musicButton.image.sprite = MusicOff;
            MusicAudio.enabled = false;
            
         


        }
        else if (PlayerPrefs.GetString("MusicStatus") == "OFF")
        {
            PlayerPrefs.SetString("MusicStatus", "ON");
            musicButton.image.sprite = MusicOn;
            MusicAudio.enabled = true;
        }
    }

    /// <summary>
    /// No AudioSource is touched here; the change takes effect because every click handler checks
    /// SoundStatus before it plays.
    /// </summary>
    public void SoundChange()
    {
        if (PlayerPrefs.GetString("SoundStatus") == "ON")
        {
            PlayerPrefs.SetString("SoundStatus", "OFF");
            soundButton.image.sprite = SoundOff;
       

        }
        else if (PlayerPrefs.GetString("SoundStatus") == "OFF")
        {
            PlayerPrefs.SetString("SoundStatus", "ON");
            soundButton.image.sprite = SoundOn;
        }
    }
}
