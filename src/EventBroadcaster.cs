/*
 * Acts as a central hub of static parameterless events. Each public instance method raises one of
 * them, so any object holding a reference (NavMeshHandler finds one with FindObjectOfType) can
 * notify every subscriber without knowing who listens. Because the events are static, subscribers
 * attach to the class itself, and every EventBroadcaster instance raises the same invocation
 * lists.
 */
using UnityEngine;

public class EventBroadcaster : MonoBehaviour {

	/// <summary>
	/// Shared signature for every event here; handlers take no arguments, so a subscriber must read
	/// any data it needs from elsewhere.
	/// </summary>
	public delegate void EventAction();
	/// <summary>
	/// Static events outlive any single instance, and each invocation list keeps a reference to its
	/// handlers until they are removed.
	/// </summary>
	public static event EventAction
	TouchDown_Click_Event,
	Enemy_killed_Event,
	Enemy_Bullet_HitPlayerEvent,
	BulletHitEnemy_Event,
	Headshot_Event,
	Fire_Button_Click_Event,
	Firing_Event,
	SwapGun_Click_Event,
	SwapGun_Event,
	Reload_ButtonClickedEvent,
	GunReload_Event,
	AirStrikeButtonClicked_Event,
	GameOver_Event,
	GamePaused_Event,
	GameResumed_Event,
	LevelCompleted_Event,
	HideButtonClicked_Event,
	HealthPackButtonClicked_Event,
	UpdateHealthPack_Event,
	SniperViewButtonClicked_Event,
	EnemyFiringStarted_Event,
	GameTimeOver_Event,
	Settings_Music_Button_Clicked_Event,
	ZoomButton_Clicked_Event,
	CameraFollowShot_Event,
	MissionStart_Event,
	CivilianKilled_Event,
	ZoomEnabled_Event,
	ZoomCanceled_Event,
	PlayerKilled_Event,
	ZombieReachedTarget_Event,
	MusicOn_Event,
	MusicOff_Event,
	Popup_Event;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each raiser invokes its event directly with no null check, so calling one while that event
	/// has no subscribers throws a NullReferenceException.
	/// </summary>
	public void MusicOnEvent()
	{
		MusicOn_Event ();
	}

	public void MusicOffEvent()
	{
		MusicOff_Event ();
	}

	public void ZombieReachedTargetEvent ()
	{
		ZombieReachedTarget_Event ();
	}

	public void PlayerKilledEvent()
	{
		PlayerKilled_Event ();
	}

	public void CivilianKilled()
	{
		CivilianKilled_Event ();
	}

	public void CameraFollowShot ()
	{	
		CameraFollowShot_Event ();
	}

	public void EnemyFiringStarted()
	{
		EnemyFiringStarted_Event ();
	}

	public void MissionStart()
	{
		MissionStart_Event ();
	}

	public void AirStrike ()
	{
		AirStrikeButtonClicked_Event ();
	}

	public void GamePaused()
	{
		GamePaused_Event ();
	}
	
	public void GameResumed()
	{
		GameResumed_Event ();	
	}

	public void GameOver()
	{
		GameOver_Event ();
	}

	public void ZoomButtonClicked()
	{
		ZoomButton_Clicked_Event ();
	}



	public void ReloadButtonClicked ()
	{
		Reload_ButtonClickedEvent ();
	}

	public void GunReloadEvent()
	{
		GunReload_Event ();
	}

	public void LevelCompleted()
	{
		LevelCompleted_Event ();
	}

	public void HeadShot()
	{
		Headshot_Event ();
	}

	public void BulletHitEnemy ()
	{
		BulletHitEnemy_Event ();
	}

	public void SwapGunButtonClicked ()
	{
		SwapGun_Click_Event ();
	}

	public void SwapGun ()
	{
		SwapGun_Event ();
	}

	public void FireButtonClicked()
	{
		Fire_Button_Click_Event ();
	}

	public void FiringEvent ()
	{
		Firing_Event ();
	}

	public void EnemyKilled ()
	{
		Enemy_killed_Event ();
	} 
	
	/// <summary>
	/// ButtonPressed is the raiser for TouchDown_Click_Event; its name does not match the event's
	/// name.
	/// </summary>
	public void ButtonPressed ()
	{
		TouchDown_Click_Event ();
	}

	public void EnemyBulletHitPlayer ()
	{
		Enemy_Bullet_HitPlayerEvent ();
	}

	public void HideButtonClicked ()
	{
		HideButtonClicked_Event ();
	}

	public void SniperViewClicked()
	{
		SniperViewButtonClicked_Event ();
	}

	public void HealthPackButtonClicked ()
	{
		HealthPackButtonClicked_Event ();
	}

	/// <summary>
	/// Raises UpdateHealthPack_Event, since this class has no separate health bar event.
	/// </summary>
	public void UpdateHealthBar ()
	{
		UpdateHealthPack_Event ();
	}

	public void GameTimeOver()
	{
		GameTimeOver_Event();
	}

	public void SettingMusicButtonClicked ()
	{
		Settings_Music_Button_Clicked_Event ();
	}

	/// <summary>
	/// Raises Popup_Event once and runs its handlers synchronously in the order they subscribed.
	/// </summary>
	public void PopupEvent(){
		Popup_Event ();
	}
		
}
