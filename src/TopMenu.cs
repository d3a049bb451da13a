using UnityEngine;

public class TopMenu : MonoBehaviour {
	public TextMesh playerCoinsText;
	public TextMesh levelsCountText;
	public GameObject[] disableBlocks;
	// Use this for initialization
	void Start () {
		// Start shows the coin count from the player object; Update then shows the stored
		// preference value every frame.
		playerCoinsText.text = MainGame.Instance.Player.coins.ToString();
		levelsCountText.text = PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED).ToString();
		int levelsUnlocked = PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED);
		// Hides one blocker per unlocked level and shows the rest.
		for(int i=0;i<disableBlocks.Length;i++)
		{
			if(i<levelsUnlocked)
			{
				disableBlocks[i].SetActive(false);
			}
			else
			{	
				disableBlocks[i].SetActive(true);
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {

		playerCoinsText.text = PlayerPrefs.GetFloat(Constants.PLAYER_PREF_COINS).ToString();
		levelsCountText.text = PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED).ToString();	
	}
}
