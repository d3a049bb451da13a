/*
 * Scrolls the level-selection background sideways by finger drag. Each unpaused frame, the first
 * touch's movement is added to a clamped target, and SmoothDamp eases a second value toward that
 * target. That eased x, multiplied by speed, becomes the object's x position.
 */
using UnityEngine;

public class LevelsBackgroundSmoothMovement : MonoBehaviour {

	private float x;
	private float y;
	private float xSmooth;
	private float ySmooth;
	private float xVelocity;
	private float yVelocity;
	
	public float speed_editor = .5f;
	public float speed = .5f;
	public float smoothTime = .3f;
	public float xMinClamp_Editor = -12f;
	public float xMaxClamp_Editor = 5f;
	public float yMinClamp_Editor = -7f;
	public float yMaxClamp_Editor = 10f;
	public float xMinClamp_device=-500f;
	public float xMaxClamp_device=20f;

	// Use this for initialization
	void  Start ()
	{
		Time.timeScale=1f;
	}

	void  Update ()
	{
		if(!MainGame.Instance.Game.isGamePaused)
		{
			if (Input.touchCount > 0) {

				Touch touch = Input.GetTouch(0);

				//Add finger input data to variables
				x += touch.deltaPosition.x;
				y += touch.deltaPosition.y;
				// The target is clamped before smoothing, so with the defaults it stays within
				// -500 to 20. For example, from x = 10 a drag of 30 yields 20.
				x = Mathf.Clamp (x, xMinClamp_device, xMaxClamp_device);
				y = Mathf.Clamp (y, -50, 50);
			}
			//Smooth the variables
			xSmooth = Mathf.SmoothDamp (xSmooth, x, ref xVelocity, smoothTime);
			ySmooth = Mathf.SmoothDamp (ySmooth, y, ref yVelocity, smoothTime);

			// Only x changes; the object's current y and z are kept.
			transform.position = new Vector3 (xSmooth*speed, transform.position.y, transform.position.z);
		}
	}
}
