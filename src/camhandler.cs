/*
 * Switches between two camera objects: Start shows cam1 and hides cam2, and camra_tabdeel swaps
 * whichever of them is active.
 */
using UnityEngine;

public class camhandler : MonoBehaviour {

    public GameObject cam1, cam2;


	// Use this for initialization
	void Start () {
        cam1.SetActive(true);
        cam2.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {


      
 
       
    }


    public void camra_tabdeel()
    {

        // When both cameras are inactive, neither branch runs and the call changes nothing.
        if (cam1.activeInHierarchy == true)
        {

            cam1.SetActive(false);
            cam2.SetActive(true);



        }

        else if (cam2.activeInHierarchy == true)
        {
            cam1.SetActive(true);

            cam2.SetActive(false);
        }
    }
}
