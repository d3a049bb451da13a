/*
 * Drives the level-selection screen. Start shows an interstitial, reads the unlocked count from
 * PlayerPrefs, and hides those lock icons and every highlighter. Each frame, Escape returns to the
 * main menu. A press on a collider named Level1 to Level10 opens that level's detail panel if it
 * is unlocked, and releasing over NextButton loads the selected level. selectedLevel links the two
 * steps: ShowLevelDetails sets it and LoadLevel reads it.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour {

	public GameObject[] levelLockIcons;
	public GameObject[] levelHighlighters;
	public Sprite[] levelDetailImages;
	public GameObject levelDetailImage;
	public GameObject loading;
	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Read once in Start; levels 1 to levelsUnlocked are playable. If the pref was never written,
	/// GetInt returns 0 and every level stays locked.
	/// </summary>
	int levelsUnlocked=0;
	
	/// <summary>
	/// 1-based chosen level; 0 means nothing is chosen, and LoadLevel ignores 0.
	/// </summary>
	int selectedLevel=0;
	public GameObject nextButton;

	public GameObject levelDetails;
	public TextMesh levelDescriptionText; 
	// Use this for initialization
	void Start () {
		ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
		levelsUnlocked=PlayerPrefs.GetInt(Constants.PLAYER_PREF_LEVELS_UNLOCKED);
		// Level i+1 is unlocked when i < levelsUnlocked, so lock icon i is hidden.
		for(int i=0; i<levelsUnlocked && i<levelLockIcons.Length; i++)
		        {
			levelLockIcons[i].SetActive(false);
		        }
		if(levelHighlighters!=null && levelHighlighters.Length>0)
		                                  {
			for(int i=0; i<levelHighlighters.Length; i++)
			                                           {
				levelHighlighters[i].SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Because this is the head of an else-if chain, Escape wins over any click in the same
		// frame.
		if(Input.GetKey(KeyCode.Escape))
			          {
			Application.LoadLevel("MainMenu");
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// Release is handled apart from press, so NextButton loads a level only when the
			// finger or mouse lifts over it.
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
	
			if (Physics.Raycast (ray, out hit)) 
			{
				if(hit.collider.transform.tag=="NextButton")
				{
					LoadLevel(selectedLevel);
				}
			}
		}
		else if(Input.GetMouseButtonDown(0))
		{
			// The checks below are separate ifs, so every one of them is tested against the same
			// hit.
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit)) {
				if(hit.collider.transform.tag=="HomeButton")
				{
					Application.LoadLevel("MainMenu");
				}

				if(hit.collider.transform.tag=="DetailsBack")
				{
					levelDetails.SetActive(false);
				}

				// Matched by exact object name; Level1 to Level10 map to numbers 1 to 10, and
				// ShowLevelDetails drops any level that is still locked.
				if(hit.collider.transform.name=="Level1")
				{
					
					ShowLevelDetails(1);
				}
				
				if(hit.collider.transform.name=="Level2")
				{
					ShowLevelDetails(2);
				}
				if(hit.collider.transform.name=="Level3")
				{
					ShowLevelDetails(3);
				}
				if(hit.collider.transform.name=="Level4")
				{
					ShowLevelDetails(4);
				}
				if(hit.collider.transform.name=="Level5")
				{
					ShowLevelDetails(5);
				}
				if(hit.collider.transform.name=="Level6")
				{
					ShowLevelDetails(6);
				}
				if(hit.collider.transform.name=="Level7")
				{
					ShowLevelDetails(7);
				}
				if(hit.collider.transform.name=="Level8")
				{
					ShowLevelDetails(8);
				}
				if(hit.collider.transform.name=="Level9")
				{
					ShowLevelDetails(9);
				}
				if(hit.collider.transform.name=="Level10")
				{
					ShowLevelDetails(10);
				}
			}
			else
			{
				// A press on empty space clears the choice, so a later NextButton release loads
				// nothing.
				selectedLevel=0;
			}
		}
	}
	/// <summary>
	/// All highlighters are switched off before any is lit, so at most one shows; nothing happens
	/// when the array is null or empty.
	/// </summary>
	void ShowHighlighter(int levelNumber)
	{
		if(levelHighlighters!=null && levelHighlighters.Length>0)
		{
			selectedLevel=levelNumber;
			for(int i=0; i<levelHighlighters.Length; i++)
			{
				levelHighlighters[i].SetActive(false);
			}
			// Level numbers are 1-based, so level 3 lights highlighter 2. Locked levels still set
			// selectedLevel but light nothing.
			if(levelNumber<=levelsUnlocked)
			{
				Debug.Log("selected leve number "+levelNumber);
				levelHighlighters[levelNumber-1].SetActive(true);
			}
		}
	}
	void ShowLevelDetails(int levelNumber)
	{
		if(levelNumber<=levelsUnlocked)
		{
			levelDetails.SetActive(true);
			// The sprite array is 0-based, so level 4 uses levelDetailImages[3].
			levelDetailImage.GetComponent<SpriteRenderer>().sprite=levelDetailImages[(levelNumber-1)];
			levelDescriptionText.text=MainGame.Instance.LevelsDictionary[levelNumber].TargetText;
			// Set only for unlocked levels, so tapping a locked level keeps the previous choice.
			selectedLevel=levelNumber;
		}
	}
	void LoadLevel(int levelNumber)
	{
		// Rejects 0 and locked levels; for example, with levelsUnlocked at 3, level 4 is ignored.
		if(levelNumber>0 && levelNumber<=levelsUnlocked)
		{
			// currentLevel and the matching Level entry are stored before the scene load, so the
			// level scene can read them from MainGame.Instance.
			MainGame.Instance.Game.currentLevel = levelNumber;
			MainGame.Instance.Level = MainGame.Instance.LevelsDictionary [levelNumber];
			levelDetails.SetActive(false);
			loading.SetActive(true);
			// Scene names follow Level plus the number, for example Level5.
			Application.LoadLevel ("Level"+MainGame.Instance.Game.currentLevel);
		}
	}
}
