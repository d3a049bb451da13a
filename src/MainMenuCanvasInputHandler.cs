/*
 * Runs the uGUI main menu. ShowDialogue keeps exactly one of four panels visible: main menu, exit,
 * settings or rate us. Button handlers raise the shared button event, then switch panels, load
 * level selection, open store links or quit. The sound and music toggles mirror flags in
 * MainGame.Instance.Game. InitializeSettings copies those flags into the toggles at start, and
 * isInitializingSettings stops the toggle handlers from flipping and saving the flags during that
 * copy.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuCanvasInputHandler : MonoBehaviour
{

	public GameObject MainMenu;
	public GameObject ExitDialouge;
	public GameObject SettingsDialouge;
	public GameObject RateusDialouge;

	public Toggle soundToggle;
	public Toggle musicToggle;

	public GameObject SoundOn;
	public GameObject SoundOff;
	public GameObject MusicOn;
	public GameObject MusicOff;

	private EventBroadcaster eventBroadcaster;
	/// <summary>
	/// Stays true until InitializeSettings finishes. While it is true, ToggleSound and ToggleMusic
	/// update icons only and do not change or save the stored flags.
	/// </summary>
	private bool isInitializingSettings=true;
	void Start ()
	{
		Debug.Log ("onStart Music "+MainGame.Instance.Game.isMusic);
		eventBroadcaster = GameObject.FindObjectOfType<EventBroadcaster> ();
		// The broadcaster is found before settings are applied, so ToggleMusic can raise its music
		// events if it runs during initialization.
		InitializeSettings ();
		ShowDialogue (PopupType.MainMenu);
	}

	void Update(){

		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Every Escape press shows an interstitial and then the exit panel.
			HZInterstitialAd.show ("default");
			ShowDialogue (PopupType.Exit);
		}
	}

	public void InitializeSettings(){

		// All four icons are switched off first, so exactly one sound icon and one music icon end
		// up lit.
		SoundOn.SetActive(false);
		SoundOff.SetActive(false);
		MusicOn.SetActive(false);
		MusicOff.SetActive(false);

		if(MainGame.Instance.Game.isSound){
			SoundOn.SetActive(true);
			soundToggle.isOn=true;
		}else{
			SoundOff.SetActive(true);
			soundToggle.isOn=false;
		}
		
		if(MainGame.Instance.Game.isMusic){
			MusicOn.SetActive(true);
			musicToggle.isOn=true;
		}else{
			MusicOff.SetActive(true);
			musicToggle.isOn=false;
		}
		// Cleared last, so any later toggle change counts as a user action.
		isInitializingSettings=false;
	}

	public void ShowDialogue (PopupType popupType)
	{
		// Every panel is hidden first; a PopupType value the switch does not match leaves all four
		// hidden.
		MainMenu.SetActive (false);
		ExitDialouge.SetActive (false);
		SettingsDialouge.SetActive (false);
		RateusDialouge.SetActive (false);

		switch (popupType) {
		case PopupType.MainMenu:
			MainMenu.SetActive (true);
			break;
		case PopupType.RateUs:
			RateusDialouge.SetActive (true);
			break;
		case PopupType.Exit:
			ExitDialouge.SetActive (true);
			break;
		case PopupType.Setting:
			SettingsDialouge.SetActive (true);
			break;
		}
	}

	public void NextButtonClicked ()
	{
		// Each button handler raises ButtonPressed on the broadcaster before doing its own work.
		eventBroadcaster.ButtonPressed();
		Application.LoadLevel ("LevelSelection");
	}


	public void RateUsButtonClicked ()
	{
		eventBroadcaster.ButtonPressed();
		ShowDialogue (PopupType.RateUs);
	}

	public void SettingsButtonClicked ()
	{
		eventBroadcaster.ButtonPressed();
		ShowDialogue (PopupType.Setting);
	}
	
	public void CloseSettingButtonClicked ()
	{
		eventBroadcaster.ButtonPressed();
		ShowDialogue (PopupType.MainMenu);
	}

	public void MoreAppsButtonClicked ()
	{eventBroadcaster.ButtonPressed();
		Application.OpenURL (AdNetworkID_Android.MORE_APPS_URL);

	}

	public void ExitYes ()
	{
		eventBroadcaster.ButtonPressed();
		Application.Quit ();
	}

	public void ExitNo ()
	{
		eventBroadcaster.ButtonPressed();
		if (ExitDialouge != null) {
			ShowDialogue (PopupType.MainMenu);
		}
	}
	
	public void Rateus_ILikeitButton ()
	{
		eventBroadcaster.ButtonPressed();
		ShowDialogue (PopupType.MainMenu);
		// The market: scheme with the package name opens the app's store listing on Android.
		Application.OpenURL ("market://details?id="+AdNetworkID_Android.PACKAGE_NAME);
	}

	public void Rateus_Later ()
	{
		eventBroadcaster.ButtonPressed();
		ShowDialogue (PopupType.MainMenu);
	}

	public void ToggleSound(){
		// The stored flag is inverted rather than read from the toggle, so it relies on flag and
		// toggle already agreeing; InitializeSettings makes them agree at start.
		if(!isInitializingSettings){
			MainGame.Instance.Game.isSound = !MainGame.Instance.Game.isSound;
			// Stored as 1 or 0 and written to disk at once with PlayerPrefs.Save.
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_SOUND,MainGame.Instance.Game.isSound?1:0);
			PlayerPrefs.Save();
		}
		// Icons follow the toggle's state, not the flag, so they update even during
		// initialization.
		if(soundToggle.isOn){

			SoundOff.SetActive(false);
			SoundOn.SetActive(true);
		}else{
			SoundOff.SetActive(true);
			SoundOn.SetActive(false);
		}
	}

	public void ToggleMusic(){
		// If musicToggle is unassigned, nothing changes, not even the icons.
		if(musicToggle!=null){
			if(!isInitializingSettings){
				MainGame.Instance.Game.isMusic = !MainGame.Instance.Game.isMusic;
				PlayerPrefs.SetInt(Constants.PLAYER_PREF_MUSIC,MainGame.Instance.Game.isMusic?1:0);
				PlayerPrefs.Save();
			}
			
			if(musicToggle.isOn){
				MusicOff.SetActive(false);
				MusicOn.SetActive(true);
				
				// The music on and off events are raised on every call, including calls made while
				// isInitializingSettings is true.
				if(eventBroadcaster!=null){
					eventBroadcaster.MusicOnEvent();
				}
				
			}else{
				MusicOff.SetActive(true);
				MusicOn.SetActive(false);
				if(eventBroadcaster!=null){
					eventBroadcaster.MusicOffEvent();
				}
			}
		}
	}
}
