using UnityEngine;

/// <summary>
/// Holds a reference to the zoom view; no behaviour of its own.
/// </summary>
public class ZoomViewHandler : MonoBehaviour {
	public GameObject ZoomView;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
