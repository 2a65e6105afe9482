using UnityEngine;

public class lodingsceanPractice : MonoBehaviour {



    // Use this for initialization
    void Start () {
        Time.timeScale = 1;
       
        // Timers run on scaled time, so timeScale is reset to 1 first. Otherwise a pause carried
        // over from gameplay would stop the load.
        Invoke("loadLevel", 4);
        Invoke("showInterstial", 2);
    }
	

	// Update is called once per frame
	void Update () {
	
	}
	void loadLevel(){

        Application.LoadLevel("Practice");
      
    }
   
    void showInterstial()
    {
     
    }
}
