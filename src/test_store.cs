/*
 * Steps a camera along the x axis between three car positions 26.515 apart, wrapping at each end,
 * and keeps the selected car number in static car_num.
 */
using UnityEngine;

public class test_store : MonoBehaviour 
{
	public GameObject cam;
	public GameObject select_btn;
	public GameObject buy1;
	public GameObject buy2;
	private float x,y,z;
	static public int car_num;

	// Use this for initialization
	void Start () 
	{
		x = 835.195f;
		y = 123.14f;
		z = -676.84f;
		cam.transform.position = new Vector3 (x,y,z); 
		car_num = 1;

	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void next()
	{
		x = x - 26.515f;
		
		// From 835.195, two steps reach 782.165. A third step gives 755.65, which is below 778.8,
		// so it wraps back to car 1.
		if(x<778.8f)
		{
			x = 835.195f;
			car_num=1;
		}
		else{car_num++;}
		cam.transform.position = new Vector3 (x,y,z); 
		
		
		print (" car no "+car_num);

	}
	public void back()
	{
		x = x + 26.515f;
		
		if(x>835.195f)
		{
			x = 782.165f;
			car_num=3;
		}
		else{car_num--;}
		cam.transform.position = new Vector3 (x,y,z); 
		print (" car no "+car_num);
		
	}

	public void select()
	{
		Application.LoadLevel("levelselection");
	}

	public void watch_video()
	{
		
	}

}
