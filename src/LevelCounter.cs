using UnityEngine;
public class LevelCounter : MonoBehaviour {
	public UnityEngine.UI.Text levelCounterText;
	
	// Use this for initialization
	void Start () {
		// Shows the number of the level chosen before this scene loaded.
		levelCounterText.text = "LEVEL " + MainGame.Instance.Level.LevelNumber;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}
