using UnityEngine;

public class LevelIconAnimation : MonoBehaviour
{
	public float scale=2f;
	// Use this for initialization
	void Start ()
	{
		Time.timeScale=1f;
		// Only the icon named for the highest unlocked level pulses, and the pulse keeps running
		// while time is paused.
		if(transform.name=="Level"+PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED)+"Base")
		iTween.ScaleTo(gameObject,iTween.Hash("x",scale,"y",scale,"z",scale,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"ignoretimescale",true));
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
