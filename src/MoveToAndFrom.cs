/*
 * Walks a NavMeshAgent to toPos first. Each time it has moved and then stopped on a complete path,
 * it sends it to the next fromPos point in turn.
 */
using UnityEngine;

public class MoveToAndFrom : MonoBehaviour {
	
	public float speed = 2.0f;
	public Transform toPos ;
	public Transform [] fromPos;
	public int fromIndex;
	private Transform target;
	private NavMeshHandler navMeshHandler;	
	private float step;
	private NavMeshAgent agent;
	public bool isPathStarted;
	
	
	// Use this for initialization
	void Start () {      		
		navMeshHandler = this.gameObject.GetComponent<NavMeshHandler>();					
		agent = transform.GetComponent<NavMeshAgent>();				
		agent.SetDestination (toPos.position);
	}

	
	
   void Update () {
				
		// Truncating to int treats speeds under 1 unit per second (squared below 1) as stopped.
		int velocity = (int) agent.velocity.sqrMagnitude;
			
		if (velocity > 0) {			
			// Retargeting waits for real movement, so the frame right after SetDestination does
			// not count as arrival.
			isPathStarted = true;
			Debug.Log ("Path Started");					
		} else if (isPathStarted && agent.pathStatus == NavMeshPathStatus.PathComplete){
			 
			Debug.Log ("Path Completed");
			if (velocity <= 0) {
				Debug.Log ("Enemy Stopped");
				isPathStarted = false;
				// Wraps after the last entry, so every fromPos element is picked in turn.
				if(fromIndex >= fromPos.Length){
					fromIndex = 0;
				}
				agent.SetDestination (fromPos[fromIndex].position);
				fromIndex = fromIndex + 1;
				
			}
		}
				
		
	}
}
