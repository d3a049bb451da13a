/*
 * Plays levels 1 to 3 through the HUD: the mission start, the level 2 countdown, shooting,
 * headshots and civilians, fire rate and clip, gun swap and zoom, pausing, enemy and zombie
 * attacks, the civilian's patrol, items and sound effects. Most tests start the game, open a level
 * with Play.Level and then read the game state, saved preferences, shown objects and logged lines.
 * Fire calls the Player's fire handler directly, while other tests tap FireButton, whose taps are
 * held to the gun's fire interval.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
	static void Fire (int times)
	{
		for (int i = 0; i < times; i++)
			Do ("call Player.FireButtonClicked");
	}

	/// <summary>
	/// Bullets fired by the gun in hand; a reload brings the count back to 0.
	/// </summary>
	static int Shots { get { return MainGame.Instance.CurrentGun.NumberOfBulletsFired; } }

	/// <summary>
	/// Of the tagged objects, the one with the lowest z.
	/// </summary>
	static GameObject Nearest (string tag)
	{
		return GameObject.FindGameObjectsWithTag (tag).OrderBy (e => e.transform.position.z).First ();
	}

	[Fact]
	public void LevelStart_SpawnsTheLevel_StartMissionShowsTheHud ()
	{
		Start ();
		Do ("tap PlayButton", "tap Level1", "tap NextButton", "wait 0.5");
		Assert.Equal ("LEVEL 1", Obj ("LevelText").GetComponent<UnityEngine.UI.Text> ().text);
		Assert.Equal (3, Enemies ());
		Assert.Equal (100, MainGame.Instance.Player.health);
		Assert.True (Shown ("MissionDescription") && !Shown ("HudLayer") && !Shown ("TimerContainer"));
		Do ("tap FireButton");
		// Before the mission starts, a fire tap fires nothing.
		Assert.Equal (0, Shots);
		Do ("tap StartMissionButton");
		Assert.True (Shown ("HudLayer") && !Shown ("MissionDescription"));
		Assert.True (Obj ("Loading").activeSelf);
	}

	[Fact]
	public void TimeBasedLevel_CountsDown_AndEndsTheGameAtZero ()
	{
		Start ();
		Level (2);
		UnityEngine.UI.Text clock = Obj ("TimeText").GetComponent<UnityEngine.UI.Text> ();
		// Level 2 gives 90 seconds: after 2 seconds the clock reads 01:28.
		Assert.Equal ("01:30", clock.text);
		Do ("wait 2");
		Assert.Equal ("01:28", clock.text);
		Do ("wait 86.5");
		Assert.False (Shown ("GameOverPopup"));
		// 2 + 86.5 = 88.5 seconds is still short of game over; at 90 the clock shows 00:00 and the
		// popup is up.
		Do ("wait 1.5");
		Assert.Equal ("00:00", clock.text);
		Assert.True (Shown ("GameOverPopup") && State.isGameOver);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void Shooting_BodyShotsKillEveryEnemy_TheLastKillCompletesAndUnlocks ()
	{
		Start ();
		Level (1);
		Fire (8);
		// Nine shots kill all three enemies, so eight leave one standing with two hits in it.
		Assert.Equal (1, Enemies ());
		Assert.False (Shown ("LevelCompletePopup"));
		Fire (1);
		Assert.True (Shown ("LevelCompletePopup") && State.isLevelCompleted);
		// Completing level 1 unlocks level 2 and adds its three kills to the saved total.
		Assert.Equal (2, Pref (Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		Assert.Equal (3, Pref (Constants.PLAYER_PREF_TOTAL_ENEMIES_KILLED));
		Do ("tap LevelsButton");
		Assert.Equal ("SelectLevel", EngineHost.Scene);
	}

	[Fact]
	public void Shooting_AnEarlierLevelUnlocksNothing ()
	{
		Start ();
		Level (3);
		Do ("key Escape", "tap HomeButton");
		Level (1);
		Fire (9);
		Assert.True (State.isLevelCompleted);
		// With level 3 already unlocked, finishing level 1 leaves the saved count at 3.
		Assert.Equal (3, Pref (Constants.PLAYER_PREF_LEVELS_UNLOCKED));
	}

	[Fact]
	public void Shooting_AHeadshotKillsAtOnce_CountsAndShowsTheImage_ACivilianEndsTheGame ()
	{
		Start ();
		Level (1);
		GameObject enemy = Nearest ("Enemy");
		// Aims at the enemy's first child, where one shot kills at once and counts as a headshot.
		Obj ("Player").transform.LookAt (enemy.transform.children [0].position);
		Fire (1);
		Assert.False (enemy.activeSelf);
		Assert.Equal (1, Pref (Constants.PLAYER_PREF_TOTAL_HEADSHOTS));
		Assert.True (Shown ("HeadShot") && Logged ("Handheld.Vibrate"));
		// The HeadShot image is hidden again 2.6 seconds later.
		Do ("wait 2.6");
		Assert.False (Shown ("HeadShot"));

		Obj ("Player").transform.LookAt (Obj ("Civilian").transform.position);
		Fire (1);
		Fire (2);
		Assert.True (Shown ("GameOverPopup") && State.isGameOver);
		Do ("tap RetryButton");
		// Retry reloads level 1's own scene, Scene2.
		Assert.Equal ("Scene2", EngineHost.Scene);
	}

	[Fact]
	public void RaycastHud_FireRateAndClipLimit_FollowShotOnEnemies_DustOnOthers_ReloadAfterShots ()
	{
		Start ();
		Level (1);
		Do ("tap FireButton", "tap FireButton");
		// Two taps with no wait between them fire once, and only one cartridge is shown.
		Assert.Equal (1, Shots);
		Assert.Single (All ("Catridge"));
		Assert.Empty (All ("ConcreteDust"));
		// Aiming at the sky fires a second shot without any dust.
		Obj ("Player").transform.LookAt (new Vector3 (0, 100, 1));
		Do ("wait 1", "tap FireButton");
		Assert.Equal (2, Shots);
		Assert.Single (All ("Catridge"));
		Do ("wait 1");
		// Aiming just below the civilian hits something other than an enemy, which leaves concrete
		// dust.
		Obj ("Player").transform.LookAt (Obj ("Civilian").transform.position + new Vector3 (0, -0.6f, 0));
		Do ("tap FireButton");
		Assert.Single (All ("ConcreteDust"));
		Do ("wait 1", "tap FireButton", "wait 1", "tap FireButton", "wait 1", "tap FireButton");
		// Five shots are fired with all three enemies still alive; the reload then empties the
		// count so firing starts again.
		Assert.Equal (5, Shots);
		Assert.Equal (3, Enemies ());
		Do ("tap ReloadButton");
		Assert.Equal (0, Shots);
		Do ("wait 1", "tap FireButton");
		Assert.Equal (1, Shots);
	}

	[Fact]
	public void SwapAndZoom_NextUnlockedGun_FireIntervalFollows_ZoomFlips ()
	{
		Start ();
		Restart (Constants.PLAYER_PREF_GUN3_UNLOCKED, 1);
		Level (1);
		Do ("tap SwapGunButton");
		Assert.Equal (GunType.Gun3, MainGame.Instance.CurrentGun.Type);
		// Gun3 fires again after 0.5 seconds, where Gun1 is given a full second between taps.
		Do ("tap FireButton", "wait 0.5", "tap FireButton");
		Assert.Equal (2, Shots);
		Do ("tap SwapGunButton");
		// Gun2 is locked, so the next swap goes from Gun3 back to Gun1.
		Assert.Equal (GunType.Gun1, MainGame.Instance.CurrentGun.Type);
		Do ("call Player.OnZoomButtonClicked");
		Assert.True (Obj ("Player").GetComponent<Gun> ().Zooming);
		Do ("tap ZoomButton");
		Assert.DoesNotContain (EngineHost.Lines, l => l.StartsWith ("Exception"));
	}

	[Fact]
	public void Pause_BlocksTheHudAndStopsTime_ResumeHomeAndEscape ()
	{
		Start ();
		Level (1);
		Do ("tap FireButton", "tap PauseButton");
		Assert.True (Shown ("PausedPopup") && State.isGamePaused);
		Assert.Equal (0, Time.timeScale);
		// While paused, reload, swap and air strike taps do nothing: the shot count and enemies
		// stay as they were.
		Do ("tap ReloadButton", "tap SwapGunButton", "tap AirStrikeButton");
		Assert.Equal (1, Shots);
		Assert.Equal (3, Enemies ());
		Do ("tap ResumeButton");
		Assert.True (!Shown ("PausedPopup") && !State.isGamePaused);
		Assert.Equal (1, Time.timeScale);
		Do ("tap ReloadButton");
		Assert.Equal (0, Shots);
		Do ("key Escape");
		Assert.True (Shown ("PausedPopup"));
		Do ("tap HomeButton");
		Assert.Equal ("MainMenu", EngineHost.Scene);
		Assert.False (State.isGamePaused || State.isGameOver || State.isLevelCompleted);
	}

	[Fact]
	public void Continue_AfterALevelLoadsTheNextScene ()
	{
		Start ();
		Level (1);
		Do ("tap AirStrikeButton");
		Do ("tap ContinueButton");
		// The air strike completes level 1, and Continue loads Scene3, one past the level's
		// Scene2.
		Assert.Equal ("Scene3", EngineHost.Scene);
	}

	[Fact]
	public void Danger_EnemiesFire_TheBarDrainsToGameOver_BloodUnderHalf ()
	{
		Start ();
		Level (1);
		Do ("call Player.FiringStarted");
		EnemyMovementHandler enemy = Nearest ("Enemy").GetComponent<EnemyMovementHandler> ();
		Assert.Equal (EnemyMovementHandler.EnemyState.Run, enemy.enemyState);
		Do ("wait 2");
		Assert.True (Obj ("FiringSound").GetComponent<AudioSource> ().isPlaying);
		// After 2 seconds of enemy fire the bar has lost only 1 to 3 points.
		Assert.InRange (Obj ("HealthBar").GetComponent<UnityEngine.UI.Slider> ().value, 97, 99);
		Assert.Equal (EnemyMovementHandler.EnemyState.Firing, enemy.enemyState);
		Assert.Equal ("Shot_Rifle", enemy.GetComponent<Animation> ().current);
		Do ("wait 6");
		Assert.Equal (EnemyMovementHandler.EnemyState.Firing, enemy.enemyState);
		Assert.True (Vector3.Distance (enemy.transform.position, Obj ("FiringPos2").transform.position) < 1);
		Do ("wait 44");
		// Blood is still hidden 52 seconds after firing starts and shows by 55, as health falls
		// under half.
		Assert.False (Shown ("Blood"));
		Do ("wait 3");
		Assert.True (Shown ("Blood"));
		Do ("wait 45.5");
		// Health is 0 by 100.5 seconds, and the popup follows about a second later.
		Assert.Equal (0, MainGame.Instance.Player.health);
		Assert.False (Shown ("GameOverPopup"));
		Do ("wait 1.1");
		Assert.True (Shown ("GameOverPopup") && State.isGameOver);
		Assert.False (Obj ("FiringSound").GetComponent<AudioSource> ().isPlaying);
		Assert.Contains (Obj ("SoundManager").GetComponent<AudioSource> ().oneShots, c => c.name == "Popup");
	}

	[Fact]
	public void Danger_WalkingEnemiesPatrol_ThenStopAndFire ()
	{
		Start ();
		Level (2);
		EnemyMovementHandler enemy = Nearest ("Enemy").GetComponent<EnemyMovementHandler> ();
		Vector3 start = enemy.transform.position;
		Do ("wait 1");
		Assert.Equal ("Walk", enemy.GetComponent<Animation> ().current);
		Assert.True (Vector3.Distance (start, enemy.transform.position) > 1);
		Do ("call Player.FiringStarted", "wait 1");
		Assert.Equal (EnemyMovementHandler.EnemyState.Firing, enemy.enemyState);
		Assert.True (enemy.rigidbody.isKinematic);
	}

	[Fact]
	public void Danger_EnemyBulletsTakeTheDamageFactor_GameOverAtZero ()
	{
		Start ();
		Level (1);
		for (int i = 0; i < 9; i++)
			Do ("call EventBroadcaster.EnemyBulletHitPlayer");
		// Each enemy bullet takes 10: nine hits leave 100 − 90 = 10, and the tenth ends the game.
		Assert.Equal (10, MainGame.Instance.Player.health);
		Assert.False (State.isGameOver);
		Do ("call EventBroadcaster.EnemyBulletHitPlayer", "wait 0.1");
		Assert.True (Shown ("GameOverPopup"));
	}

	[Fact]
	public void Danger_ZombiesWalkToTheTarget_AndReachingItEndsTheGame ()
	{
		Start ();
		Level (3);
		GameObject zombie = Nearest ("Enemy");
		float z = zombie.transform.position.z;
		Do ("wait 1");
		// The zombie walks toward lower z, and within 21 seconds it reaches the target.
		Assert.True (zombie.transform.position.z < z);
		Do ("wait 20");
		Assert.True (Shown ("GameOverPopup") && State.isGameOver);
	}

	[Fact]
	public void Danger_TheCivilianPatrolsEveryFromPosition ()
	{
		Start ();
		Level (1);
		NavMeshAgent agent = Obj ("Civilian").GetComponent<NavMeshAgent> ();
		Vector3 last = Obj ("CivilianFrom2").transform.position;
		bool visited = false;
		// Steps frames one at a time, up to 1200, until the civilian's destination becomes the
		// last From position.
		for (int i = 0; i < 1200 && !visited; i++) {
			Device.Frame ();
			visited = Vector3.Distance (agent.destination, last) < 0.01f;
		}
		Assert.True (visited);
	}

	[Fact]
	public void Items_ActOnlyInStock_HealthKitRestores_AirStrikeKillsAll ()
	{
		Start ();
		Level (1);
		Do ("call EventBroadcaster.EnemyBulletHitPlayer", "tap HealthKitButton");
		Assert.Equal (100, MainGame.Instance.Player.health);
		Assert.Equal (100, Obj ("HealthBar").GetComponent<UnityEngine.UI.Slider> ().value);
		Assert.Equal (1, Pref (Constants.PLAYER_PREF_HEALTH_KIT_COUNT));
		Do ("tap HealthKitButton", "call EventBroadcaster.EnemyBulletHitPlayer", "tap HealthKitButton");
		// The kit count goes from 1 to 0 on the tap at full health, so the tap after the hit finds
		// none and health stays at 90.
		Assert.Equal (90, MainGame.Instance.Player.health);
		Assert.Equal (0, Pref (Constants.PLAYER_PREF_HEALTH_KIT_COUNT));

		Do ("tap AirStrikeButton");
		Assert.Equal (0, Enemies ());
		Assert.True (Shown ("LevelCompletePopup"));
		// The air strike kills all three enemies, completes the level and uses up the air strike
		// stock.
		Assert.Equal (0, Pref (Constants.PLAYER_PREF_AIRSTRIKE_COUNT));
		Assert.Equal (1, Pref (Constants.PLAYER_PREF_TOTAL_AIRSTRIKES));
	}

	[Fact]
	public void SoundEffects_KillPauseAndGameOver_OnlyWithSoundOn_MusicMutedInAction ()
	{
		Start ();
		Level (1);
		AudioSource effects = Obj ("SoundManager").GetComponent<AudioSource> ();
		AudioSource music = Obj ("BackgroundMusic").GetComponent<AudioSource> ();
		// Three shots kill one enemy, which plays a Kill clip.
		Fire (3);
		Assert.Contains (effects.oneShots, c => c.name.StartsWith ("Kill"));
		Do ("tap PauseButton", "tap ResumeButton");
		Assert.Single (effects.oneShots, c => c.name == "Popup");
		Obj ("ActionCamera").GetComponent<AS_ActionCamera> ().InAction = true;
		Do ("wait 0.1");
		// While the action camera is in action, the music volume is 0; it goes back to 1
		// afterwards.
		Assert.Equal (0, music.volume);
		Obj ("ActionCamera").GetComponent<AS_ActionCamera> ().InAction = false;
		Do ("wait 0.1");
		Assert.Equal (1, music.volume);
		State.isSound = false;
		Fire (3);
		Do ("tap PauseButton");
		// With sound off, the next kill and the pause add no clip: one Kill and one Popup remain.
		Assert.Single (effects.oneShots, c => c.name.StartsWith ("Kill"));
		Assert.Single (effects.oneShots, c => c.name == "Popup");
	}
}
