/*
 * Checks the level map, the SelectLevel scene, the gun store and its coin popups, coin packs and
 * remove-ads purchases. The unlocked level count and coins are saved as preferences, set before
 * the map opens or read back after a purchase. Purchases stay unpaid until a test calls
 * StoreScript.Paid with a product id, and only the matching product credits anything.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MapAndStoreTests
{
	[Fact]
	public void LevelMap_ShowsLocksAndDetails_NextLoadsTheUnlockedLevel ()
	{
		Start ();
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED, 2);
		Do ("tap PlayButton");
		// With two levels unlocked, only level 3's lock and block are shown, and level 2's base is
		// drawn at scale 2.
		Assert.True (!Shown ("Lock1") && !Shown ("Lock2") && Shown ("Lock3"));
		Assert.Equal ("2", Obj ("LevelsText").GetComponent<TextMesh> ().text);
		Assert.Equal ("500", Obj ("CoinsText").GetComponent<TextMesh> ().text);
		Assert.True (!Shown ("Block2") && Shown ("Block3"));
		Assert.Equal (2f, Obj ("Level2Base").transform.localScale.x);
		Assert.Equal (1f, Obj ("Level1Base").transform.localScale.x);
		Do ("tap Level2");
		Assert.True (Shown ("LevelDetails"));
		Assert.Equal (MainGame.Instance.LevelsDictionary [2].TargetText, Obj ("LevelDescription").GetComponent<TextMesh> ().text);
		Assert.Equal ("LevelDetail2", Obj ("LevelDetailImage").GetComponent<SpriteRenderer> ().sprite.name);
		Do ("tap DetailsBack", "tap Level1", "tap NextButton");
		Assert.Equal ("Level1", EngineHost.Scene);
		Assert.Equal (1, State.currentLevel);
		// After the last level one more is unlocked than the map holds.
		Start ();
		// Eleven unlocked on a ten-level map shows no lock, block or highlighter and throws
		// nothing.
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED, 11);
		Do ("tap PlayButton");
		Assert.True (!Shown ("Lock10") && !Shown ("Block10") && !Shown ("Highlighter1"));
		Assert.DoesNotContain (EngineHost.Lines, l => l.StartsWith ("Exception"));
	}

	[Fact]
	public void LevelMap_ALockedLevelNeverOpensNorLoads_HomeAndEscapeGoBack ()
	{
		Start ();
		Do ("tap PlayButton", "tap Level3");
		Assert.False (Shown ("LevelDetails"));
		// Tapping locked level 3 leaves level 1 selected, so Next still loads Level1.
		Do ("tap Level1", "tap Level3", "tap NextButton");
		Assert.Equal ("Level1", EngineHost.Scene);
		Start ();
		Do ("tap PlayButton", "key Escape");
		Assert.Equal ("MainMenu", EngineHost.Scene);
		Do ("tap PlayButton", "tap HomeButton");
		Assert.Equal ("MainMenu", EngineHost.Scene);
	}

	[Fact]
	public void SelectLevel_LoadsEnvironment1WithTheChosenLevel ()
	{
		Start ();
		EngineHost.LoadScene ("SelectLevel");
		Do ("tap Level3");
		// A level tapped in SelectLevel loads Environment1 with that level number set in both the
		// state and the level.
		Assert.Equal ("Environment1", EngineHost.Scene);
		Assert.Equal (3, State.currentLevel);
		Assert.Equal (3, MainGame.Instance.Level.LevelNumber);
	}

	[Fact]
	public void GunStore_ShowsEachGun_BuysWithEnoughCoins ()
	{
		Start ();
		Do ("tap StoreButton");
		Assert.Equal ("5", Obj ("ClipSize").GetComponent<TextMesh> ().text);
		Assert.False (Shown ("BuyButton"));
		Assert.True (Shown ("Gun2Lock") && Shown ("Gun3Lock"));
		Do ("tap Gun2Tab");
		Assert.True (Shown ("GunModel2") && !Shown ("GunModel1") && Shown ("BuyButton"));
		Assert.Equal ("300", Obj ("Price").GetComponent<TextMesh> ().text);
		Assert.Equal ("60%", Obj ("Damage").GetComponent<TextMesh> ().text);
		Do ("tap BuyButton");
		Assert.True (Shown ("ConfirmationPopup") && !Shown ("GunModel2"));
		Do ("tap YesButton");
		// Gun2 costs 300, so 500 coins leave 200, and the unlock is saved and set on the gun.
		Assert.Equal (200, PlayerPrefs.GetFloat (Constants.PLAYER_PREF_COINS));
		Assert.Equal (1, Pref (Constants.PLAYER_PREF_GUN2_UNLOCKED));
		Assert.False (MainGame.Instance.GunsDictionary [GunType.Gun2].IsLocked);
		Assert.True (!Shown ("Gun2Lock") && !Shown ("BuyButton") && !Shown ("ConfirmationPopup") && Shown ("GunModel2"));
		Do ("key Escape");
		Assert.Equal ("Store", EngineHost.Scene);
	}

	[Fact]
	public void GunStore_TooFewCoinsNeverUnlocks_ThePopupLeadsToTheCoinPacks ()
	{
		Start ();
		Do ("tap StoreButton", "tap Gun3Tab", "tap BuyButton");
		// Gun3 costs more than the 500 coins, so the popup shows instead of the confirmation.
		Assert.True (Shown ("NotEnoughCoinsPopup") && !Shown ("ConfirmationPopup"));
		Assert.Equal (-7.3f, Obj ("PopupContainer").transform.position.x, 3);
		Assert.Equal ("500", Obj ("PopupCoins").GetComponent<TextMesh> ().text);
		Do ("tap BuyMoreCoinsNo");
		Assert.False (Shown ("NotEnoughCoinsPopup"));
		// Declining leaves the gun locked and the coins at 500.
		Assert.True (MainGame.Instance.GunsDictionary [GunType.Gun3].IsLocked);
		Assert.Equal (500, PlayerPrefs.GetFloat (Constants.PLAYER_PREF_COINS));
		Do ("tap BuyButton", "tap BuyMoreCoinsYes");
		Assert.Equal ("BuyCoinsScene", EngineHost.Scene);
		Do ("tap BackButton");
		Assert.Equal ("Store", EngineHost.Scene);
	}

	[Fact]
	public void CoinPacks_UnpaidCreditsNothing_PaidAddsThePackSavesAndConsumes ()
	{
		Start ();
		EngineHost.LoadScene ("BuyCoinsScene");
		Do ("wait 0.1");
		Assert.Equal ("x150", Obj ("Coins2Text").GetComponent<TextMesh> ().text);
		Assert.Equal ("2.50", Obj ("PriceCoins3Text").GetComponent<TextMesh> ().text);
		Do ("tap coins2");
		string id = AdNetworkID_Android.PACKAGE_NAME + ".coins2";
		// An unpaid purchase is only logged: coins stay at 500.
		Assert.True (Logged ("Purchase of " + id + " not paid"));
		Assert.Equal (500, MainGame.Instance.Player.coins);
		Obj ("InAppPurchase").GetComponent<StoreScript> ().Paid (id);
		// The coins2 pack adds 150: 500 + 150 = 650, saved and then consumed.
		Assert.Equal (650, MainGame.Instance.Player.coins);
		Assert.Equal (650, PlayerPrefs.GetFloat (Constants.PLAYER_PREF_COINS));
		Assert.True (Logged ("Consumed " + id));
	}

	[Fact]
	public void RemoveAds_Paid_SavesHidesStopsAdMob_AndTheNextStartShowsNoAds ()
	{
		Start ();
		EngineHost.LoadScene ("Store");
		Do ("wait 0.1", "tap RemoveAdsButton");
		string id = AdNetworkID_Android.PACKAGE_NAME + ".removeads";
		Assert.True (Logged ("Purchase of " + id + " not paid"));
		Assert.Equal (0, Pref (Constants.PLAYER_PREF_STORE_REMOVE_ADS));
		// A payment for another product leaves the remove-ads preference at 0.
		Obj ("RemoveAds").GetComponent<StoreScript> ().Paid (AdNetworkID_Android.PACKAGE_NAME + ".coins1");
		Assert.Equal (0, Pref (Constants.PLAYER_PREF_STORE_REMOVE_ADS));
		Obj ("RemoveAds").GetComponent<StoreScript> ().Paid (id);
		Assert.True (State.isRemovedAds && !Shown ("RemoveAdsButton") && Logged ("AdMob stopped"));
		Assert.Equal (1, Pref (Constants.PLAYER_PREF_STORE_REMOVE_ADS));

		EngineHost.Lines.Clear ();
		EngineHost.LoadScene ("Loading");
		// Loading takes just over 3 seconds; with remove-ads saved, the new start and level 1 show
		// no AdMob or LeadBolt ads.
		Do ("wait 3.1");
		Level (1);
		Assert.Equal ("Level1", EngineHost.Scene);
		Assert.False (Logged ("AdMob started") || Logged ("LeadBolt interstitial"));
	}
}
