/*
 * Plays game audio in response to EventBroadcaster events, subscribing in OnEnable and
 * unsubscribing in OnDisable. One-shot effects play through this object's audio source only while
 * the sound setting is on. Background music on its own source follows the music setting, and
 * Update mutes it while the AS_ActionCamera is InAction. The enemy firing sound starts 1.5 seconds
 * after an enemy-firing event, stops on pause, game over and level completion, and plays again on
 * resume once firing has begun.
 */
using UnityEngine;
using System.Collections;

public class SoundManager : MonoBehaviour {

	/// <summary>
	/// Set by the first enemy-firing event and never cleared, so a resume before any firing stays
	/// silent.
	/// </summary>
	private bool isFiringStarted;

	public AudioClip[] killSounds;
	public AudioClip PopupSound1;
	public AudioClip buttonPressSound; 
	
	public AudioClip backgroundMusic_Clip1;
	public AudioClip backgroundMusic_Clip2;
	
	public AudioSource backgroundMusic;
	public AudioSource backgroundFiringSound;
	
	private float backgroundMusicVolume;
	
	private AS_ActionCamera actionCamera;
	
	// Use this for initialization
	void Start () {
		PlayBackgroundSound();
		actionCamera = FindObjectOfType<AS_ActionCamera>();
		// The inspector volume is saved here so Update can restore it after the action camera has
		// muted the music.
		backgroundMusicVolume = backgroundMusic.volume;
	}
	
	void OnEnable()
	{
		EventBroadcaster.GamePaused_Event += HandleGamePaused_Event;
		EventBroadcaster.GameResumed_Event += HandleGameResumed_Event;
		EventBroadcaster.EnemyFiringStarted_Event += HandleEnemyFiringStarted_Event;
		EventBroadcaster.LevelCompleted_Event += HandleLevelCompleted_Event;
		EventBroadcaster.GameOver_Event += HandleGameOver_Event;
		EventBroadcaster.Settings_Music_Button_Clicked_Event += HandleSettings_Music_Button_Clicked_Event;
		EventBroadcaster.Enemy_killed_Event += HandleEnemy_killed_Event;
		EventBroadcaster.Popup_Event += HandlePopup_Event;
		EventBroadcaster.TouchDown_Click_Event += HandleTouchDown_Click_Event;
		EventBroadcaster.MusicOn_Event += HandleMusicOn_Event;
		EventBroadcaster.MusicOff_Event += HandleMusicOff_Event;
	}

	void HandleMusicOff_Event ()
	{
		backgroundMusic.Stop();
	}

	void HandleMusicOn_Event ()
	{
		backgroundMusic.Play();
	}
	
	void OnDisable()
	{
		EventBroadcaster.GamePaused_Event -= HandleGamePaused_Event;
		EventBroadcaster.GameResumed_Event -= HandleGameResumed_Event;
		
		EventBroadcaster.EnemyFiringStarted_Event -= HandleEnemyFiringStarted_Event;
		EventBroadcaster.LevelCompleted_Event -= HandleLevelCompleted_Event;
		EventBroadcaster.GameOver_Event -= HandleGameOver_Event;
		
		EventBroadcaster.Settings_Music_Button_Clicked_Event -= HandleSettings_Music_Button_Clicked_Event;
		
		EventBroadcaster.Enemy_killed_Event -= HandleEnemy_killed_Event;
		
		EventBroadcaster.Popup_Event -= HandlePopup_Event;
		
		EventBroadcaster.TouchDown_Click_Event -= HandleTouchDown_Click_Event;
		
		EventBroadcaster.MusicOn_Event -= HandleMusicOn_Event;
		
		EventBroadcaster.MusicOff_Event -= HandleMusicOff_Event;
	}
	
	void HandleTouchDown_Click_Event ()
	{
		
		if(buttonPressSound != null && MainGame.Instance.Game.isSound)
		{
			audio.PlayOneShot(buttonPressSound);
		}
	}
	
	void HandlePopup_Event ()
	{
		if(MainGame.Instance.Game.isSound)
		{
			audio.PlayOneShot(PopupSound1);
		}
	}
	
	void HandleEnemy_killed_Event ()
	{
		Debug.Log("hello");
		if(MainGame.Instance.Game.isSound)
		{ Debug.Log("hello");
			// The integer Random.Range excludes its upper bound, so three clips give an index from
			// 0 to 2.
			audio.PlayOneShot(killSounds[Random.Range(0,killSounds.Length)]);
		}
	}
	
	void HandleSettings_Music_Button_Clicked_Event ()
	{
		// This reads the current isMusic flag and starts or stops the music to match.
		if(MainGame.Instance.Game.isMusic)
		{
			backgroundMusic.Play();
		}
		else
		{
			backgroundMusic.Stop();
		}
	}
	
	void HandleGameOver_Event ()
	{
		if(MainGame.Instance.Game.isSound)
		{
			audio.PlayOneShot(PopupSound1);
		}
		backgroundFiringSound.Stop ();
	}
	
	void HandleLevelCompleted_Event ()
	{
		if(MainGame.Instance.Game.isSound)
		{
			audio.PlayOneShot(PopupSound1);
		}
		backgroundFiringSound.Stop();
	}
	
	void HandleEnemyFiringStarted_Event ()
	{
		isFiringStarted = true;
		if(!backgroundFiringSound.isPlaying && MainGame.Instance.Game.isSound)
		{
			StartCoroutine(PlayEnemyFiringSoundWithDelay());
		}
	}

	IEnumerator PlayEnemyFiringSoundWithDelay()
	{
		yield return new WaitForSeconds(1.5f);
		backgroundFiringSound.Play();
	}
	
	
	void HandleGameResumed_Event ()
	{
		// When sound is off, a resume plays neither the popup sound nor the firing sound.
		if(MainGame.Instance.Game.isSound && isFiringStarted)
		{
			audio.PlayOneShot(PopupSound1);
			backgroundFiringSound.Play();
		}
	}
	
	void HandleGamePaused_Event ()
	{
		backgroundFiringSound.Stop ();
		if(MainGame.Instance.Game.isSound)
		{
			audio.PlayOneShot(PopupSound1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// The volume is changed only while music is enabled.
		if(backgroundMusic!=null && MainGame.Instance.Game.isMusic)
		{
			if(actionCamera!= null && actionCamera.InAction)
			{
				backgroundMusic.volume = 0.0f;		
			}
			else
			{
				backgroundMusic.volume = backgroundMusicVolume;
			}
		}
	}
	
	void PlayBackgroundSound()
	{
		if(MainGame.Instance.Game.isMusic)
		{
			if(backgroundMusic_Clip1 != null && backgroundMusic_Clip2 != null)
			{
				// An even or odd integer from 0 to 999 picks each clip about half the time; if
				// either clip is missing, the inspector clip is kept.
				backgroundMusic.clip = Random.Range(0,1000)%2==0 ? backgroundMusic_Clip1 : backgroundMusic_Clip2;
			}
			
			backgroundMusic.Play();
		}
	}
	
}
