using UnityEngine;

public class MainMenuBgScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Drifts to x 50 and back forever at a constant speed.
		iTween.MoveTo(gameObject,iTween.Hash("x",50f,"speed",2f,"looptype",iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
