/*
 * Pans this object in X and Y from the first touch's drag while the game is not paused. The
 * offsets build up and are clamped to -150..210 and -50..50, eased with SmoothDamp and then scaled
 * by speed, so at 0.5 the position x spans -75..105.
 */
using UnityEngine;

public class SmoothTouchMovement : MonoBehaviour {
	
	float x;
	float y;
	
	float xSmooth;
	float ySmooth;
	
	float xVelocity;
	float yVelocity;
	
	public float speed_editor = 0.5f;
	public float speed = 0.5f;
	
	public float smoothTime = 0.3f;
	
	void Start () {
		// SmoothDamp uses Time.deltaTime by default, so a timeScale of 0 left over from a pause
		// would freeze the easing.
		Time.timeScale = 1;
	}
	
	
	void Update () {
		if(!MainGame.Instance.Game.isGamePaused)
		{
			if(Input.touchCount>0)
			{
				Touch touch = Input.GetTouch (0);
					x += touch.deltaPosition.x;
					y += touch.deltaPosition.y;
					x = Mathf.Clamp(x,-150.0f, 210.0f);
					y = Mathf.Clamp(y,-50.0f, 50.0f);
			}
			xSmooth = Mathf.SmoothDamp (xSmooth, x, ref xVelocity, smoothTime);
			ySmooth = Mathf.SmoothDamp (ySmooth, y, ref yVelocity, smoothTime);
			
			transform.position = new Vector3 (xSmooth * speed, ySmooth * speed, transform.position.z);
		}
	}
}
