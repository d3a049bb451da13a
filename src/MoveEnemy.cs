using UnityEngine;

public class MoveEnemy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Moves 5 units along x over 3 seconds, then back, and repeats.
		iTween.MoveBy (gameObject, iTween.Hash ("x", 5, "looptype", "pingpong", "easetype", "linear", "time", 3f));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
