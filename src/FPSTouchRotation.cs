/*
 * Turns the attached object by a one-finger drag. Each frame in which the first touch has moved,
 * its screen delta is scaled, added to running yaw and pitch angles, clamped, and written as local
 * Euler angles.
 */
using UnityEngine;

public class FPSTouchRotation : MonoBehaviour {
	
	public float sensitivityX = 0.3F;	
	public float sinperViewSensitivityX = 0.08F;

	public float minimumX = -90F;
	public float maximumX = 90F;
	public float minimumY = -60F;
	public float maximumY = 60F;
	
	private float sensitivity;
	private float rotationY = 0F;
	private float rotationX = 0F;
	
	private Transform currentPosition;
	
	// Use this for initialization
	void Start ()
	{			
		// Sensitivity is copied once at start, so later changes to sensitivityX in the Inspector
		// have no effect.
		sensitivity = sensitivityX;
	}

	// Update is called once per frame
	void Update ()
	{		
		
		if (Input.touchCount > 0)
		{
			Quaternion originalRotation = transform.rotation;
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
		
				// Horizontal drag drives yaw, clamped by the X limits. For example, a 10-pixel
				// drag at 0.3 adds 3 degrees.
				rotationX += Input.GetTouch(0).deltaPosition.x * sensitivity;
				rotationX = Mathf.Clamp (rotationX, minimumX, maximumX);
				
				rotationY += Input.GetTouch(0).deltaPosition.y * sensitivity;
				rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
				// Pitch is negated so an upward drag (positive y) tilts the view up. Roll stays at
				// zero.
				transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);				
			}					
		}
	}
}
