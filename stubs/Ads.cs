// Stand-ins for the ad and analytics SDKs (Chartboost, AdMob, LeadBolt, Heyzap, Flurry): no ad is shown
// and nothing is sent; each call is only logged.
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation
	{
		Default
	}

	public static class CBExternal
	{
		public static void showInterstitial (CBLocation location)
		{
			Debug.Log ("Chartboost interstitial " + location);
		}
	}
}

public static class AdMob
{
	public static void StartAdMob ()
	{
		Debug.Log ("AdMob started");
	}

	public static void ShowInterstitial ()
	{
		Debug.Log ("AdMob interstitial");
	}

	public static void StopAdMob ()
	{
		Debug.Log ("AdMob stopped");
	}
}

public static class LeadBoltWrapper
{
	public static void LoadInterstitial ()
	{
		Debug.Log ("LeadBolt interstitial");
	}
}

public static class HZInterstitialAd
{
	public static void show (string tag)
	{
		Debug.Log ("Heyzap interstitial " + tag);
	}
}

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent ();

	public void onEndSession ()
	{
		Debug.Log ("Flurry session ended");
	}
}
