using UnityEngine;

public class loadingScene : MonoBehaviour {



    // Use this for initialization
    void Start () {
        Time.timeScale = 1;
       
        // Timers depend on timeScale, which is reset above. After 4 seconds the scene named by
        // levelSelection.loadlevel is loaded.
        Invoke("loadLevel", 4);
        Invoke("showInterstial", 2);
    }
	

	// Update is called once per frame
	void Update () {
	
	}
	void loadLevel(){

        Application.LoadLevel(levelSelection.loadlevel);
      
    }
   
    void showInterstial()
    {
     
    }
}
