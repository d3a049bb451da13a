using UnityEngine;

/// <summary>
/// Writes the first-run defaults. Level 1 is unlocked by them, so a stored 0 means they were never
/// written, and saved progress is never overwritten.
/// </summary>
public class PlayerPreferences
{
	private static PlayerPreferences instance;

	public static PlayerPreferences Instance {
		get {
			if (instance == null) {
				instance = new PlayerPreferences ();
			}
			return instance;
		}
	}

	public void SetPlayerPreferences ()
	{
		if (PlayerPrefs.GetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED) == 0) {
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_PLAYING_FIRST_TIME, 1);
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_SOUND, 1);
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_MUSIC, 1);
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED, 1);
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_GUN2_UNLOCKED, 0);
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_GUN3_UNLOCKED, 0);
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_STORE_REMOVE_ADS, 0);
			PlayerPrefs.SetFloat (Constants.PLAYER_PREF_COINS, 500);
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_HEALTH_KIT_COUNT, 2);
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_AIRSTRIKE_COUNT, 1);
		} else {
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_PLAYING_FIRST_TIME, 0);
		}
		PlayerPrefs.Save ();
	}
}
