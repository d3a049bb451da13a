/*
 * Turns presses on HUD buttons into game actions: it casts a ray from hudCamera through the
 * pointer and checks the tag of the collider it hits. Touches are checked for fire and reload, a
 * left mouse release for the start-mission button, and a left mouse press for the other buttons.
 * Most actions go to the EventBroadcaster component, which is looked up by name on each hit. Retry
 * and continue load a scene directly. Home resets game flags and loads the main menu.
 * IsPopupActive blocks several buttons while the game is paused, over or its level is completed.
 */
using UnityEngine;

public class UI_InputManager : MonoBehaviour {
	public Camera hudCamera;
	// Use this for initialization
	Ray ray;
	RaycastHit hit;
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.touchCount > 0)
		{
			// Every touch present this frame casts a ray, so a held touch fires again each frame;
			// reload is blocked by popups, fire is not.
			for(int i=0 ; i < Input.touchCount ; ++i)
			{
			   Touch touch = Input.GetTouch(i);
			   ray = hudCamera.ScreenPointToRay(touch.position);
			    
			   if (Physics.Raycast(ray, out hit))
				{
				   if(hit.collider.transform.tag == "FireButtonStriker")
					{
						GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().FireButtonClicked();
					}
				   if(hit.collider.transform.tag == "ReloadButton" && !IsPopupActive())
					{
						GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().ReloadButtonClicked();
					}
					
				}
				
			
			}
			
		}
			if(Input.GetMouseButtonUp(0))
			{
				ray = hudCamera.ScreenPointToRay(Input.mousePosition);
			    if (Physics.Raycast(ray, out hit))	
				{	
				   if(hit.collider.transform.tag == "StartMissionButton")
					{
						GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().MissionStart();
						Debug.Log("Mission Started");
					}
				}
					
			}
			if(Input.GetMouseButtonDown(0))
			{
				ray = hudCamera.ScreenPointToRay(Input.mousePosition);
			    if (Physics.Raycast(ray, out hit))	
				{	
					if(hit.collider.transform.tag == "SwapGunButton" && !IsPopupActive())
					{
						GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().SwapGunButtonClicked();
					}
					
					if(hit.collider.transform.tag == "ZoomButton" && !IsPopupActive())
					{
						GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().ZoomButtonClicked();
					}
		
					
					if(hit.collider.transform.tag == "PauseButton" && !IsPopupActive())
					{
						GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GamePaused();
					}
					
					if(hit.transform.tag == "RetryButton")
					{
						int levelsUnlocked = PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED);
						// The scene number wraps over totalNumberOfScenes and starts at 1: with 5
						// scenes and 7 levels unlocked, 7 % 5 + 1 loads Scene3.
						int sceneLevel = levelsUnlocked % MainGame.Instance.Game.totalNumberOfScenes + 1;
						Application.LoadLevel("Scene" + sceneLevel);
					}
					
					if(hit.transform.tag == "AirStrikeButton" && MainGame.Instance.Player.storeItems[ItemType.Airstrike].count > 0 && !IsPopupActive())
					{
						GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().AirStrike();
					}
					if(hit.transform.tag == "HealthKitButton" && MainGame.Instance.Player.storeItems[ItemType.HealthKit].count > 0 && !IsPopupActive())
					{
						GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().HealthPackButtonClicked();
					}
					
					
					if(hit.transform.tag == "ContinueButton")
					{
						int levelsUnlocked = PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED);
						int sceneLevel = levelsUnlocked % MainGame.Instance.Game.totalNumberOfScenes + 1;
						Application.LoadLevel("Scene" + sceneLevel );
					}
					
					if(hit.collider.transform.tag == "HomeButton"){
						// Clears all three flags that IsPopupActive reads before the main menu
						// loads.
						MainGame.Instance.Game.isGamePaused = false;
						MainGame.Instance.Game.isGameOver = false;
						MainGame.Instance.Game.isLevelCompleted = false;
						Application.LoadLevel("MainMenu");
					}
					
					
					if(hit.transform.tag == "ResumeButton")
					{
						GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GameResumed();
					}
						
				}
			}
		
	}
	
	/// <summary>
	/// True when the game is paused, over, or its level is completed.
	/// </summary>
	private bool IsPopupActive()
	{
		if(MainGame.Instance.Game.isGamePaused || MainGame.Instance.Game.isGameOver || MainGame.Instance.Game.isLevelCompleted)
			return true;
		else
			return false;
	}
}
