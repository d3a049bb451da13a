/*
 * Manages the HUD. Mission start swaps the description panel for the HUD. On a button release it
 * raycasts from hudCamera and acts on tagged objects: Continue loads SelectLevel, Home loads
 * MainMenu, and Resume broadcasts GameResumed.
 */
using UnityEngine;
public class HudLayerManager : MonoBehaviour {
	public GameObject hudLayer_UI;
	public GameObject missionDescription_UI;
	public Camera hudCamera;
	private Ray ray;
	private RaycastHit hit;
	
	// Use this for initialization
	void Start () {
		// Subscribed in Start but removed in OnDisable, so re-enabling the object does not
		// subscribe again.
		EventBroadcaster.MissionStart_Event+=HandleMissionStart_Event;
	}
	
	void OnDisable() {
		EventBroadcaster.MissionStart_Event-=HandleMissionStart_Event;
	}
	
	void HandleMissionStart_Event ()
	{
		hudLayer_UI.SetActive(true);
		missionDescription_UI.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update () {
		// A release of the primary mouse button, or a single touch when Unity simulates mouse
		// input from touches.
		if (Input.GetMouseButtonUp (0)) {
			ray = hudCamera.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(ray, out hit)) {
			
				if (hit.transform.tag=="ContinueButton") {
					Application.LoadLevel ("SelectLevel");
				}
				if (hit.transform.tag=="HomeButton") {
					Application.LoadLevel ("MainMenu");
				}
				if (hit.transform.tag=="ResumeButton") {
					GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().GameResumed ();
				}
			}
		}
	}
}
