/*
 * On start, iTween rotates the object by 0.25 about x, looping linearly forever.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour {

	void Start () {
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "linear", "loopType", "loop", "delay", .4));
	}
}
