/*
 * Orbits this object around RotateTarget's position and up axis, by horizontal mouse motion times
 * cameraRotateSpeed, while the left mouse button is held.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {
	
	/// <summary>
	/// True from a left-button press until its release.
	/// </summary>
	private bool MouseClick;
	public Transform RotateTarget;
	public float cameraRotateSpeed = 5.0f;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		
		if(Input.GetMouseButtonDown(0))
		{
			MouseClick = true;
		}
		if(Input.GetMouseButtonUp(0))
		{
			MouseClick = false;
		}
		
		if(MouseClick)
		{
			transform.RotateAround (RotateTarget.position,RotateTarget.up,Input.GetAxis ("Mouse X") * cameraRotateSpeed); 
			
			
			
			
		}
		
		
		
		
	}
}
