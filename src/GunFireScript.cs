/*
 * Fires the current gun. A Timer instance gates the rate. On each fire event the script casts a
 * ray forward from the spawner, spawns dust on non-enemy surfaces and a cartridge case, then
 * broadcasts a camera-follow shot for enemy or civilian hits or a plain firing event otherwise.
 * Either broadcast makes GameController count a bullet. A gun swap resets the timer to the new
 * gun's speed.
 */
using UnityEngine;

public class GunFireScript : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit hit;
	public GameObject spawner;
	public GameObject concreteDustParticle;
	public GameObject prefab_timer;
	private Timer firingTimer;
	private GameObject cartridgePosition;
	public GameObject pistolCatrigePrefab;
	private bool enableCameraView;
	[HideInInspector]
	public Vector3 enemyBulletHitPosition;
	[HideInInspector]
	public bool isEnemy = false;
	
	// Use this for initialization
	void Start () {		
		// CreateTimer already sets the duration. Start sets it again, then starts the timer.
		firingTimer = CreateTimer (MainGame.Instance.CurrentGun.Speed);
		firingTimer.SetTimeDuration (MainGame.Instance.CurrentGun.Speed);			
		firingTimer.StartTimer ();		
	}
	
	void Awake ()
	{
		cartridgePosition = GameObject.Find ("CatridgePosition");
	}
	
	void OnEnable() {
		EventBroadcaster.Fire_Button_Click_Event += HandleFire_Button_Click_Event;
		EventBroadcaster.SwapGun_Event += HandleSwapGun_Event;
	}
	
	void OnDisable() {
		EventBroadcaster.Fire_Button_Click_Event -= HandleFire_Button_Click_Event;
		EventBroadcaster.SwapGun_Event -= HandleSwapGun_Event;
	}
	
	void HandleSwapGun_Event ()
	{
		firingTimer.SetTimeDuration(MainGame.Instance.CurrentGun.Speed);
	}
	
	void HandleFire_Button_Click_Event ()
	{
		// A shot goes ahead only when the timer's Toggle returns true and the clip is not spent.
		// With ClipSize 6, shots are allowed while 0 to 5 have been fired.
		if (firingTimer.Toggle () && MainGame.Instance.CurrentGun.NumberOfBulletsFired < MainGame.Instance.CurrentGun.ClipSize) {
			
			if (Physics.Raycast (spawner.transform.position, spawner.transform.TransformDirection (Vector3.forward), out hit)) {
				// Dust checks the collider's own tag, but the enemy check uses the root's tag, so
				// an untagged child collider of an enemy still gets dust.
				if (hit.collider.transform.tag != "Enemy") {
					Instantiate (concreteDustParticle, hit.point, Quaternion.Euler (-90, 0, 0));					
				}
				if (hit.collider.transform.root.transform.tag == "Enemy" || hit.collider.transform.root.transform.tag == "Civilian") {
					enableCameraView = true;
					enemyBulletHitPosition = hit.point;
					if(hit.collider.transform.root.transform.tag == "Enemy"){
						isEnemy=true;
					}
				}
				// The cartridge case spawns only when the ray hits something.
				Instantiate (pistolCatrigePrefab, cartridgePosition.transform.position, transform.rotation);
			}
			
			if (enableCameraView) {
				// Cleared immediately so the next shot decides afresh.
				enableCameraView = false;
				GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().CameraFollowShot ();
			} else {
				GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().FiringEvent();
			} 
		}
	}
			
	// Update is called once per frame
	void Update () {
		
		// Editor-only debug line, 4 units along this object's forward.
		Debug.DrawRay(spawner.transform.position, transform.TransformDirection(Vector3.forward) * 4, Color.red);
		
		
		if (Physics.Raycast (spawner.transform.position, spawner.transform.TransformDirection (Vector3.forward), out hit)) {
		}
	}
	
	Timer CreateTimer(float delay_){		
		GameObject t = ((GameObject)Instantiate(prefab_timer,  Vector3.zero , Quaternion.identity));				
		Timer script = t.GetComponent<Timer>();		
		script.SetTimeDuration(delay_);		
		return script;		
	}
}
