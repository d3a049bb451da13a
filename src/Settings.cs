/*
 * Provides the sound and music toggles: a HUD-camera click on a tagged button flips the flag in
 * MainGame.Instance.Game, stores it in PlayerPrefs as 1 or 0 and refreshes which on or off button
 * is shown. The music toggle also calls SettingMusicButtonClicked on the EventBroadcaster object,
 * which is looked up by name.
 */
using UnityEngine;

public class Settings : MonoBehaviour {
	
	public GameObject sound_on_button;
	public GameObject sound_off_button;
	public GameObject music_on_button;
	public GameObject music_off_button;
	public Camera hudCamera;
	
	Ray ray;
	RaycastHit hit;
	
	// Use this for initialization
	void Start () {
		
		ResetButtons();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetMouseButtonDown(0))
		{
			ray = hudCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				Debug.Log(hit.collider.name);
				if(hit.collider.transform.tag == "MusicButton")
				{
					Debug.Log("Music Cicked");
					MainGame.Instance.Game.isMusic = !MainGame.Instance.Game.isMusic;
					// The flag is flipped first, so the saved value and the refreshed buttons both
					// reflect the new state.
					PlayerPrefs.SetInt(Constants.PLAYER_PREF_MUSIC, MainGame.Instance.Game.isMusic ? 1 : 0);
					PlayerPrefs.Save();
					ResetButtons();
					GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().SettingMusicButtonClicked();
				}
				if(hit.collider.transform.tag == "SoundButton")
				{
					MainGame.Instance.Game.isSound = !MainGame.Instance.Game.isSound;
					PlayerPrefs.SetInt(Constants.PLAYER_PREF_SOUND, MainGame.Instance.Game.isSound ? 1 : 0);
					PlayerPrefs.Save();
					ResetButtons();
				}
			}
		}
	}
	
	/// <summary>
	/// All four are hidden first, then one of each pair is shown, so exactly one sound button and
	/// one music button stay visible.
	/// </summary>
	void ResetButtons()
	{
		sound_on_button.SetActive(false);
		sound_off_button.SetActive(false);
		music_on_button.SetActive(false);
		music_off_button.SetActive(false);
		
		if(MainGame.Instance.Game.isSound)
		{
			sound_on_button.SetActive(true);
		}
		else
		{
			sound_off_button.SetActive(true);
		}
		
		if(MainGame.Instance.Game.isMusic)
		{
			music_on_button.SetActive(true);
		}
		else
		{
			music_off_button.SetActive(true);
		}
		
	}
}
