/*
 * Runs one level from start to end. Start resets time, fades the camera in, loads the current
 * level's data from MainGame, spawns its enemies and starts ads. While enabled it listens to
 * EventBroadcaster events and updates shared MainGame state (gun bullet counts, player health,
 * store item counts) and lifetime PlayerPrefs totals. Every loss path (time over, player killed,
 * civilian killed, zombie reached target, health at zero) goes through GameOver, and killing the
 * level's enemy count goes through LevelCompleted. Each ending freezes time and notifies
 * EventBroadcaster, and the isGameOver and isLevelCompleted flags stop one ending from running
 * after the other.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;

public class GameController : MonoBehaviour {
	
	[HideInInspector]
	public int enemyKilledCount = 0;
	/// <summary>
	/// Caps spawning at the level's enemy count. It is never reset, so a second InitializeEnemies
	/// call spawns nothing.
	/// </summary>
	private int enemiesGeneratedCount = 0;
	public GameObject[] enemiesPrefabs;
	public Transform [] levelPositions;
	public GameObject onScreenBlood;	
	/// <summary>
	/// Makes sure the repeating blood overlay is scheduled only once per level.
	/// </summary>
	private bool onScreenBloodStarted = false;
	
	// Use this for initialization
	void Start () {
		
		// Pause and both endings set the global time scale to 0, so it must be restored here or
		// the new level would start frozen.
		Time.timeScale = 1;
		iTween.CameraFadeAdd ();
		iTween.CameraFadeFrom (0.5f,1.0f);	
		MainGame.Instance.Game.isGamePaused = false;		
		// Level must be chosen before InitializeGameValues runs, because enemy spawning reads its
		// NumberOfEnemies.
		MainGame.Instance.Level = MainGame.Instance.LevelsDictionary [MainGame.Instance.Game.currentLevel];	
	
		// The coroutine runs synchronously up to its first yield, so the flags, enemies and health
		// are all set before Start returns.
		StartCoroutine (InitializeGameValues ());					
		ManageAds ();										
	}
	
	
	void ManageAds(){
		
		if (! MainGame.Instance.Game.isRemovedAds) {
			AdMob.StartAdMob();		
		}	
		
		
	}
	
	void Awake () {
	
	}
	
	
	void OnEnable() {
		EventBroadcaster.BulletHitEnemy_Event += HandleBulletHitEnemy_Event;
		EventBroadcaster.Reload_ButtonClickedEvent += HandleReload_ButtonClickedEvent;
		EventBroadcaster.Enemy_killed_Event += HandleEnemy_killed_Event;
		EventBroadcaster.GamePaused_Event += HandleGamePaused_Event;
		EventBroadcaster.GameResumed_Event += HandleGameResumed_Event;
		EventBroadcaster.Enemy_Bullet_HitPlayerEvent += HandleEnemy_Bullet_HitPlayerEvent;
		EventBroadcaster.GameTimeOver_Event += HandleGameTimeOver_Event;
		EventBroadcaster.Headshot_Event += HandleHeadshot_Event;
		EventBroadcaster.CivilianKilled_Event += HandleCivilianKilled_Event;
		EventBroadcaster.PlayerKilled_Event += HandlePlayerKilled_Event;
		EventBroadcaster.ZombieReachedTarget_Event+=HandleZombieReachedTarget_Event;
		EventBroadcaster.Firing_Event += HandleFiring_Event;
		// A camera-follow shot is a shot too, so both events share one handler and each consumes a
		// bullet.
		EventBroadcaster.CameraFollowShot_Event += HandleFiring_Event;
		EventBroadcaster.GunReload_Event += HandleGunReload_Event;
		EventBroadcaster.HealthPackButtonClicked_Event += HandleHealthPackButtonClicked_Event;
		EventBroadcaster.AirStrikeButtonClicked_Event += HandleAirStrikeButtonClicked_Event;
		
	}
											
	void OnDisable() {
		EventBroadcaster.BulletHitEnemy_Event -= HandleBulletHitEnemy_Event;
		EventBroadcaster.Reload_ButtonClickedEvent -= HandleReload_ButtonClickedEvent;
		EventBroadcaster.Enemy_killed_Event -= HandleEnemy_killed_Event;
		EventBroadcaster.GamePaused_Event -= HandleGamePaused_Event;
		EventBroadcaster.GameResumed_Event -= HandleGameResumed_Event;
		EventBroadcaster.Enemy_Bullet_HitPlayerEvent -= HandleEnemy_Bullet_HitPlayerEvent;
		EventBroadcaster.GameTimeOver_Event -= HandleGameTimeOver_Event;
		EventBroadcaster.Headshot_Event -= HandleHeadshot_Event;
		EventBroadcaster.CivilianKilled_Event -= HandleCivilianKilled_Event;
		EventBroadcaster.PlayerKilled_Event -= HandlePlayerKilled_Event;
		EventBroadcaster.ZombieReachedTarget_Event-=HandleZombieReachedTarget_Event;
		EventBroadcaster.Firing_Event -= HandleFiring_Event;
		EventBroadcaster.CameraFollowShot_Event -= HandleFiring_Event;
		EventBroadcaster.GunReload_Event -= HandleGunReload_Event;
		EventBroadcaster.HealthPackButtonClicked_Event -= HandleHealthPackButtonClicked_Event;
		EventBroadcaster.AirStrikeButtonClicked_Event -= HandleAirStrikeButtonClicked_Event;
	}
	
	// Every shot counts against the clip until a reload.
	void HandleFiring_Event ()
	{
		// The count lives on the gun's GunsDictionary entry, which GunFireScript compares against
		// ClipSize through CurrentGun. UpdateCurrentGun follows each change to it, here and on
		// reload.
		MainGame.Instance.GunsDictionary [MainGame.Instance.CurrentGun.Type].NumberOfBulletsFired++;
		MainGame.Instance.UpdateCurrentGun ();
	}
	
	void HandleGunReload_Event ()
	{
	}
	
	void HandleHealthPackButtonClicked_Event ()
	{
		MainGame.Instance.Player.health = MainGame.Instance.Player.totalHealth;
		MainGame.Instance.Player.storeItems [ItemType.HealthKit].count--;
		// The new kit count is saved at once so it persists after the scene is left.
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_HEALTH_KIT_COUNT, MainGame.Instance.Player.storeItems [ItemType.HealthKit].count);
		PlayerPrefs.Save ();
		GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().UpdateHealthBar ();
	}
	
	void HandleAirStrikeButtonClicked_Event ()
	{
		MainGame.Instance.Player.storeItems [ItemType.Airstrike].count--;
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_AIRSTRIKE_COUNT, MainGame.Instance.Player.storeItems [ItemType.Airstrike].count);
		// Lifetime airstrike total: read, add one, write. A key not yet stored reads as 0.
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_TOTAL_AIRSTRIKES, PlayerPrefs.GetInt (Constants.PLAYER_PREF_TOTAL_AIRSTRIKES) + 1);
		PlayerPrefs.Save ();
		// Kills each enemy-tagged object with hp above 0 by dealing damage equal to its remaining
		// hp. Already-dead enemies are skipped so they take no further damage.
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("Enemy")) {
			Status status = enemy.GetComponent<Status> ();
			if (status != null && status.hp > 0) {
				status.ApplyDamage (status.hp, Vector3.zero, DamageType.PHYSICAL_CRITICAL);
			}
		}
	}
	
	void HandleZombieReachedTarget_Event ()
	{
		GameOver ();
	}
	
	void HandleCivilianKilled_Event ()
	{
		GameOver ();
	}
	
	void HandleHeadshot_Event ()
	{
		// Lifetime headshot total, kept with the same read-plus-one pattern as the other
		// PlayerPrefs counters.
		int currentHeadshots = PlayerPrefs.GetInt (Constants.PLAYER_PREF_TOTAL_HEADSHOTS) + 1;
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_TOTAL_HEADSHOTS, currentHeadshots);
		PlayerPrefs.Save ();
	}
	
	void HandleGameTimeOver_Event ()
	{
		GameOver ();
	}
	
	void HandlePlayerKilled_Event ()
	{
		MainGame.Instance.Game.isGameOver = true;
		Debug.Log ("Game Over");		
		GameOver ();
		
	}
	
	void HandleEnemy_Bullet_HitPlayerEvent ()
	{
		// Each enemy hit subtracts a fixed amount. With health 10 and factor 3 it goes 10, 7, 4,
		// 1, -2, so the fourth hit ends the game.
		MainGame.Instance.Player.health -= MainGame.Instance.Game.enemyDamageFactor;		
		Debug.Log ("Player Health : "+ MainGame.Instance.Player.health);
		if(MainGame.Instance.Player.health <= 0){
			MainGame.Instance.Game.isGameOver = true;
			GameOver ();
		}
	}
	
	/// <summary>
	/// Waits 2 s, shows the overlay, fades its alpha to 0 over 1 s, then 1 s later fades it back to
	/// 1. The waits use scaled time, while the fades ignore the time scale.
	/// </summary>
	IEnumerator ShowOnScreenBlood(){
		yield return new WaitForSeconds (2);
		onScreenBlood.SetActive (true);
		onScreenBlood.GetComponent<Image>().CrossFadeAlpha(0,1,true);
		yield return new WaitForSeconds (1);
		onScreenBlood.GetComponent<Image>().CrossFadeAlpha(1,1,true);
		
	}
	
	IEnumerator GameOverCoroutine(float delay){
		
		yield return new WaitForSeconds (delay);
		// The check comes after the wait, so a level completed during the delay suppresses the
		// game-over screen.
		if (!MainGame.Instance.Game.isLevelCompleted) {
		
			Time.timeScale = 0;
			MainGame.Instance.Game.isGameOver = true;
			GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().GameOver ();	
		}
	}
	
	private void GameOver(){
		
		StartCoroutine (GameOverCoroutine (0));
		// The interstitial is requested right away, independent of when the coroutine finishes.
		AdMob.ShowInterstitial ();
	}
	
	private void LevelCompleted(){
		
		StartCoroutine (LevelCompletedCoroutine (0));
		AdMob.ShowInterstitial ();
	}
	
	IEnumerator LevelCompletedCoroutine (float delay)
	{
		
		// Unlike GameOverCoroutine, this checks its guard before the delay.
		if (!MainGame.Instance.Game.isGameOver) {
			yield return new WaitForSeconds (delay);
			MainGame.Instance.Game.isLevelCompleted = true;
			
			GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().LevelCompleted ();
			Time.timeScale = 0;
			
			// Unlocks the next level only when the player is on the highest unlocked one. With 3
			// unlocked, finishing level 3 makes it 4, while replaying level 2 leaves it at 3.
			if (MainGame.Instance.Game.currentLevel == MainGame.Instance.Game.levelsUnlocked) {
				MainGame.Instance.Game.levelsUnlocked++;		
				PlayerPrefs.SetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED, MainGame.Instance.Game.levelsUnlocked);		
			}
			// This Save also writes the enemy-kill total, which HandleEnemy_killed_Event sets
			// without saving.
			PlayerPrefs.Save ();
		}
	}
	
	void HandleGameResumed_Event ()
	{
		MainGame.Instance.Game.isGamePaused = false;
		Time.timeScale = 1;
	}

	void HandleGamePaused_Event ()
	{
		
		CBExternal.showInterstitial (CBLocation.Default);
		MainGame.Instance.Game.isGamePaused = true;
		//Set the time scale to zero
		Time.timeScale = 0;
		
	}
	
	void HandleEnemy_killed_Event ()
	{
		enemyKilledCount ++;
		int totalEnemies = 1 + PlayerPrefs.GetInt (Constants.PLAYER_PREF_TOTAL_ENEMIES_KILLED);
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_TOTAL_ENEMIES_KILLED, totalEnemies);
		// Equality means completion fires on the exact kill that reaches the level's count. With 5
		// enemies, it fires on the fifth kill.
		if (enemyKilledCount == MainGame.Instance.Level.NumberOfEnemies) {
			//Load game levels completed screen
			LevelCompleted();
		}
	}
	
	void HandleReload_ButtonClickedEvent ()
	{
		// Reloads only if at least one bullet was fired, so a full clip does not broadcast
		// GunReloadEvent.
		if (MainGame.Instance.GunsDictionary [MainGame.Instance.CurrentGun.Type].NumberOfBulletsFired != 0) {
			MainGame.Instance.GunsDictionary [MainGame.Instance.CurrentGun.Type].NumberOfBulletsFired = 0;
			MainGame.Instance.UpdateCurrentGun ();
			GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().GunReloadEvent ();
		}
	}
	
	void HandleBulletHitEnemy_Event ()
	{
	}
	
	IEnumerator InitializeGameValues(){
		
		MainGame.Instance.Game.isGamePaused = false;
		MainGame.Instance.Game.isGameOver = false;		
		MainGame.Instance.Game.isLevelCompleted = false;
		InitializeEnemies();
		MainGame.Instance.Player.health = MainGame.Instance.Player.totalHealth;
		
		// All the work happens before this yield. It only ends the coroutine.
		yield return 0;
	}
	
	void InitializeEnemies(){
		Debug.Log ("total Enemies "+ MainGame.Instance.Level.NumberOfEnemies);
		// Each spawn picks a random prefab and a random spawn point, using this controller's
		// rotation. Both arrays must have at least one element.
		for (int i = 0; i < MainGame.Instance.Level.NumberOfEnemies; i++) {
			if(enemiesGeneratedCount < MainGame.Instance.Level.NumberOfEnemies){
				Instantiate (enemiesPrefabs[UnityEngine.Random.Range(0, enemiesPrefabs.Length)], levelPositions[UnityEngine.Random.Range (0, levelPositions.Length)].position, transform.rotation);		
				enemiesGeneratedCount ++;
			}
		}
		
	}
	
	public void ShowBlood(){
		// Called every 3 s by InvokeRepeating. It skips the overlay while paused or after game
		// over.
		if (!MainGame.Instance.Game.isGamePaused && !MainGame.Instance.Game.isGameOver) {
			StartCoroutine ("ShowOnScreenBlood");
		}
	}
	
	/// <summary>
	/// Escape (the Android back key) opens pause only during active play. The blood check sits in
	/// the else branch, so on a frame where Escape is pressed it is deferred to the next frame.
	/// </summary>
	void Update(){
		
		//For back key functionality
		if(Input.GetKeyDown(KeyCode.Escape) && ! MainGame.Instance.Game.isGamePaused && ! MainGame.Instance.Game.isGameOver && ! MainGame.Instance.Game.isLevelCompleted){
			//Show pause screen
			GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().GamePaused();
		}else if(onScreenBlood != null && !onScreenBloodStarted && MainGame.Instance.Player.health < (MainGame.Instance.Player.totalHealth/2)){
			//Show the blood every few seconds
			InvokeRepeating("ShowBlood",1,3);	
			// Once health drops below half (for example, under 50 of 100), blood starts repeating
			// and is never stopped here.
			onScreenBloodStarted = true;
		}
	}
	
	
	
	
}
