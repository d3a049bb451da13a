/*
 * Shows gameplay overlays in response to EventBroadcaster's static events. Game over, pause and
 * level complete each hide the other popups before showing their own, and resume hides them all.
 * Handlers are added in OnEnable and removed in OnDisable, so the static events stop reaching this
 * manager once it is disabled or destroyed.
 */
using UnityEngine;

public class PopUpsManager : MonoBehaviour {

	public GameObject gameOverPopup;
	public GameObject gamePausedPopup;
	public GameObject levelCompletedPopup;
	/// <summary>
	/// A private nested enum; inside this class it hides any outer PopupType, such as the one
	/// MainMenuCanvasInputHandler uses.
	/// </summary>
	private enum PopupType{GameOver,GamePaused,LevelCompleted}

	// Use this for initialization
	void Start () {

	}

	void OnEnable() {
		EventBroadcaster.GameOver_Event+=HandleGameOver_Event;
		EventBroadcaster.GamePaused_Event+=HandleGamePaused_Event;
		EventBroadcaster.LevelCompleted_Event+=HandleLevelCompleted_Event;
		EventBroadcaster.GameResumed_Event+=HandleGameResumed_Event;
	}

	void OnDisable () {
		EventBroadcaster.GameOver_Event-=HandleGameOver_Event;
		EventBroadcaster.GamePaused_Event-=HandleGamePaused_Event;
		EventBroadcaster.LevelCompleted_Event-=HandleLevelCompleted_Event;
		EventBroadcaster.GameResumed_Event-=HandleGameResumed_Event;
	}							  

	void HandleLevelCompleted_Event ()
	{
		Debug.Log("Level Completed");
		ShowPopup(PopupType.LevelCompleted);
	}

	void HandleGamePaused_Event ()
	{
		ShowPopup(PopupType.GamePaused);
	}

	void HandleGameOver_Event ()
	{
		ShowPopup(PopupType.GameOver);
	}

	void HandleGameResumed_Event ()
	{
		DisableAllPopups();
	}

	void ShowPopup (PopupType type)
	{
		DisableAllPopups ();
		switch (type) {
		case PopupType.GameOver:
			gameOverPopup.SetActive(true);
			break;
		case PopupType.GamePaused:
			gamePausedPopup.SetActive(true);
			break;
		case PopupType.LevelCompleted:
			levelCompletedPopup.SetActive(true);
			break;
		}
	}

	private void DisableAllPopups(){
		gameOverPopup.SetActive (false);
		gamePausedPopup.SetActive (false);
		levelCompletedPopup.SetActive (false);
	}
}
