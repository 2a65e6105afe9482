/*
 * Holds a level's race settings and UI: lap and checkpoint totals read by PlayerScript and
 * OpponentScript, the player's position, and the pause, clear and fail panels. LateUpdate compares
 * the player's lap and checkpoint with each opponent's to move the position. RaceEnd uses the
 * position and the loaded level name to choose LevelCleared or LevelFailed. Both of these freeze
 * time, mute audio and call the Android activity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class RaceManager : MonoBehaviour {

	public GameObject[] opponentVehicles;
	GameObject playerVehcile;
	public int totalCheckPoints;
	public int totalLaps = 1;

	public Text positionText;
	public Text currentLapText;
	public Text totalLapText;

	int totalOpponents;

	int overtakes;
	int pickups;
	GameObject totalCash;
	GameObject overtakecash;
	GameObject missionrewardtext;

	/// <summary>
	/// One flag per opponent, fixed at three entries, as okbtn also assumes.
	/// </summary>
	bool[] aheadOfOpponent = new bool[3]{false,false,false};


	public GameObject[] boostPickups;

	/// <summary>
	/// Starts last of four, behind three opponents, and changes only as aheadOfOpponent flags flip.
	/// </summary>
	int position = 4;

	public GameObject levelclearpanel;
	public GameObject levelfailedpanel;
	public GameObject levelpaused;
	public GameObject GameplayCanvas;
	public bool LC;
	public bool LF;

	public GameObject objectvePnl;

	public static bool fromGamePlay;

	public static bool startTimer=false;
	public GameObject finishimg;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		AudioListener.volume = 1;
		// The finish image appears after 150 seconds on Level5 and after 30 seconds elsewhere.
		if(Application.loadedLevelName!="Level5" )
		{
			
		Invoke("ActivateFinishImage",30);
		
		}
		if(Application.loadedLevelName=="Level5")
		{
			
		Invoke("ActivateFinishImage",150);
		
		}
		totalOpponents = opponentVehicles.Length;

		totalLapText.text = "/"+totalLaps;
		playerVehcile = GameObject.FindWithTag ("Player");
		}
	
	// Update is called once per frame
	void Update () {
		// Escape pauses only when no pause, objective, clear or fail panel is showing, and it
		// resumes when the pause panel is up.
		if (Input.GetKeyDown(KeyCode.Escape) && levelpaused.activeInHierarchy== false && objectvePnl.activeInHierarchy == false && levelclearpanel.activeInHierarchy == false && levelfailedpanel.activeInHierarchy == false)
		{
			pause();
							
				}
		else if (Input.GetKeyDown(KeyCode.Escape) && levelpaused.activeInHierarchy== true)
		{
			resume();
				}
	}

	void LateUpdate()
	{
		for (int i =0; i<opponentVehicles.Length ; i++) {
			// The player is ahead on a higher lap, or on the same lap with a higher checkpoint.
			// Because && binds tighter than ||, this reads as (higher checkpoint and same lap) or
			// higher lap.
			if(playerVehcile.GetComponent<PlayerScript>().playerCheckPoint> opponentVehicles[i].GetComponent<OpponentScript>().opponentCheckPoint && playerVehcile.GetComponent<PlayerScript>().playerLap == opponentVehicles[i].GetComponent<OpponentScript>().opponentLap || playerVehcile.GetComponent<PlayerScript>().playerLap > opponentVehicles[i].GetComponent<OpponentScript>().opponentLap ){
				if(!aheadOfOpponent[i]){
					// Each opponent moves the position at most once per crossing, because its flag
					// must flip first. Passing one opponent from 4 gives 3 and counts an overtake.
					if(position>1){
						position--;
						overtakes++;
					}
					aheadOfOpponent[i] = true;
				}
			}
			else if(playerVehcile.GetComponent<PlayerScript>().playerCheckPoint==opponentVehicles[i].GetComponent<OpponentScript>().opponentCheckPoint && playerVehcile.GetComponent<PlayerScript>().playerLap == opponentVehicles[i].GetComponent<OpponentScript>().opponentLap){
			}
			else{
				// An equal lap and checkpoint falls into the empty branch above and leaves the
				// position unchanged. Only falling behind an opponent already flagged as passed
				// moves the position back.
				if(aheadOfOpponent[i]){
					if(position<totalOpponents+1){
						position++;
					}
					aheadOfOpponent[i] = false;
				}

			}
		}
		// Shows, for example, 2/4 with three opponents.
		positionText.text = position+"/"+(totalOpponents+1);
	}
	
	


	public void RaceEnd(){


		// Positions outside 1 to 4, and levels not listed, do nothing. The later the place, the
		// fewer levels accept it, while Practice, Level1 and Level2 clear from any listed place.
		switch(position)
		{
		case 1:
			switch(Application.loadedLevelName)
			{
			case "Level1":case "Level2":case "Level3":case "Level4":case "Level5":case "Level6":case "Level7":case "Level8":case "Practice":
				LevelCleared();
				break;				
			}	
			break;
		case 2:
			switch(Application.loadedLevelName)
			{
			case "Level1":case "Level2":case "Level3":case "Level4" :case "Level5":case "Level6":case "Practice":
				LevelCleared();
				break;
			case "Level7":case "Level8":
				LevelFailed();
				break;
			}
			break;
		case 3:
			switch(Application.loadedLevelName)
			{
			case "Level1":case "Level2":case "Level3":case "Level4":case "Practice":
				LevelCleared();
				break;
			case "Level5":case "Level6":case "Level7":case "Level8":
				LevelFailed();
				break;
			}
			break;
		case 4:
			switch(Application.loadedLevelName)
			{
			case "Level1":case "Level2":case"Practice":
				LevelCleared();
				break;
			case "Level3":case "Level4":case "Level5":case "Level6":case "Level7":case "Level8":
				LevelFailed();
				break;
			}
			break;
		}

	}

	
	void LevelCleared()
	{
		levelclearpanel.SetActive(true);
		AudioListener.volume = 0;
		GameplayCanvas.SetActive(false);
		Time.timeScale = 0;
		// Each clear adds 150 to the stored score.
		PlayerPrefs.SetInt("score",PlayerPrefs.GetInt("score")+150);


		// Stores the number of a Level1 to Level8 scene, while completed keeps the highest build
		// index cleared so far.
		for(int i=1;i<=8;i++)
		{
			if(Application.loadedLevelName=="Level"+i)
			{
				Debug.LogError ("No need");
				PlayerPrefs.SetInt("LevelCleared",i);
			}
		}
		if(PlayerPrefs.GetInt("completed") < Application.loadedLevel)
		{
			PlayerPrefs.SetInt("completed",Application.loadedLevel);
		}
			// Outside Practice, calls a method on the current Android activity through the Unity
			// player class.
			if (Application.loadedLevelName != "Practice") {
						Debug.LogError ("成功弹出");
						using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
						using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
						jo.Call ("OnPanelCha");
						}
						}
				}

	}
	public void LevelFailed()
	{
		levelfailedpanel.SetActive(true);
		AudioListener.volume = 0;
		GameplayCanvas.SetActive(false);
		Time.timeScale = 0;

		Debug.LogError ("失败插屏");
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
		jo.Call ("OnPanelCha");
		}
		}
	}

	public void NextBtn()
	{
		Application.LoadLevel("Levelselection");
		Application.LoadLevel(0);
		// Resets the time scale, which LevelCleared, LevelFailed and pause set to 0.
		Time.timeScale =1;
	}

	public void pause()
	{
		levelpaused.SetActive(true);
		AudioListener.volume = 0;
		GameplayCanvas.SetActive(false);
		Time.timeScale = 0;
		Debug.LogError ("暂停插屏");
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
		jo.Call ("OnPanelCha");
		}
		}
	}
	public void resume()
	{
		levelpaused.SetActive(false);	
		AudioListener.volume = 1 ;
		GameplayCanvas.SetActive(true);
		// Undoes each change pause made to the panel, audio, canvas and time scale.
		Time.timeScale = 1;
	}
	public void home()
	{
		Application.LoadLevel("mainmenu");
		AudioListener.volume = 1 ;
		Debug.LogError ("返回主菜单插屏");
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
		jo.Call ("BackMainCha");
		}
		}
	}
	public void next()
	{
		// Static, so the value outlives this scene's load.
		fromGamePlay=true;
		Application.LoadLevel("levelselection");

	}
	public void restart()
	{
		Application.LoadLevel(Application.loadedLevel);
		AudioListener.volume = 1 ;
	}

	public void home1()
	{
		Application.LoadLevel("levelselection");
		AudioListener.volume = 1 ;

	}

	public void ActivateFinishImage()
	{
		finishimg.SetActive(true);
	}

	public void okbtn()
	{
		objectvePnl.SetActive(false);
		GameplayCanvas.GetComponent<CanvasGroup>().alpha = 1;
		// Releases the three opponents' rigidbodies once the objective panel is dismissed.
		opponentVehicles[0].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		opponentVehicles[1].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		opponentVehicles[2].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
	}

}
