using UnityEngine;

public class BottomMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Slides up to y 3.7 on start, even when the time scale is zero.
		iTween.MoveTo(transform.gameObject,iTween.Hash("y",3.7f,"ignoretimescale",true));
	}

	void Awake()
	{

	}
	// Update is called once per frame
	void Update () {
	
	}
}
