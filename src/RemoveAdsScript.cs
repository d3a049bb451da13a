/*
 * Sells the remove-ads product. A press on a collider tagged RemoveAds starts a purchase through a
 * StoreScript that Start adds to this object. A success callback for that product id sets the flag
 * in Game and in PlayerPrefs, hides the button, stops AdMob and saves.
 */
using UnityEngine;


public class RemoveAdsScript : MonoBehaviour {

	public GameObject removeAdsButton;
	Ray ray;
	RaycastHit hit;
	StoreScript storeScript;
// Use this for initialization
	void Start () {
		storeScript = gameObject.AddComponent<StoreScript> ();
		storeScript.OnSuccessfullPurchase_Event += OnPurchasingProductEvent;
	}

	void OnDisable (){
	}

	public void OnPurchasingProductEvent (string productId)
	{
		Debug.Log (" InAppPurchasing  : "+productId);
		// The product id is the package name plus .removeads; any other id is ignored.
		if (productId == AdNetworkID_Android.PACKAGE_NAME+".removeads") {
			MainGame.Instance.Game.isRemovedAds = true;
			PlayerPrefs.SetInt (Constants.PLAYER_PREF_STORE_REMOVE_ADS, 1);
			removeAdsButton.SetActive (false);
			AdMob.StopAdMob ();
			PlayerPrefs.Save ();
		}
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			if (Physics.Raycast (ray, out hit)) {
				
				if(hit.collider.transform.tag=="RemoveAds") {

					storeScript.PurchaseProduct(AdNetworkID_Android.PACKAGE_NAME+".removeads");
				}
			}
		}
	
	}
}
