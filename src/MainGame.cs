/*
 * One MainGame, created on the first read of Instance, holds the game flags, the player, the
 * current level and gun, and the level and gun tables. InitializeGame_FromPlayerPreferences fills
 * all of these from PlayerPrefs and fixed tables. Until it runs they are null, so
 * Scenes.LevelScene and GunHanddle depend on it having run. PlayerPreferences.SetPlayerPreferences
 * must run before it, because the current level comes from the stored unlocked count.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's state. A plain object, not in any scene, so it outlives scene loads.
/// </summary>
public class MainGame
{
	private static MainGame instance;

	public static MainGame Instance {
		get {
			if (instance == null) {
				instance = new MainGame ();
			}
			return instance;
		}
	}

	public Game Game{ get; set; }
	public Player Player{ get; set; }
	public Level Level{ get; set; }
	public Dictionary<int,Level> LevelsDictionary{ get; set; }
	public Dictionary<GunType,GunModel> GunsDictionary{ get; set; }
	public GunModel CurrentGun{ get; set; }

	public void UpdateCurrentGun ()
	{
		// Looks CurrentGun up again in GunsDictionary by its type, so it becomes the table's entry
		// for that GunType. It throws if CurrentGun or GunsDictionary is null.
		CurrentGun = GunsDictionary [CurrentGun.Type];
	}

	/// <summary>
	/// Reads every saved setting and count; the levels and guns themselves are set here in code.
	/// </summary>
	public void InitializeGame_FromPlayerPreferences ()
	{
		Game = new Game ();
		// Each flag is true only when the stored value is 1. A missing key reads as 0 and so
		// counts as false.
		Game.isPlayingFirstTime = PlayerPrefs.GetInt (Constants.PLAYER_PREF_PLAYING_FIRST_TIME) == 1;
		Game.isSharedOnFacebook = PlayerPrefs.GetInt (Constants.PLAYER_PREF_SHARED_ON_FACEBOOK) == 1;
		Game.isRemovedAds = PlayerPrefs.GetInt (Constants.PLAYER_PREF_STORE_REMOVE_ADS) == 1;
		Game.isSound = PlayerPrefs.GetInt (Constants.PLAYER_PREF_SOUND) == 1;
		Game.isMusic = PlayerPrefs.GetInt (Constants.PLAYER_PREF_MUSIC) == 1;
		Game.levelsUnlocked = PlayerPrefs.GetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED);
		// Play resumes at the highest unlocked level. A count that was never written reads as 0,
		// and LevelsDictionary has no key 0, so the level lookup at the end of this method throws.
		Game.currentLevel = Game.levelsUnlocked;
		Game.enemyDamageFactor = 10;
		Game.totalNumberOfScenes = 3;

		Player = new Player ();
		Player.coins = PlayerPrefs.GetFloat (Constants.PLAYER_PREF_COINS);
		Player.totalHealth = 100;
		Player.health = Player.totalHealth;
		Player.storeItems = new Dictionary<ItemType,StoreItem> ();
		Player.storeItems [ItemType.HealthKit] = new StoreItem { item = ItemType.HealthKit, count = PlayerPrefs.GetInt (Constants.PLAYER_PREF_HEALTH_KIT_COUNT) };
		Player.storeItems [ItemType.Airstrike] = new StoreItem { item = ItemType.Airstrike, count = PlayerPrefs.GetInt (Constants.PLAYER_PREF_AIRSTRIKE_COUNT) };

		GunsDictionary = new Dictionary<GunType,GunModel> ();
		// The arguments are, in order: speed, recoil stability, range, reload speed, accuracy,
		// damage, clip size, price and locked. Gun1 is always unlocked, which lets
		// GunHanddle.SwitchGun's search end. Damage becomes the bullet's damage. Against Status's
		// default hp of 100, Hunter's 40 needs three hits (100, 60, 20, -20), Marksman's 60 needs
		// two and Predator's 100 needs one.
		AddGun (GunType.Gun1, "Hunter", 1.0f, 60, 300, 2, 70, 40, 5, 0, false);
		// Each of these guns stays locked unless its pref holds exactly 1.
		AddGun (GunType.Gun2, "Marksman", 0.8f, 70, 450, 1.5f, 80, 60, 6, 300, PlayerPrefs.GetInt (Constants.PLAYER_PREF_GUN2_UNLOCKED) != 1);
		AddGun (GunType.Gun3, "Predator", 0.5f, 85, 600, 1, 95, 100, 8, 600, PlayerPrefs.GetInt (Constants.PLAYER_PREF_GUN3_UNLOCKED) != 1);
		CurrentGun = GunsDictionary [GunType.Gun1];

		LevelsDictionary = new Dictionary<int,Level> ();
		// Keys 1 to 10 match the ten level icons and the Level scene names. LevelTime is 0
		// wherever a level has no clock.
		AddLevel (1, LevelType.TargetBased, 3, 0, "Kill all 3 terrorists guarding the street.");
		AddLevel (2, LevelType.TimeBased, 3, 90, "Kill 3 terrorists within 90 seconds.");
		AddLevel (3, LevelType.FollowMob, 3, 0, "Stop the 3 zombies before they reach the target.");
		AddLevel (4, LevelType.TargetBased, 4, 0, "Kill all 4 terrorists and spare the civilians.");
		AddLevel (5, LevelType.TimeBased, 4, 120, "Kill 4 terrorists within 2 minutes.");
		AddLevel (6, LevelType.FollowSingleTarget, 1, 0, "Stop the zombie before it reaches the target.");
		AddLevel (7, LevelType.TargetBased, 5, 0, "Kill all 5 terrorists on the rooftops.");
		AddLevel (8, LevelType.TimeBased, 5, 150, "Kill 5 terrorists within 150 seconds.");
		AddLevel (9, LevelType.FollowMob, 5, 0, "Stop the 5 zombies before they reach the target.");
		AddLevel (10, LevelType.TargetBased, 6, 0, "Kill all 6 terrorists and end the siege.");
		Level = LevelsDictionary [Game.currentLevel];
	}

	void AddGun (GunType type, string gunName, float speed, float recoilStability, float range, float reloadSpeed, float accuracy, float damage, int clipSize, int price, bool isLocked)
	{
		// The indexer assignment means a repeated type replaces the earlier entry.
		GunsDictionary [type] = new GunModel { Type = type, GunName = gunName, Speed = speed, RecoilStability = recoilStability, Range = range, ReloadSpeed = reloadSpeed, Accuracy = accuracy, Damage = damage, ClipSize = clipSize, Price = price, IsLocked = isLocked };
	}

	void AddLevel (int number, LevelType type, int enemies, int time, string target)
	{
		LevelsDictionary [number] = new Level { LevelNumber = number, LevelType = type, NumberOfEnemies = enemies, LevelTime = time, TargetText = target };
	}
}
