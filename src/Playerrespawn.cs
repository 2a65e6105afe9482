/*
 * Moves the player-tagged car to whichever spawn point is nearest to it, lifted one unit, and
 * gives it that spawn point's Euler angles.
 */
using UnityEngine;

public class Playerrespawn : MonoBehaviour {

	public Transform[] spawnPoints;
	float currentMinDistance;
	float currentDistance;
	Transform curentSpawnPoint;
	Transform playerCar;
	Quaternion rotation;
	Vector3 respawnPosition;

	// Use this for initialization
	void Start () {
		curentSpawnPoint=spawnPoints[0];
		playerCar=GameObject.FindWithTag("Player").transform;
	
	}
	
	public void Respawn(){
		// Scans linearly for the minimum distance. Index 0 seeds the minimum and the move happens
		// on the last index, so an empty array moves nothing here.
		for(int i=0;i<spawnPoints.Length;i++){
			if(i==0){
				currentMinDistance=Vector3.Distance(spawnPoints[0].transform.position,playerCar.transform.position);
				curentSpawnPoint=spawnPoints[0];
			}
			else if(i>0){
				currentDistance=Vector3.Distance(spawnPoints[i].transform.position,playerCar.transform.position);
				if(currentDistance<currentMinDistance){
					currentMinDistance=currentDistance;
					curentSpawnPoint=spawnPoints[i];
				}
			}
			if(i==spawnPoints.Length-1){

				respawnPosition=new Vector3(curentSpawnPoint.transform.position.x,curentSpawnPoint.transform.position.y+1f,curentSpawnPoint.transform.position.z);
				playerCar.transform.position=respawnPosition;
			                    rotation=Quaternion.Euler(curentSpawnPoint.transform.rotation.x,curentSpawnPoint.transform.rotation.y-30,curentSpawnPoint.transform.rotation.z);
				playerCar.transform.rotation=rotation;
				// This assignment replaces the rotation set just above, so the car ends with the
				// spawn point's own orientation.
				playerCar.eulerAngles=new Vector3(curentSpawnPoint.eulerAngles.x,curentSpawnPoint.eulerAngles.y,curentSpawnPoint.eulerAngles.z);
			}
		}
	}
}
