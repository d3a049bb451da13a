using UnityEngine;

public class FlairRotationScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		iTween.RotateBy(this.gameObject, iTween.Hash("z", 1, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop, "speed", 10  ));
		// Time 0 applies the 0.7 alpha at once instead of fading to it.
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.7f, "amount", 0.7f, "time", 0));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
