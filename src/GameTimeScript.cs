using UnityEngine;
using UnityEngine.UI;
public class GameTimeScript : MonoBehaviour {
	
	public Text timeText;	
	private float timer = 0;	
	private float minutes = 0;
	private float seconds = 0;
	private bool isTimeOver;
	private bool isTimerStarted;
	
	private AS_ActionCamera actioncam;	
	public bool stopTimer=false;

	public GameObject timerContainer;
	
	// Use this for initialization
	void Start () {
		actioncam = (AS_ActionCamera) GameObject.FindObjectOfType(typeof( AS_ActionCamera ));
		
		if (MainGame.Instance.Level.LevelType == LevelType.TimeBased) {
			timer = MainGame.Instance.Level.LevelTime;		
			
			// For example, 95 seconds shows as "01:35".
			minutes = Mathf.Floor (timer / 60);
			seconds = Mathf.RoundToInt (timer % 60);				
			timeText.text = minutes.ToString ("00") + ":" + seconds.ToString ("00");
			
			// Counts down once a second. Unscaled wall time does not matter, because the paused
			// and over flags are checked inside.
			InvokeRepeating ("UpdateTimer", 1.0f, 1.0f);
		} else {
			timerContainer.SetActive(false);
		}
	}
	
	
	// Update is called once per frame
	void Update () {		
	}
	
	void OnDisable() {
	}
	
	//Update the timer only when its not on the action and not on the game over
	private void UpdateTimer(){
		//Check whether the game over is not set and action is not set			
		if (!actioncam.InAction && ! MainGame.Instance.Game.isGameOver && !MainGame.Instance.Game.isGamePaused && ! MainGame.Instance.Game.isLevelCompleted && MainGame.Instance.Level.LevelType == LevelType.TimeBased && timer > 0) {
			timer--;		
	
			minutes = Mathf.Floor (timer / 60);
			seconds = Mathf.RoundToInt (timer % 60);			
			
			timeText.text = minutes.ToString ("00") + ":" + seconds.ToString ("00");
		}
		//Check for the game over and trigger the game over event				
		if (timer <= 0 && ! isTimeOver) {
			//Trigger Game Over Event
			GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().GameTimeOver ();
			isTimeOver = true;
		}
		
	}
}
