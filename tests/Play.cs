using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the game as a user would, through the host's scenes and the device's commands.
static class Play
{
	public static void Start ()
	{
		Device.Start ();
	}

	public static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Device.Do (command);
	}

	// Any object of the scene by name, shown or hidden.
	public static GameObject Obj (string name)
	{
		return EngineHost.Objects ().FirstOrDefault (go => go.name == name);
	}

	public static GameObject[] All (string name)
	{
		return EngineHost.Objects ().Where (go => go.name == name && go.activeInHierarchy).ToArray ();
	}

	public static bool Shown (string name)
	{
		return Obj (name).activeInHierarchy;
	}

	public static bool Logged (string line)
	{
		return EngineHost.Lines.Contains (line);
	}

	public static int Pref (string key)
	{
		return PlayerPrefs.GetInt (key);
	}

	public static Game State { get { return MainGame.Instance.Game; } }

	// A saved value, read by the game when it starts again.
	public static void Restart (string key, int value)
	{
		PlayerPrefs.SetInt (key, value);
		EngineHost.LoadScene ("Loading");
		Do ("wait 3.1");
	}

	// From the main menu to level n's HUD, with level n unlocked.
	public static void Level (int n)
	{
		if (Pref (Constants.PLAYER_PREF_LEVELS_UNLOCKED) < n)
			Restart (Constants.PLAYER_PREF_LEVELS_UNLOCKED, n);
		Do ("tap PlayButton", "tap Level" + n, "tap NextButton", "wait 1.1", "tap StartMissionButton", "wait 0.1");
	}

	public static int Enemies ()
	{
		return GameObject.FindGameObjectsWithTag ("Enemy").Length;
	}
}
