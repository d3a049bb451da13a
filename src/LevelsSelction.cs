/*
 * On a press over a collider named Level1, Level2 or Level3, stores that number and its Level
 * entry on MainGame.Instance and loads the Environment1 scene, which all three share. No unlock
 * check is made.
 */
using UnityEngine;

public class LevelsSelction : MonoBehaviour {

	Ray ray;
	RaycastHit hit;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit)) {
				
				if(hit.collider.name=="Level1")
				{
					MainGame.Instance.Game.currentLevel = 1;
					// The entry is looked up from the currentLevel just set, so the two always
					// match.
					MainGame.Instance.Level = MainGame.Instance.LevelsDictionary [MainGame.Instance.Game.currentLevel];
					Application.LoadLevel("Environment1");
				}
				if(hit.collider.name=="Level2")
				{
					MainGame.Instance.Game.currentLevel = 2;
					MainGame.Instance.Level = MainGame.Instance.LevelsDictionary [MainGame.Instance.Game.currentLevel];
					Application.LoadLevel("Environment1");
				}
				if(hit.collider.name=="Level3")
				{
					MainGame.Instance.Game.currentLevel = 3;
					MainGame.Instance.Level = MainGame.Instance.LevelsDictionary [MainGame.Instance.Game.currentLevel];
					Application.LoadLevel("Environment1");
				}
			}
		}
	}
}
