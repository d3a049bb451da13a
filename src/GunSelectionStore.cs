/*
 * Shows one of three guns in the store with its stats and price, and lets the player spend coins
 * to unlock a locked one. Clicks are raycast from the HUD camera and dispatched by the tag of the
 * collider hit, while Escape returns to the Store scene. Pressing buy hides the gun model and
 * opens either a confirmation popup or a not-enough-coins popup, depending on current coins;
 * confirming deducts the price, marks the gun unlocked in MainGame's dictionary and writes coins
 * and the unlock flag to PlayerPrefs. ShowGun sets currentGunType and currentGunGameObject, which
 * the popup and purchase paths read, so Start shows Gun1 before any click can reach them.
 */
using UnityEngine;

public class GunSelectionStore : MonoBehaviour {
	public GameObject gun1;
	public GameObject gun2;
	public GameObject gun3;

	public GameObject gun2_lock;
	public GameObject gun3_lock;

	public GameObject BuyButton;

	public TextMesh priceText;
	
	public TextMesh clipSize;
	public TextMesh recoileStability;
	public TextMesh accuracy;
	public TextMesh range;
	public TextMesh reloadSpeed;
	public TextMesh damage;

	public Camera hudCamera;
	public GameObject confirmationPopup;
	public GameObject notEnoughCoinsPopup;

	GunModel gun;
	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// Set only by ShowGun; the YesButton branch and ShowPopup compare the player's coins against
	/// this gun's price.
	/// </summary>
	GunType currentGunType;

	GameObject currentGunGameObject;

	// Use this for initialization
	void Start () {
		ShowHideLockIcons ();
		ShowGun(GunType.Gun1);

	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Store");
		}
		else if (Input.GetMouseButtonDown(0)) {
			ray = hudCamera.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast (ray, out hit)) {
				if(hit.collider.transform.tag == "BackButton")
				{
						Application.LoadLevel("MainMenu");
				}
				
				else if(hit.collider.transform.tag == "YesButton")
				{
					
					// Coins are checked again at confirm time; if they fall short, the scene
					// changes to BuyCoinsScene instead of unlocking.
					if(MainGame.Instance.Player.coins >= MainGame.Instance.GunsDictionary[currentGunType].Price)
					{
						// unlock the gun
						UnlockGun(currentGunType);
						ClosePopups();
					}
					else
					{
						Application.LoadLevel("BuyCoinsScene");
					}
				}
				
				else if(hit.collider.transform.tag == "NoButton")
				{
					ClosePopups();
				}
				
				else if(hit.collider.transform.tag == "BuyMoreCoins_YesButton")
				{
					Application.LoadLevel("BuyCoinsScene");
				}
				
				else if(hit.collider.transform.tag == "BuyMoreCoins_NoButton")
				{
					ClosePopups();
				}
				
				else if(hit.collider.transform.tag == "BuyButton")
				{
					// The displayed model is hidden while a popup is open; ClosePopups reactivates
					// currentGunGameObject.
					HideGun();
					ShowPopup();
					
				}
				else if(hit.collider.transform.tag == GunType.Gun1.ToString())
				{
					ShowGun(GunType.Gun1);
				}
				else if(hit.collider.transform.tag == GunType.Gun2.ToString())
				{
					ShowGun(GunType.Gun2);
				}
				else if(hit.collider.transform.tag == GunType.Gun3.ToString())
				{
					ShowGun(GunType.Gun3);
				}
				
			}
		}
	}

	void ShowHideLockIcons()
	{
		// This method only ever hides icons, so a lock icon stays in its scene state until that
		// gun is unlocked; Gun1 has no icon.
		foreach(GunModel gun in MainGame.Instance.GunsDictionary.Values)
		{
			if(!gun.IsLocked)
			{
				if(gun.Type == GunType.Gun2)
				{
					gun2_lock.SetActive(false);
				}
				if(gun.Type == GunType.Gun3)
				{
					gun3_lock.SetActive(false);
				}
			}
		}
	}

	
	void HideGun()
	{
		currentGunGameObject.SetActive (false);
	}
	
	/// <summary>
	/// All three models are deactivated first and only the chosen one is reactivated, so at most
	/// one is visible.
	/// </summary>
	void ShowGun(GunType gunType)
	{
		currentGunType = gunType;
		gun1.SetActive (false);
		gun2.SetActive (false);
		gun3.SetActive (false);
		gun = MainGame.Instance.GunsDictionary[gunType];
		
		clipSize.text = gun.ClipSize.ToString();
		recoileStability.text = gun.RecoilStability.ToString()+"%";
		accuracy.text = gun.Accuracy.ToString()+"%"; 
		// Units are appended with no space, so a range of 100 shows as "100meters".
		range.text = gun.Range.ToString() + "meters";
		reloadSpeed.text = gun.ReloadSpeed.ToString() + "m/sec"; 
		damage.text = gun.Damage.ToString() + "%"; 
		
		priceText.text = gun.Price.ToString ();
		
		Debug.Log ("islocked " + gun.IsLocked);
		// The buy button is shown only for a locked gun.
		if (gun.IsLocked) {
			BuyButton.SetActive (true);
		} else {
			BuyButton.SetActive (false);
		}
		switch (gunType) {
		case GunType.Gun1:
			gun1.SetActive (true);
			currentGunGameObject = gun1;
			break;
		case GunType.Gun2:
			gun2.SetActive (true);
			currentGunGameObject = gun2;
			break;
		case GunType.Gun3:
			gun3.SetActive (true);
			currentGunGameObject = gun3;
			break;
		}		
	}
	
	void ShowPopup()
	{
		// For example, with 120 coins and a price of 150, the not-enough-coins popup opens.
		if (MainGame.Instance.Player.coins >= MainGame.Instance.GunsDictionary[currentGunType].Price) {
			confirmationPopup.SetActive (true);
		} else {
			notEnoughCoinsPopup.SetActive (true);
		}
	}
	
	void ClosePopups()
	{
		confirmationPopup.SetActive (false);
		notEnoughCoinsPopup.SetActive (false);
		currentGunGameObject.SetActive (true);
	}

	void UnlockGun(GunType gunType)
	{
		BuyButton.SetActive(false);
		// The price is read for currentGunType while the unlock uses gunType; the only caller
		// passes currentGunType, so both refer to the same gun.
		MainGame.Instance.Player.coins -=  MainGame.Instance.GunsDictionary[currentGunType].Price;
		PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, MainGame.Instance.Player.coins);
		MainGame.Instance.GunsDictionary[gunType].IsLocked = false;
		
		// Only Gun2 and Gun3 have persisted unlock flags.
		if(currentGunType== GunType.Gun2)
		{
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_GUN2_UNLOCKED, 1);
		}else if(currentGunType == GunType.Gun3)
		{
			PlayerPrefs.SetInt(Constants.PLAYER_PREF_GUN3_UNLOCKED, 1);
		}
		
		ShowHideLockIcons();
		// Both the new coin total and the unlock flag are written before this single save.
		PlayerPrefs.Save();
	}
}
