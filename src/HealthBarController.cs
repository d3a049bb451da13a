/*
 * Keeps a UI slider in step with player health. On the first enemy-firing event it starts draining
 * one health point per second while play is active, and broadcasts PlayerKilled once health is
 * gone. The health-pack event redraws the slider from the shared value.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBarController : MonoBehaviour {
	
	public Slider healthBar;
	private float healthBarWidth;
	private float damageFactor;
		
	private float initialPlayerHealth;
	private float playerHealth;
	private bool isFiringStarted=false;
	private bool isDead = false;


	// Use this for initialization
	void Start () {
		
		//Get the initial player health
		initialPlayerHealth = MainGame.Instance.Player.totalHealth;
		playerHealth = MainGame.Instance.Player.totalHealth;
		
		//Health bar max health should be player health value
		healthBar.maxValue = playerHealth;
		// The slider's maximum is the player's total health, so its value maps directly to health
		// points.
		healthBar.value = playerHealth;		
	}
	
	public void UpdatePlayerHealth(){		
		// The drain keeps being invoked but does nothing while paused, over or completed.
		if (! MainGame.Instance.Game.isGamePaused && ! MainGame.Instance.Game.isGameOver && ! MainGame.Instance.Game.isLevelCompleted) {		
			if (MainGame.Instance.Player.health > 0) {
				// Shares the health value that GameController reduces on enemy hits. With 100
				// total and no other changes, the drain empties it in about 100 s.
				MainGame.Instance.Player.health -= 1;		
				healthBar.value = MainGame.Instance.Player.health;
			} else {
				//Trigger the player killed event
				if(!isDead){				
				GameObject.Find ("EventBroadcaster").GetComponent<EventBroadcaster> ().PlayerKilledEvent ();
					// Ensures PlayerKilled is broadcast only once.
					isDead =true;
				}
			}
		}
	}
	
	void OnEnable() {
		//Listening for the every enemy bullet hit the player event
		
		EventBroadcaster.Enemy_Bullet_HitPlayerEvent += HandleEnemy_Bullet_HitPlayerEvent;
		EventBroadcaster.EnemyFiringStarted_Event += HandleEnemyFiringStarted_Event;
		EventBroadcaster.UpdateHealthPack_Event += HandleUpdateHealthPack_Event;

	}
	
	void OnDisable() {
		EventBroadcaster.Enemy_Bullet_HitPlayerEvent -= HandleEnemy_Bullet_HitPlayerEvent;
		EventBroadcaster.EnemyFiringStarted_Event -= HandleEnemyFiringStarted_Event;
		EventBroadcaster.UpdateHealthPack_Event -= HandleUpdateHealthPack_Event;
	}

	void HandleUpdateHealthPack_Event ()
	{
		healthBar.value = MainGame.Instance.Player.health;
	}
	
	void HandleEnemyFiringStarted_Event ()
	{	
		// Later firing events do not stack extra repeating drains.
		if (!isFiringStarted) {
			isFiringStarted = true;
			InvokeRepeating ("UpdatePlayerHealth", 1, 1);
		}
		
	}
	
	void HandleEnemy_Bullet_HitPlayerEvent ()
	{
	}
}
