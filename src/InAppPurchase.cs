/*
 * Runs the coin-pack shop: it displays three pack sizes and prices, sends a purchase request to a
 * StoreScript it adds to this GameObject when a pack is tapped, and credits coins when StoreScript
 * raises its success event. Product ids are PACKAGE_NAME plus ".coins1", ".coins2" or ".coins3",
 * and the same strings are used for requesting, matching the event and consuming. Crediting
 * updates the in-memory total, saves it to PlayerPrefs and then consumes the product.
 */
using UnityEngine;

public class InAppPurchase : MonoBehaviour {
	public TextMesh coins1Text;
	public TextMesh coins2Text;
	public TextMesh coins3Text;
	
	public TextMesh priceCoins1Text;
	public TextMesh priceCoins2Text;
	public TextMesh priceCoins3Text;

	public float coins1 = 50;
	public float coins2 = 150;
	public float coins3 = 200;
	
	public float priceCoins1 = 0.99f;
	public float priceCoins2 = 1.5f;
	public float priceCoins3 = 2.5f;


	private StoreScript storeScript;
	
	Ray ray;
	RaycastHit hit;

	// Use this for initialization
	void Start () {

		// For example, 50 coins shows as "x50".
		coins1Text.text = "x" + coins1.ToString();
		coins2Text.text = "x" + coins2.ToString();
		coins3Text.text = "x" + coins3.ToString();
		
		priceCoins1Text.text = priceCoins1.ToString();
		priceCoins2Text.text = priceCoins2.ToString();
		// Only the third price is formatted, so 0.99 and 1.5 show as "0.99" and "1.5", while 2.5
		// shows as "2.50".
		priceCoins3Text.text = priceCoins3.ToString("0.00");

		// The handler is subscribed here; OnDisable removes it and OnEnable adds it back.
		storeScript = gameObject.AddComponent<StoreScript>() as StoreScript;
		storeScript.OnSuccessfullPurchase_Event += OnPurchasingProductEvent;
	}

	void OnEnable()
	{
		Debug.Log ("on enable");
		// The first OnEnable runs before Start, when storeScript is still null, so the guard skips
		// it and Start subscribes instead.
		if (storeScript != null)
			storeScript.OnSuccessfullPurchase_Event += OnPurchasingProductEvent;
	}

	void OnDisable()
	{
		Debug.Log ("on disable");
		storeScript.OnSuccessfullPurchase_Event -= OnPurchasingProductEvent;
	}
	
	public void OnPurchasingProductEvent(string productId)
	{
		Debug.Log (" InAppPurchasing  : " + productId);
		// An id that matches none of the three packs credits nothing.
		if(productId == AdNetworkID_Android.PACKAGE_NAME+".coins1")
		{
			UpdatePlayerCoins(coins1,AdNetworkID_Android.PACKAGE_NAME+".coins1");
		}
		if(productId == AdNetworkID_Android.PACKAGE_NAME+".coins2")
		{
			UpdatePlayerCoins(coins2,AdNetworkID_Android.PACKAGE_NAME+".coins2");
		}
		if(productId == AdNetworkID_Android.PACKAGE_NAME+".coins3")
		{
			UpdatePlayerCoins(coins3,AdNetworkID_Android.PACKAGE_NAME+".coins3");
		}
	}

	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Store");
		}
		else if (Input.GetMouseButtonDown (0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				// Packs are matched by object name rather than tag, and each check is a separate
				// if.
				if(hit.collider.transform.tag == "BackButton")
				{
					Application.LoadLevel("Store");
				}
				if(hit.collider.transform.name == "coins1")
				{
					storeScript.PurchaseProduct(AdNetworkID_Android.PACKAGE_NAME+".coins1");
				}
				if(hit.collider.transform.name == "coins2")
				{
					storeScript.PurchaseProduct(AdNetworkID_Android.PACKAGE_NAME+".coins2");
				}
				if(hit.collider.transform.name == "coins3")
				{
					storeScript.PurchaseProduct(AdNetworkID_Android.PACKAGE_NAME+".coins3");
				}
			}
		}
	}
	
	void UpdatePlayerCoins(float coins, string id)
	{
		// For example, 100 coins plus the 150-coin pack gives 250, which is saved before the
		// product is consumed.
		coins = MainGame.Instance.Player.coins + coins ;
		PlayerPrefs.SetFloat(Constants.PLAYER_PREF_COINS, coins);
		MainGame.Instance.Player.coins = coins;
		PlayerPrefs.Save ();
		storeScript.ConsumeProduct (id);
	}
}
