/*
 * Turns this object's local orientation from touch drags during active play, meaning not paused,
 * completed or over. Each touch's delta is added into rotx and roty, scaled by speed or by the
 * slower speed_zoomed while the Gun reports Zooming. Only roty is clamped. The targets are eased
 * with SmoothDamp and applied with ySmooth as pitch and -xSmooth as yaw.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SmoothRotationScript : MonoBehaviour {
	
	public float speed = 0.18f;
	public float speed_zoomed = 0.06f;
	public float smoothTime = 0.3f;
	
	public float rotx;
	private float roty;
	public float minRotY = -30.0f;
	public float maxRoty = 30.0f;
	public float minRotx = -30.0f;
	public float maxRotx = 30.0f;
	
	private float xSmooth;
	private float ySmooth;
	
	private float xVelocity;
	private float yVelocity;
	
	private Gun gun;

	private Ray ray;
	private RaycastHit hit;


	bool isZoomed;

	// Use this for initialization
	void Start () {
		gun = (Gun)FindObjectOfType(typeof(Gun));
	}

	void OnEnable () {
		EventBroadcaster.ZoomButton_Clicked_Event += HandleZoomButton_Clicked_Event;
	}

	void OnDisable () {
		EventBroadcaster.ZoomButton_Clicked_Event -= HandleZoomButton_Clicked_Event;
	}

	void HandleZoomButton_Clicked_Event ()
	{
		// Flips isZoomed on each zoom button event; the sensitivity in Update follows gun.Zooming
		// instead.
		isZoomed = !isZoomed;
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.touchCount>0 && 
		   !MainGame.Instance.Game.isGamePaused
		   && !MainGame.Instance.Game.isLevelCompleted
		   && !MainGame.Instance.Game.isGameOver)
		{
			EventSystem eventSystem = EventSystem.current;
			// A single touch while a UI object named "Slider" is selected leaves the view alone,
			// so dragging the slider does not turn it.
			if( Input.touchCount == 1 && eventSystem != null &&  eventSystem.currentSelectedGameObject != null  && eventSystem.currentSelectedGameObject.name == "Slider")
			{
				Debug.Log("name is " + eventSystem.currentSelectedGameObject.name);
			}
			else
			{
				for(int i = 0; i <Input.touchCount; i++)
				{
					
					Touch touch = Input.GetTouch(i);
					ray = Camera.main.ScreenPointToRay(touch.position);
					if(gun.Zooming)
					{
						// For example, a 10-pixel drag turns 0.6 degrees when zoomed and 1.8
						// degrees when not.
						rotx -= touch.deltaPosition.x*speed_zoomed;
						roty -= touch.deltaPosition.y*speed_zoomed;	
					}
					else
					{
						rotx -= touch.deltaPosition.x*speed;
						roty -= touch.deltaPosition.y*speed;	
					}
					// For example, a roty of -35 becomes -30; rotx has no clamp.
					roty = Mathf.Clamp(roty,minRotY,maxRoty);
				}
				
				Debug.Log("rotx " + rotx);
				// SmoothDamp runs only on frames with touches, so after release the view stays at
				// the last smoothed angle instead of easing the rest of the way.
				xSmooth = Mathf.SmoothDamp(xSmooth,rotx,ref xVelocity,smoothTime);
				ySmooth = Mathf.SmoothDamp(ySmooth,roty,ref yVelocity,smoothTime);
				
				transform.localEulerAngles = new Vector3(ySmooth,-xSmooth,0);
			}
		}
		
		
	}
}
