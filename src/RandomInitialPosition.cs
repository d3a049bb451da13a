using UnityEngine;

public class RandomInitialPosition : MonoBehaviour {
	
	public float randomDistance = 10;
	
	// Use this for initialization
	void Start () {
		
		// Only the x offset is kept, so the object shifts sideways within randomDistance of its
		// start and keeps its y and z.
		Vector3 pos = transform.position + Random.insideUnitSphere * randomDistance;
		transform.position = new Vector3(pos.x, transform.position.y, transform.position.z);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}
