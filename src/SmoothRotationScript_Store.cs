/*
 * Spins a store item about the world Y axis when a touch ray hits a collider whose name matches
 * this object's name. The horizontal drag times speed lowers the target rot, which starts at 90,
 * and SmoothDamp eases the yaw toward it.
 */
using UnityEngine;

public class SmoothRotationScript_Store : MonoBehaviour {
	
	float xSmooth;
	float ySmooth;
	
	float xVelocity;
	float yVelocity;

	
	Ray ray;
	RaycastHit hit;
	
	public float speed = 5f;

	private float rot = 90;
	
	public float smoothTime = 0.3f;
	
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {

		if(Input.touchCount>0)
		{
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				ray = Camera.main.ScreenPointToRay(touch.position);
				if (Physics.Raycast(ray, out hit)) {
				
					if(hit.collider.name == transform.name)
					{rot -= touch.deltaPosition.x*speed;
					}
				}
			}
		}

		// This runs every frame, so easing continues after the finger lifts; for example, a
		// 4-pixel drag at speed 5 moves the target from 90 to 70.
		ySmooth = Mathf.SmoothDamp(ySmooth, rot, ref yVelocity, smoothTime);
		
		transform.eulerAngles = new Vector3(0, ySmooth, 0);
	}
	
	
}
