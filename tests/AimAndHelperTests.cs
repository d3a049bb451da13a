/*
 * Checks view dragging, jumping and screenshots in level 1, the decor tweens and effect settings
 * of several scenes, the Timer's gating, and the Utils screen scaling and network check. Each test
 * drives the game through Play, and assertions on positions compare exactly because each tween
 * lands on its end value at once. The Utils test changes the static Screen size, so it puts back
 * the 960 by 640 default before the next test runs.
 */
using UnityEngine;
using Xunit;
using static Play;

public class AimAndHelperTests
{
	/// <summary>
	/// Each call restarts and reloads level 1, so the zoomed and the normal drag each start from
	/// the same view; the yaw returned is the camera's local one.
	/// </summary>
	static float DragAim (bool zoomed)
	{
		Start ();
		Level (1);
		if (zoomed)
			Do ("call Player.OnZoomButtonClicked");
		Do ("drag 100 0");
		return Obj ("FPSCamera").transform.localEulerAngles.y;
	}

	[Fact]
	public void Aim_ADragTurnsTheView_SlowerWhileZoomed_AndTurnsThePlayerAndGunView ()
	{
		float zoomed = DragAim (true);
		// The normal drag runs last, so the Player and GunView assertions below see the state it
		// leaves.
		float normal = DragAim (false);
		Assert.InRange (zoomed, 0.1f, 360);
		// A zoomed drag turns the camera a third as far as the same drag unzoomed.
		Assert.Equal (normal / 3, zoomed, 2);
		Assert.Equal (5, Obj ("Player").transform.eulerAngles.y, 3);
		Assert.Equal (new Vector3 (0, 1, 0), Obj ("Player").transform.position);
		Assert.Equal (30, Obj ("GunView").transform.localEulerAngles.y, 3);
		// After this drag the Player's yaw is still 5 and it stays near z 1.
		Do ("drag 0 60 240 320");
		Assert.Equal (5, Obj ("Player").transform.eulerAngles.y, 3);
		Assert.InRange (Obj ("Player").transform.position.z, 0.9f, 1.1f);
		Do ("key Space", "wait 0.2");
		Assert.True (Obj ("Player").transform.position.y > 1);
		// Two seconds are enough for the jump to come back down to the starting height of 1.
		Do ("wait 2");
		Assert.Equal (1, Obj ("Player").transform.position.y);
		Do ("key S");
		Assert.Contains (EngineHost.Lines, l => l.StartsWith ("Application.CaptureScreenshot " + Application.dataPath + "/Images/Screenshots/Level1/Screenshot"));
	}

	[Fact]
	public void Decor_RunsInEveryScene_TweensLandOnTheirEnds ()
	{
		Start ();
		Assert.Equal (50, Obj ("Background").transform.position.x);
		Assert.Equal (3.7f, Obj ("BottomMenu").transform.position.y);
		Do ("drag 40 10");
		Assert.True (Obj ("Clouds").transform.position.x > 0);
		Do ("tap PlayButton", "drag -60 0");
		Assert.True (Obj ("MapBackground").transform.position.x < 0);
		Do ("tap HomeButton", "tap StatsButton", "wait 0.1");
		Assert.Equal (-6, Obj ("MoveSample").transform.position.x);
		Start ();
		Do ("tap StoreButton", "drag 10 0", "wait 1");
		Assert.True (Obj ("GunModel1").transform.eulerAngles.y > 45);
		Start ();
		Level (1);
		Assert.Equal (5, Obj ("Sparks").GetComponent<Renderer> ().sortingOrder);
		Assert.Equal (5, Obj ("Smoke").GetComponent<Renderer> ().sortingOrder);
		Assert.Equal (-10, Obj ("Drone").transform.position.x);
		Assert.Equal (30, Obj ("Crate").transform.position.z);
		Assert.DoesNotContain (EngineHost.Lines, l => l.StartsWith ("Exception"));
	}

	[Fact]
	public void Timer_ToggleGatesByTheDuration_PausedTimeDoesNotCount ()
	{
		Start ();
		Timer timer = new GameObject ("Timer").AddComponent<Timer> ();
		timer.SetTimeDuration (1);
		// The timer is not started yet, so Toggle is false, and the three seconds waited next do
		// not count.
		Assert.False (timer.Toggle ());
		Do ("wait 3");
		timer.StartTimer ();
		Do ("wait 0.5");
		Assert.False (timer.Toggle ());
		Do ("wait 0.6");
		Assert.True (timer.Toggle ());
		// A true Toggle starts the count again, so a second call at once is false.
		Assert.False (timer.Toggle ());
		timer.pause ();
		Do ("wait 2");
		Assert.False (timer.Toggle ());
		timer.resume ();
		Assert.False (timer.Toggle ());
		Assert.Equal (1, timer.GetElapsedTime ());
		Do ("wait 1.1");
		Assert.True (timer.Toggle ());
		float elapsed = timer.GetElapsedSeconds ();
		// Decrement raises the elapsed seconds by its amount: here they grow by 2.
		timer.Decrement (2);
		Assert.Equal (elapsed + 2, timer.GetElapsedSeconds (), 3);
		timer.Increment (10);
		Assert.False (timer.isStarted);
	}

	[Fact]
	public void Utils_ScaleThe960By640LayoutToTheScreen_AndTellTheNetworkRoute ()
	{
		Screen.width = 1920;
		Screen.height = 1080;
		try {
			// X scales by 1920 / 960 and Y by 1080 / 640: 480 gives 960 and 320 gives 540.
			Assert.Equal (960, Utils.getX (480));
			Assert.Equal (540, Utils.getY (320));
			// The factor is the screen's aspect over the layout's: (1920 / 1080) / (960 / 640) =
			// 1.778 / 1.5 ≈ 1.185.
			Assert.Equal (1.185f, Utils.getVector3 (new Vector3 (1, 2, 3)).x, 3);
			Transform t = new GameObject ("Scaled").transform;
			t.localScale = new Vector3 (3, 2, 1);
			Utils.makeMultiresObject (t);
			// Only x is scaled: 3 × 1.185 ≈ 3.556, while y stays 2.
			Assert.Equal (3.556f, t.localScale.x, 3);
			Assert.Equal (2, t.localScale.y);
		} finally {
			Screen.width = 960;
			Screen.height = 640;
		}
		Assert.False (Utils.isInternetConnected ());
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Assert.True (Utils.isInternetConnected ());
		Application.internetReachability = NetworkReachability.NotReachable;
	}
}
