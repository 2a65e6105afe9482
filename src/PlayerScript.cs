/*
 * Tracks the player's checkpoint and lap from numerically named trigger colliders, shows the lap
 * on RaceManager's text and calls RaceEnd once laps exceed the total. A falling checkpoint number
 * shows the wrong-direction image. Delayed Invoke calls switch UI images on later.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	[HideInInspector]
	public int playerCheckPoint ;
	private int totalCheckPoints ;
	[HideInInspector]
	public int playerLap =1 ;
	private int totalLaps = 1;
	GameObject startcollider ;



	/// <summary>
	/// Last checkpoint number reached, kept apart from playerCheckPoint for the direction check.
	/// </summary>
	int currentCheckpt ;
	
	public GameObject WrongDirectionImage;


	GameObject raceManager;


	public GameObject finalcube;
	public GameObject lapeimage;
	 
	// Use this for initialization
	void Start () {		
		Invoke("lapImage",15);

		startcollider=GameObject.Find("startcollider");
		raceManager = GameObject.Find("RaceManager");
		raceManager.GetComponent<RaceManager>().currentLapText.text = playerLap+string.Empty;
		totalLaps = raceManager.GetComponent<RaceManager>().totalLaps;
		totalCheckPoints = raceManager.GetComponent<RaceManager>().totalCheckPoints;
	}
	
	// Update is called once per frame
	void Update () {
	

	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Ground") {
				}
		if (other.gameObject.tag == "CheckPoint" || other.gameObject.tag == "startingpoint" || other.gameObject.tag == "endingpoint") {
			// Returns before int.Parse, since this name is not a number, and makes this collider
			// solid.
			if(other.gameObject.name=="startcollider")
			{
				other.gameObject.GetComponent<BoxCollider>().isTrigger = false;
				return;
			}
			if(other.gameObject.tag=="startingpoint")
			{
				startcollider.gameObject.GetComponent<BoxCollider>().isTrigger= true;
				startcollider.SetActive(true);
			}
			if(other.gameObject.tag=="endingpoint")
			{
				startcollider.SetActive(false);
			}
			playerCheckPoint = int.Parse(other.gameObject.name);			
			// A lap completes at the final checkpoint. With totalLaps 3, entering it on lap 2 also
			// schedules the finish image and hides lapeimage.
			if (playerCheckPoint == totalCheckPoints) {
				print("here");

				if(playerLap ==(totalLaps-1))
				{
				 Invoke("ActivateFinsihImage",5);
					lapeimage.SetActive(false);
				}

				playerLap++;
				finalcube.SetActive(false);
				Invoke("deactive",2);	
				Invoke("ActivateFinsihImage",20);
				playerCheckPoint = 0;	
				// Keeps the display from showing a lap above the total after the last lap.
				if(playerLap <=totalLaps)
				{
				raceManager.GetComponent<RaceManager>().currentLapText.text = playerLap+string.Empty;		
				}				
			}

		
		if (playerLap > totalLaps ) {
						raceManager.GetComponent<RaceManager> ().RaceEnd ();
		}

				// Entering a checkpoint numbered at or above the last one counts as forward, while
				// a lower number shows the wrong-direction image. At totalCheckPoints - 1 the
				// counter wraps to 0, so the next lap's low numbers count as forward.
				if (currentCheckpt <= int.Parse(other.gameObject.name)) {
					if(currentCheckpt == totalCheckPoints -1 )
						{		
						currentCheckpt = 0;	
						}
					else
						{		
						currentCheckpt = int.Parse(other.gameObject.name);
						}		
										
					print(currentCheckpt);				
						if(WrongDirectionImage.activeInHierarchy)
						{
							WrongDirectionImage.SetActive(false);
						}

				} 
				else {
							if(!WrongDirectionImage.activeInHierarchy)
								{	
								WrongDirectionImage.SetActive(true);
								
									print("here");
								}
						currentCheckpt = int.Parse(other.gameObject.name);
				}
		
			}

	}
	


	void deactive()
	{
		finalcube.SetActive(true);
				
	}
	public void ActivateFinsihImage()
	{
		raceManager.GetComponent<RaceManager>().finishimg.SetActive(true);
	}
	public void lapImage()
	{
		if(Application.loadedLevelName=="Practice")
		{
		lapeimage.SetActive(true);
		}
	}
}
