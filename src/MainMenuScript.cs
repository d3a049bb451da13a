/*
 * Runs a main menu built from world-space colliders. Start restores normal time and, unless
 * remove-ads was bought, requests a LeadBolt interstitial only while Game.mainMenuAdDisplayed is
 * false. Each frame, Escape closes the sliding settings popup. A press is raycast from hudCamera
 * and matched by collider tag to open or close the rate-us and exit dialogs, toggle settings,
 * quit, open store links or load other scenes. settingsPopupDisplayed and isRateUsPopup record
 * which overlay is open.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{

	public GameObject rateUs;
	public GameObject settingsPopup;
	bool settingsPopupDisplayed;

	SpriteRenderer spriteRenderer;
	Ray ray;
	RaycastHit hit;
	bool isRateUsPopup = false;
	public Camera hudCamera;
	public GameObject ExitDialogue;
	// Use this for initialization
	void Start ()
	{
		// The iTween moves here do not ignore time scale, so time must run for the settings popup
		// to slide.
		Time.timeScale=1f;
		ManageAds ();
	}

	void ManageAds ()
	{
		if (PlayerPrefs.GetInt (Constants.PLAYER_PREF_STORE_REMOVE_ADS) == 1) {//remove_ads bought
				
		} else if (!MainGame.Instance.Game.mainMenuAdDisplayed) {

				LeadBoltWrapper.LoadInterstitial ();
				// The flag is set right after the request, so coming back to this menu does not
				// request another interstitial.
				MainGame.Instance.Game.mainMenuAdDisplayed = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	 
		// Escape with nothing open does nothing, and this branch also skips click handling for
		// that frame.
		if (Input.GetKeyDown (KeyCode.Escape) && !settingsPopupDisplayed && !isRateUsPopup) {

		}
		else if(Input.GetKeyDown (KeyCode.Escape) && settingsPopupDisplayed)
		{
			iTween.MoveTo(settingsPopup,iTween.Hash("x",Utils.getX(-4.5f)));
			// The popup is marked closed as soon as its slide starts.
			settingsPopupDisplayed=false;
		}
		else if (Input.GetMouseButtonDown (0)) {
			
			// Rays come from hudCamera rather than Camera.main, so the menu colliders must be in
			// that camera's view.
			ray = hudCamera.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit)) {
				
				// The tag checks are separate ifs, each tested against the same hit.
				if (hit.collider.transform.tag == "RateUs") {
					// Closes settings and exit first, so only the rate-us dialog shows.
					ResetPopUps ();
					settingsPopupDisplayed=false;
					Debug.Log ("rate");
					rateUs.SetActive (true);
					isRateUsPopup = true;
				}
				if (hit.collider.transform.tag == "YesButton") {
					rateUs.SetActive (false);
					isRateUsPopup = false;
					Application.OpenURL ("market://details?id="+AdNetworkID_Android.PACKAGE_NAME);
				}
				if (hit.collider.transform.tag == "NoButton") {
					rateUs.SetActive (false);
					isRateUsPopup = false;
				}

				if (hit.collider.transform.tag == "YesExit") {
					// Ends the analytics session before the app quits.
					FlurryAgent.Instance.onEndSession();
					Application.Quit ();
				}
				if (hit.collider.transform.tag == "NoExit") {
					ResetPopUps();
					settingsPopupDisplayed=false;
				}

				if (hit.collider.transform.tag == "NextButton") {

					Application.LoadLevel("LevelSelection");
				}
				if (hit.collider.transform.tag == "StatsButton") {
					
					Application.LoadLevel("Stats");
				}
				if (hit.collider.transform.tag == "StoreButton") {
					Application.LoadLevel("StoreGuns");
				}
				if (hit.collider.transform.tag == "SettingsButton") {
					ResetPopUps();
					// Toggles the popup: x = -16.5 slides it in and x = -30 slides it out.
					// ResetPopUps above has already closed rate-us and exit.
					if(!settingsPopupDisplayed)
					{
						iTween.MoveTo(settingsPopup,iTween.Hash("x",-16.5f));
						settingsPopupDisplayed=true;
					}
					else
					{
						iTween.MoveTo(settingsPopup,iTween.Hash("x",-30));
						settingsPopupDisplayed=false;
					}
				}
				if (hit.collider.transform.tag == "MoreApps") {
					Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
				}
			}
		}
	}
	void ResetPopUps ()
	{
		// Leaves settingsPopupDisplayed unchanged; callers that close settings reset it
		// themselves.
		iTween.MoveTo(settingsPopup,iTween.Hash("x",-30));
		rateUs.SetActive (false);
		ExitDialogue.SetActive (false);
	}
	void InitializeBackground (int rand)
	{
	}
}
