/*
 * Looks up the NavMeshHandler on the same object at start and holds show and hide points, a speed
 * and a step.
 */
using UnityEngine;

public class HideShowEnemy : MonoBehaviour {

	public Transform showPos;
	public Transform hidePos;
	public float speed = 2f;
	Transform target;
	NavMeshHandler navMeshHandler;
	float step;
	// Use this for initialization
	void Start () {
		navMeshHandler = this.gameObject.GetComponent<NavMeshHandler>();
	}
	
}
