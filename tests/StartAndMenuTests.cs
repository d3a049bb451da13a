/*
 * Checks the Loading start, with its first-run defaults and saved settings, and the main menu's
 * raycast and canvas buttons, the exit dialog, the interstitial, and the music and sound settings.
 * Each test starts the game through Play, or reloads a scene with new preferences, and then reads
 * the state, preferences, shown objects and logged lines. Lines is cleared before a reload so that
 * only logs from that start are checked.
 */
using UnityEngine;
using Xunit;
using static Play;

public class StartAndMenuTests
{
	[Fact]
	public void Start_SavesFirstRunDefaultsOnce_LoadsAdsAndThenTheMainMenu ()
	{
		Start ();
		Assert.Equal ("MainMenu", EngineHost.Scene);
		Assert.True (Logged ("AdMob started"));
		// On a first run the defaults are one unlocked level, sound and music on and 500 coins,
		// with Gun2 locked.
		Assert.Equal (1, Pref (Constants.PLAYER_PREF_LEVELS_UNLOCKED));
		Assert.True (State.isSound && State.isMusic && State.isPlayingFirstTime);
		Assert.Equal (500, MainGame.Instance.Player.coins);
		Assert.True (MainGame.Instance.GunsDictionary [GunType.Gun2].IsLocked);

		PlayerPrefs.SetInt (Constants.PLAYER_PREF_LEVELS_UNLOCKED, 4);
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_MUSIC, 0);
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_STORE_REMOVE_ADS, 1);
		EngineHost.Lines.Clear ();
		EngineHost.LoadScene ("Loading");
		Do ("wait 2.9");
		// Loading still holds at 2.9 seconds and moves to MainMenu by 3.1; the saved values are
		// read then.
		Assert.Equal ("Loading", EngineHost.Scene);
		Do ("wait 0.2");
		Assert.Equal ("MainMenu", EngineHost.Scene);
		Assert.Equal (4, State.levelsUnlocked);
		Assert.False (State.isMusic || State.isPlayingFirstTime);
		// Remove-ads was saved, so AdMob does not start.
		Assert.False (Logged ("AdMob started"));
	}

	[Fact]
	public void MainMenu_RaycastButtons ()
	{
		Start ();
		Do ("tap RateUsButton", "tap RateYes", "tap MoreAppsButton");
		Assert.True (Logged ("Application.OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME));
		Assert.True (Logged ("Application.OpenURL " + AdNetworkID_Android.MORE_APPS_URL));
		Assert.False (Shown ("RateUsPopup"));

		Do ("tap SettingsButton");
		// The settings popup slides to x −16.5 on the first tap and back to −30 on the second.
		Assert.Equal (-16.5f, Obj ("SettingsPopup").transform.position.x);
		Do ("tap SettingsButton");
		Assert.Equal (-30f, Obj ("SettingsPopup").transform.position.x);

		Do ("tap StatsButton");
		Assert.Equal ("Stats", EngineHost.Scene);
		Start ();
		Do ("tap StoreButton");
		Assert.Equal ("StoreGuns", EngineHost.Scene);
		Start ();
		Do ("tap PlayButton");
		Assert.Equal ("LevelSelection", EngineHost.Scene);
	}

	[Fact]
	public void MainMenu_EscapeOpensTheExitDialog_YesEndsTheSessionAndQuits_NoCloses ()
	{
		Start ();
		Do ("key Escape");
		// Escape shows the Heyzap interstitial along with the exit dialog.
		Assert.True (Logged ("Heyzap interstitial default"));
		Assert.True (Shown ("ExitDialog") && !Shown ("MainMenuPanel"));
		Do ("tap NoExit");
		Assert.False (Shown ("ExitDialog"));
		Do ("key Escape", "tap YesExit");
		Assert.True (EngineHost.QuitRequested);
		// The Flurry session ends before Application.Quit is logged.
		Assert.True (EngineHost.Lines.IndexOf ("Flurry session ended") < EngineHost.Lines.IndexOf ("Application.Quit"));
	}

	[Fact]
	public void MainMenu_CanvasButtons ()
	{
		Start ();
		Assert.True (Shown ("MainMenuPanel"));
		Do ("call Canvas.RateUsButtonClicked");
		Assert.True (Shown ("RateUsPanel") && !Shown ("MainMenuPanel"));
		Do ("call Canvas.Rateus_ILikeitButton");
		Assert.True (Logged ("Application.OpenURL market://details?id=" + AdNetworkID_Android.PACKAGE_NAME));
		Do ("call Canvas.SettingsButtonClicked");
		Assert.True (Shown ("SettingsPanel"));
		Do ("call Canvas.CloseSettingButtonClicked", "call Canvas.MoreAppsButtonClicked");
		Assert.True (Shown ("MainMenuPanel") && Logged ("Application.OpenURL " + AdNetworkID_Android.MORE_APPS_URL));
		Do ("call Canvas.ExitYes");
		Assert.True (EngineHost.QuitRequested);
		Start ();
		Do ("call Canvas.NextButtonClicked");
		Assert.Equal ("LevelSelection", EngineHost.Scene);
	}

	[Fact]
	public void MainMenu_InterstitialOnlyOnce_AndNeverAfterRemoveAds ()
	{
		Start ();
		Assert.True (Logged ("LeadBolt interstitial"));
		Do ("tap PlayButton", "tap HomeButton");
		Assert.Equal ("MainMenu", EngineHost.Scene);
		// After a return to the main menu the LeadBolt interstitial is still logged only once.
		Assert.Single (EngineHost.Lines.FindAll (l => l == "LeadBolt interstitial"));

		Start ();
		PlayerPrefs.SetInt (Constants.PLAYER_PREF_STORE_REMOVE_ADS, 1);
		// Clears the once-shown flag, so only the remove-ads preference can keep the ad from
		// showing on the reload.
		State.mainMenuAdDisplayed = false;
		EngineHost.Lines.Clear ();
		EngineHost.LoadScene ("MainMenu");
		Do ("wait 0.1");
		Assert.False (Logged ("LeadBolt interstitial"));
	}

	[Fact]
	public void MusicAndSound_SettingsButtons_SaveOneOrZero_AndStopOrStartTheMusic ()
	{
		Start ();
		AudioSource music = Obj ("BackgroundMusic").GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		Do ("tap SettingsButton", "tap MusicButton");
		// Each music tap flips it and saves 1 or 0, stopping or starting the music and its
		// indicator.
		Assert.Equal (0, Pref (Constants.PLAYER_PREF_MUSIC));
		Assert.False (music.isPlaying);
		Assert.True (Shown ("music_off") && !Shown ("music_on"));
		Do ("tap MusicButton", "tap SoundButton");
		Assert.Equal (1, Pref (Constants.PLAYER_PREF_MUSIC));
		Assert.Equal (0, Pref (Constants.PLAYER_PREF_SOUND));
		Assert.True (music.isPlaying && Shown ("sound_off"));
	}

	[Fact]
	public void MusicAndSound_CanvasToggles_FlipSaveAndShowTheIndicator_SoundGatesTheEffects ()
	{
		Start ();
		AudioSource effects = Obj ("SoundManager").GetComponent<AudioSource> ();
		AudioSource music = Obj ("BackgroundMusic").GetComponent<AudioSource> ();
		Do ("call Canvas.SettingsButtonClicked");
		// Opening settings plays one effect.
		Assert.Single (effects.oneShots);
		Assert.True (Shown ("SoundOn") && Shown ("MusicOn"));
		Do ("tap MusicToggle", "tap SoundToggle");
		Assert.Equal (0, Pref (Constants.PLAYER_PREF_MUSIC));
		Assert.Equal (0, Pref (Constants.PLAYER_PREF_SOUND));
		Assert.True (Shown ("MusicOff") && Shown ("SoundOff") && !Shown ("SoundOn"));
		Assert.False (music.isPlaying);
		Do ("call Canvas.CloseSettingButtonClicked");
		// With sound off, closing adds no effect, so the count stays at one.
		Assert.Single (effects.oneShots);
		Do ("call Canvas.SettingsButtonClicked", "tap MusicToggle", "tap SoundToggle");
		Assert.Equal (1, Pref (Constants.PLAYER_PREF_SOUND));
		Assert.True (music.isPlaying && State.isMusic);
		Do ("call Canvas.CloseSettingButtonClicked");
		// Sound is back on, so this close plays the second effect.
		Assert.Equal (2, effects.oneShots.Count);
	}
}
