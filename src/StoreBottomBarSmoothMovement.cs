/*
 * Slides a bar horizontally when the first touch drags while the ray from the pointer position
 * hits a collider tagged BottomDescriptionBar. The x offset builds up, clamped to ±500, is eased
 * with SmoothDamp and is scaled by speed, giving ±250 at 0.5, and only position.x changes. The y
 * offset builds up too but is never applied.
 */
using UnityEngine;

public class StoreBottomBarSmoothMovement : MonoBehaviour {

	float x;
	float y;
	
	float xSmooth;
	float ySmooth;
	
	float xVelocity;
	float yVelocity;
	
	public float speed_editor = 0.5f;
	public float speed = 0.5f;
	
	public float smoothTime = 0.3f;

	Ray ray;
	RaycastHit hit;
	public Camera hudCamera;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		ray = hudCamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray, out hit))
		{
		if(hit.collider.transform.tag == "BottomDescriptionBar")
		{
			if(Input.touchCount>0)
			{
				Touch touch = Input.GetTouch (0);
				{
					x += touch.deltaPosition.x;
					y += touch.deltaPosition.y;
					x = Mathf.Clamp(x,-500.0f, 500.0f);
					y = Mathf.Clamp(y,-50.0f, 50.0f);
				}
			}
		}
		}
		
		// Easing runs every frame, so the bar keeps gliding toward x after the touch ends or
		// leaves the bar.
		xSmooth = Mathf.SmoothDamp (xSmooth, x, ref xVelocity, smoothTime);
		
		transform.position = new Vector3 (xSmooth * speed, transform.position.y, transform.position.z);
	}
}
