// Stand-in for iTween, the asset-store tweening kit: with no frames to animate, each tween jumps to its
// end value at once, and fades do nothing.
using System;
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum LoopType
	{
		loop,
		pingPong
	}

	public enum EaseType
	{
		linear
	}

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	static Vector3 Apply (Vector3 v, Hashtable args, bool add)
	{
		if (args.Contains ("x"))
			v.x = (add ? v.x : 0) + Convert.ToSingle (args ["x"]);
		if (args.Contains ("y"))
			v.y = (add ? v.y : 0) + Convert.ToSingle (args ["y"]);
		if (args.Contains ("z"))
			v.z = (add ? v.z : 0) + Convert.ToSingle (args ["z"]);
		return v;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		target.transform.position = Apply (target.transform.position, args, false);
	}

	public static void MoveBy (GameObject target, Hashtable args)
	{
		target.transform.position = Apply (target.transform.position, args, true);
	}

	// Amounts are in whole turns.
	public static void RotateBy (GameObject target, Hashtable args)
	{
		target.transform.Rotate (Apply (Vector3.zero, args, true) * 360);
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		target.transform.localScale = Apply (target.transform.localScale, args, false);
	}

	public static void FadeTo (GameObject target, Hashtable args)
	{
	}

	public static void CameraFadeAdd ()
	{
	}

	public static void CameraFadeFrom (float amount, float time)
	{
	}
}
