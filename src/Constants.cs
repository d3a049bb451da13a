/*
 * Holds shared static values: string keys naming each stored setting, progress flag and running
 * total (sound, music, coins, unlocks, kill counts and the like), plus two mutable fields,
 * mainMenuAdDisplayed and selectedLevel, that any code can read and change without a Constants
 * instance.
 */
using UnityEngine;

public class Constants : MonoBehaviour
{
    /// <summary>
    /// The keys are plain public static fields rather than const or readonly, so any code can
    /// reassign one, and reads and writes would then use a different stored entry.
    /// </summary>
    public static string PLAYER_PREF_PLAYING_FIRST_TIME = "playing_first_time";
    public static string PLAYER_PREF_SHARED_ON_FACEBOOK = "shared_on_facebook";
    public static string PLAYER_PREF_MAX_SCORE = "max_score";
    public static string PLAYER_PREF_SOUND = "sound";
    public static string PLAYER_PREF_MUSIC = "music";
    public static string PLAYER_PREF_COINS = "coins";
    public static string PLAYER_PREF_LEVELS = "levels";
    public static string PLAYER_PREF_STORE_REMOVE_ADS = "remove_ads";
    public static string PLAYER_PREF_HEALTH_KIT_COUNT = "health_kit_count";
    public static string PLAYER_PREF_AIRSTRIKE_COUNT = "air_strike_count";
    public static string PLAYER_PREF_GUN2_UNLOCKED = "gun2_unlocked";
    public static string PLAYER_PREF_GUN3_UNLOCKED = "gun3_unlocked";
    public static string PLAYER_PREF_LEVELS_UNLOCKED = "levels_unlocked";
    public static string PLAYER_PREF_TOTAL_AIRSTRIKES = "total_airstrikes";
    public static string PLAYER_PREF_TOTAL_ENEMIES_KILLED = "total_enemies_killed";
    public static string PLAYER_PREF_TOTAL_HEADSHOTS = "total_headshots";

    public static string GAME_PACKAGE_NAME = "com.example.citycop.snipershooter";

    public static string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";
    /// <summary>
    /// Starts false and, being static, keeps whatever value is set for as long as the class stays
    /// loaded.
    /// </summary>
    public static bool mainMenuAdDisplayed = false;
    /// <summary>
    /// Defaults to level 1 and is a single shared value, not one per component.
    /// </summary>
    public static int selectedLevel=1;
    
}
