/*
 * Sets the car's MeshRenderer material from the `mat` array: Start uses the index saved under
 * "car_num", and change_mat uses the static dragon_store.car_num of the car currently being
 * browsed.
 */
using UnityEngine;

public class change_car : MonoBehaviour {

    private MeshRenderer rend;

    public static change_car car_ins;
    /// <summary>
    /// Indexed by car number, so it needs an entry for every index that dragon_store can store or
    /// save.
    /// </summary>
    public Material[] mat = new Material[3];




    void Start()
    {


        car_ins = this;

        rend = GetComponent<MeshRenderer>();
        rend.enabled = true;
        // An unsaved key reads as 0 and selects the first material.
        rend.material = mat[PlayerPrefs.GetInt("car_num")];
        
    }



    // Update is called once per frame
    void Update()
    {


    }


    public void change_mat()
    {
        // Follows the car being browsed rather than the saved choice, so it can show a car that
        // has not been selected.
        rend.material = mat[dragon_store.car_num];
        print(" Material changed " + dragon_store.car_num);
    }
}
