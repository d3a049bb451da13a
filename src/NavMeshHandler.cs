/*
 * Moves an enemy's NavMeshAgent toward the scene object named "Target". The agent is disabled
 * while stopped, paused or at zero hp, and ZombieReachedTargetEvent is raised once the enemy comes
 * within 2 units.
 */
using UnityEngine;

public class NavMeshHandler : MonoBehaviour {
	
	private NavMeshAgent agent;
	private Transform target;
	private bool isTargetReached = false;
	private EventBroadcaster eventBroadcaster;
	private GameObject targetGameObject = null;
	public bool isStopped = false;

	// Use this for initialization
	void Start () {
		eventBroadcaster = FindObjectOfType<EventBroadcaster>();
		targetGameObject = GameObject.Find ("Target");
		target = targetGameObject.transform;
		agent  = gameObject.GetComponent<NavMeshAgent>();
		// On following levels the speed is drawn from 1.5 to 2.5; on all others it is drawn from
		// 0.8 to 1.75.
		if(MainGame.Instance.Level.LevelType == LevelType.FollowSingleTarget || MainGame.Instance.Level.LevelType == LevelType.FollowMob)
		{
			agent.speed = Random.Range (1.5f, 2.5f);	
		}
		else
		{
			agent.speed = Random.Range (0.8f, 1.75f);
		}
	}

	void FixedUpdate ()
	{
		if(isStopped) {
			agent.enabled = false;
			return;
		}
		
		target = targetGameObject.transform;
		if(MainGame.Instance.Game.isGamePaused == true) 
		{
			agent.enabled = false;
			return;
		} 
		if (GetComponent<Status> ().hp <= 0) {
			agent.enabled = false;
			return;
			}
		// Example: at 2.5 units the agent is re-enabled and given the target's position; at 1.9
		// units the arrival branch runs.
		if(Vector3.Distance (gameObject.transform.position , target.position) > 2f){
			agent.enabled = true;
			agent.destination = target.position;
		} else {
			if(MainGame.Instance.Game.isGameOver == false)
			{
				agent.enabled = false;
				// This is raised on every fixed step while the enemy stays within range and the
				// game is not over.
				eventBroadcaster.ZombieReachedTargetEvent();
			}
			else
			{
				agent.enabled = false;
				animation.CrossFade("attack1", 0.3f);
			}
		}
	}
}
