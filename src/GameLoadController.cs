/*
 * Boot scene: copies saved preferences into MainGame, preloads ad networks unless ads were
 * removed, waits three seconds, then opens MainMenu.
 */
using UnityEngine;
using System.Collections;

public class GameLoadController : MonoBehaviour {
	
	
		
	// Use this for initialization
	void Start () {
		
		StartCoroutine (LoadGame ());				
		
							
	}
	
	IEnumerator LoadGame ()
	{
		// Preferences must load first, because ManageAds reads isRemovedAds from that state.
		PlayerPreferences.Instance.SetPlayerPreferences ();
		MainGame.Instance.InitializeGame_FromPlayerPreferences ();
		ManageAds ();		
		yield return new WaitForSeconds (3);
		Application.LoadLevel ("MainMenu");
	}
	
	void ManageAds(){
		if (!MainGame.Instance.Game.isRemovedAds) {
			AdNetworkID_Android.LoadAdNetworks ();
		}
		
		
	}
	
}
