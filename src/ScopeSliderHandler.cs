using UnityEngine;

public class ScopeSliderHandler : MonoBehaviour {
	public bool isSliderTouched;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

	public void SliderTouched(){
	}
}
