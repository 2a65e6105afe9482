/*
 * Tracks an opponent car's checkpoint and lap from the numeric names of the trigger colliders it
 * enters. Once its lap count passes the race total, which is read from RaceManager at start, it
 * stops the car.
 */
using UnityEngine;

public class OpponentScript : MonoBehaviour {

	public int opponentCheckPoint = 0;
	private int totalCheckPoints;
	[HideInInspector]
	public int opponentLap =1;
	private int totalLaps = 1;

	GameObject raceManager;

	// Use this for initialization
	void Start () {
		raceManager = GameObject.Find("RaceManager");
		totalCheckPoints = raceManager.GetComponent<RaceManager>().totalCheckPoints;
		totalLaps = raceManager.GetComponent<RaceManager>().totalLaps;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "CheckPoint" || other.gameObject.tag == "startingpoint" || other.gameObject.tag == "endingpoint")
		{
			if(other.gameObject.name=="startcollider")
			{
				return;
			}

			// Checkpoint objects must be named with integers. Reaching the last one, for example 5
			// of 5, starts a new lap at checkpoint 0.
			opponentCheckPoint = int.Parse (other.gameObject.name);			
			if(opponentCheckPoint == totalCheckPoints)
			{
				opponentLap++;
				opponentCheckPoint = 0;
			}
			
			if(opponentLap > totalLaps)
			{
				gameObject.GetComponent<RCCCarControllerV2>().maxspeed=0;
				gameObject.GetComponent<RCCCarControllerV2>().brakeInput=1;
				gameObject.GetComponent<RCCCarControllerV2>().Braking();
				gameObject.GetComponent<RCCCarControllerV2>().engineRunning=false;
			}
		}
	}


}
