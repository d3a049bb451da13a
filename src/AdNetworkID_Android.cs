using UnityEngine;

/// <summary>
/// Store and ad network settings for the Android build.
/// </summary>
public class AdNetworkID_Android
{
	public static string PACKAGE_NAME = Constants.GAME_PACKAGE_NAME;
	public static string MORE_APPS_URL = "market://search?q=pub:Example";

	public static void LoadAdNetworks ()
	{
		AdMob.StartAdMob ();
	}
}
