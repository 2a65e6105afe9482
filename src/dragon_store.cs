/*
 * Drives the car store: `carIndex` is the browsing cursor and is copied into the static `car_num`
 * that Update, buy_button and change_car read. next and back move the cursor with wraparound, show
 * only that car's object and call the levelSelection lvl method for the car that is now active.
 * Update sets the select, buy and price widgets every frame from `car_num` and the PlayerPrefs
 * flags "car2" and "car3". buy_button spends score to set those flags, and selected_car saves the
 * cursor and loads the level-selection scene.
 */
using UnityEngine;
using TapticPlugin;
using UnityEngine.UI;

public class dragon_store : MonoBehaviour
{
    int carIndex;

    public GameObject next_btn;
    public GameObject back_btn;
    /// <summary>
    /// Static, so change_car can read it without a reference; it is shared by all instances.
    /// </summary>
    public static int car_num;
    public GameObject Price;


    public GameObject select_btn;

    public GameObject buy1;
    public GameObject buy2;

    /// <summary>
    /// One display object per car index; next and back keep exactly one of them active.
    /// </summary>
    public GameObject[] car = new GameObject[3];

    public GameObject panel;

    public levelSelection ls;
    
    // Use this for initialization
    void Start()
    {
        // carIndex is never assigned before this, so browsing always starts at car 0 when the
        // scene loads.
        car_num = carIndex;



    }
     
     
    // Update is called once per frame
    void Update()
    {

        // Car 0 needs no purchase, so only the select button is shown.
        if(car_num==0){
      
            select_btn.SetActive(true);
            buy1.SetActive(false);
            buy2.SetActive(false);
            if(Price!=null)
             Price.SetActive(false);




        }  
        else if(car_num==1)
        {
            // A flag of 0, which is also what an unsaved key reads as, means car 1 is not owned;
            // buy_button sets it to 1.
            if(PlayerPrefs.GetInt("car2")==0)
            {
                
                buy1.SetActive(true);
                buy2.SetActive(false);
                select_btn.SetActive(false);
                if (Price != null)
                {
                    Price.SetActive(true);
                    // The price label is rewritten every frame while the car is unowned.
                    Price.GetComponentInChildren<Text>().text = "价格:3000";
                }
                // ok has an empty body, so this call does nothing.
                ok();

                
            }
            else
            {


                 // The owned branch changes only the select button and price, and leaves buy1 and
                 // buy2 in whatever state they had.
                 select_btn.SetActive(true);
                   if (Price != null)
                    {
                     Price.SetActive(false);
                    }
            }

        }
        else if (car_num==2)
        {
            // Same pattern for car 2, using the "car3" flag and the 5000 price.
            if(PlayerPrefs.GetInt("car3")==0)
            {
                buy1.SetActive(false);
                buy2.SetActive(true);
                if (Price != null)
                {
                    Price.SetActive(true);
                    Price.GetComponentInChildren<Text>().text = "价格:5000";
                }
                select_btn.SetActive(false);
            }
            else
            {
                 select_btn.SetActive(true);
                  if (Price != null)
                     {
                         Price.SetActive(false);
                     }
            }
        }

   
        
     }

    public void next()
    {
        
        // Wraps to 0 once carIndex reaches car.Length. With the default array of 3 this cycles 0,
        // 1, 2, 0.
        carIndex++;
        Debug.LogError("当前展示的关卡是"+carIndex);
        if (carIndex >= car.Length)
        {

            carIndex = 0;

        }
        else
        {
            next_btn.SetActive(true);
        }

        for (int j = 0; j < car.Length; j++)
        {

            car[j].SetActive(false);

        }
        car[carIndex].SetActive(true);
        print(" next "+carIndex); 
        // Copying the cursor into the static field lets Update switch the buttons on the next
        // frame.
        car_num = carIndex;



        // The first active car in this chain decides the level: car i calls lvl(i+1), so carIndex
        // 1 calls lvl2.
        if (car[0].activeSelf)
        {
            ls.lvl1();
            Debug.Log("Lv1");
        }
        else if (car[1].activeSelf)
        {
            ls.lvl2();
            Debug.Log("Lv2");
        }
        else if (car[2].activeSelf)
        {
            ls.lvl3();
            Debug.Log("Lv3");
        }
        else if (car[3].activeSelf)
        {
            ls.lvl4();
        }
        else if (car[4].activeSelf)
        {
            ls.lvl5();
        }
        else if (car[5].activeSelf)
        {
            ls.lvl6();
        }
        else if (car[6].activeSelf)
        {
            ls.lvl7();
        }
        else
        {
            Debug.LogError("xxxxxxxxx");
        }
    }



    /// <summary>
    /// threeCars chooses where a step back from index 0 lands: 2 when true, 7 otherwise. Index 7
    /// needs car to hold at least 8 entries.
    /// </summary>
    public void back(bool threeCars)
    {
        // Stepping back from 0 wraps to the index chosen by threeCars.
        carIndex--;
        if (carIndex < 0)
        {
            if (threeCars)
            {
                carIndex = 2;
            }
            else
            {
                carIndex = 7;
            }

        }
        else
        {
            back_btn.SetActive(true);
           
        }
        for (int j = 0; j < car.Length; j++)
        {

            car[j].SetActive(false);

        }
        car[carIndex].SetActive(true);
         print(" back "+carIndex); 

        car_num = carIndex;
        if (carIndex == 7)
        {
            ls.lvl7();
        }


        if (car[0].activeSelf)
        {
            ls.lvl1();
        }
        else if (car[1].activeSelf)
        {
            ls.lvl2();
        }
        else if (car[2].activeSelf)
        {
            ls.lvl3();
        }
        else if (car[3].activeSelf)
        {
            ls.lvl4();
        }
        else if (car[4].activeSelf)
        {
            ls.lvl5();
        }
        else if (car[5].activeSelf)
        {
            ls.lvl6();
        }
        else if (car[6].activeSelf)
        {
            ls.lvl7();
        }
    }
    /// <summary>
    /// Saves the cursor under "car_num", the key change_car.Start reads, then loads the scene named
    /// "levelselection", which must exist in the build under that name.
    /// </summary>
    public void selected_car() {

        print("car num  " +carIndex);
       PlayerPrefs.SetInt("car_num",carIndex);
        // Reads back the value it just wrote, so car_num ends up equal to carIndex.
        car_num = PlayerPrefs.GetInt("car_num");
       print(" Playerpers hase set car num " + car_num);
    
        Application.LoadLevel("levelselection");
     }

    /// <summary>
    /// Car 1 costs 3000 and car 2 costs 5000, and score is checked before anything is deducted, so
    /// a purchase never takes it below zero; for example, a score of 3500 spent on car 1 leaves 500
    /// and sets "car2" to 1. For car 0 nothing happens.
    /// </summary>
    public void buy_button() {
        if (car_num == 1)
        {
            int score = PlayerPrefs.GetInt("score");
            if (score >= 3000)
            {


                PlayerPrefs.SetInt("car2", 1);
                PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 3000);
                select_btn.SetActive(true);

                print("purchased  car 2 ");
            }
            else
            {
                
                print("not enough coins ");
                Debug.Log("视频");
                // When coins run short, the activity's AddCoin method is called and no flag is
                // set; this method does not change score afterwards.
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("AddCoin");
                    }
                }
            }
        }

        // car_num cannot change between the two checks, so at most one purchase branch runs per
        // call.
        if (car_num == 2)
        {
            int score = PlayerPrefs.GetInt("score");
            if (score >= 5000)
            {


                PlayerPrefs.SetInt("car3", 1);
                PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 5000);
                select_btn.SetActive(true);

                print("purchased car 3");
            }
            else
            {

            print("not enough coins ");
                Debug.Log("视频");
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("AddCoin");
                    }
                }
            }
        
        
        }

      

    }


    public void ok()
    {

 

    }
}
