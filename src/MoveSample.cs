/*
 * On start, iTween ping-pongs the object one unit along negative x forever, with exponential
 * easing.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour {

	void Start () {
		iTween.MoveBy(gameObject, iTween.Hash("x", -1, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
	}
}
