// The device: taps, keys, drags, uGUI clicks and waits, one command a line, each run as Unity frames.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Device
{
	static readonly KeyCode[] NoKeys = new KeyCode[0];
	static readonly Touch[] NoTouch = new Touch[0];
	static readonly Vector3 Center = new Vector3 (Screen.width / 2f, Screen.height / 2f, 0);
	// The middle of the right half, where a level's touch zone aims.
	static readonly Vector3 AimPoint = new Vector3 (Screen.width * 0.75f, Screen.height / 2f, 0);

	// A fresh start: the loading scene runs until the main menu has had its first frame.
	public static void Start ()
	{
		EngineHost.Reset ();
		Scenes.Register ();
		EngineHost.LoadScene ("Loading");
		for (int i = 0; i < 600 && EngineHost.Scene != "MainMenu"; i++)
			Frame ();
		Frame ();
	}

	public static void Frame ()
	{
		EngineHost.Frame ();
		EngineHost.SetInput (NoKeys, false, false, Center, NoTouch);
	}

	public static void Do (string line)
	{
		string[] words = line.Trim ().Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words [0]) {
		case "tap":
			Tap (words [1]);
			break;
		case "key":
			EngineHost.SetInput (new[] { (KeyCode)Enum.Parse (typeof(KeyCode), words [1]) }, false, false, Center, NoTouch);
			Frame ();
			break;
		case "drag":
			Drag (float.Parse (words [1]), float.Parse (words [2]), words.Length > 4 ? new Vector3 (float.Parse (words [3]), float.Parse (words [4]), 0) : AimPoint);
			break;
		case "call":
			Call (words [1]);
			break;
		case "wait":
			Wait (float.Parse (words [1]));
			break;
		default:
			EngineHost.Log ("Unknown command: " + line);
			break;
		}
	}

	public static void Wait (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds / EngineHost.FrameTime); i++)
			Frame ();
	}

	// Presses and releases on the object through the camera it shows in, as mouse and touch; a
	// uGUI toggle flips.
	static void Tap (string name)
	{
		GameObject target = GameObject.Find (name);
		if (target != null && target.GetComponent<Toggle> () != null) {
			target.GetComponent<Toggle> ().isOn = !target.GetComponent<Toggle> ().isOn;
			Frame ();
			return;
		}
		foreach (Camera camera in target == null ? new List<Camera> () : EngineHost.Cameras ()) {
			Vector3 point = EngineHost.ScreenPoint (camera, target.transform.position);
			RaycastHit hit;
			if (point.z <= 0 || point.x < 0 || point.y < 0 || point.x > Screen.width || point.y > Screen.height)
				continue;
			if (!Physics.Raycast (camera.ScreenPointToRay (point), out hit) || hit.collider.gameObject != target)
				continue;
			Touch touch = new Touch { position = point, phase = TouchPhase.Began };
			EngineHost.SetInput (NoKeys, true, false, point, new[] { touch });
			Frame ();
			EngineHost.SetInput (NoKeys, false, true, point, NoTouch);
			Frame ();
			return;
		}
		EngineHost.Log ("Nothing to tap named " + name);
	}

	// One moving touch at that screen point, then held still for half a second.
	static void Drag (float dx, float dy, Vector3 point)
	{
		Touch touch = new Touch { position = point, deltaPosition = new Vector2 (dx, dy), phase = TouchPhase.Moved };
		EngineHost.SetInput (NoKeys, false, false, point, new[] { touch });
		Frame ();
		for (int i = 0; i < 30; i++) {
			EngineHost.SetInput (NoKeys, false, false, point, new[] { new Touch { position = point, phase = TouchPhase.Stationary } });
			Frame ();
		}
	}

	// What a uGUI button's OnClick does: the public method of that name on the object.
	static void Call (string target)
	{
		int dot = target.LastIndexOf ('.');
		GameObject go = GameObject.Find (target.Substring (0, dot));
		if (go != null)
			foreach (Component c in EngineHost.Components (go)) {
				MethodInfo m = c.GetType ().GetMethod (target.Substring (dot + 1), Type.EmptyTypes);
				if (m != null) {
					try {
						m.Invoke (c, null);
					} catch (TargetInvocationException e) {
						EngineHost.LogException (e.InnerException, target);
					}
					Frame ();
					return;
				}
			}
		EngineHost.Log ("Nothing to call named " + target);
	}
}
