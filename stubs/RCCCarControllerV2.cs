// Stand-in for the car controller asset's RCCCarControllerV2: the fields and the call that
// OpponentScript uses. There is no physics here, so braking moves nothing.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour {
	public float maxspeed = 200;
	public float brakeInput;
	public bool engineRunning = true;

	public void Braking () {
	}
}
