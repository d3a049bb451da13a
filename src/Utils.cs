/*
 * Static helpers that rescale values laid out for a 960×640 reference screen to the current
 * screen, plus a back-key check and a network reachability test.
 */
using UnityEngine;

public class Utils {

    public static float getX(float valX) {
		// Maps a reference x to a screen fraction. For example, 480 on a 1920-wide screen is 50%,
		// which gives 960; percX repeats this formula.
		float valPercX = (valX/960)*100;
		return (valPercX/100)*Screen.width;
	}
	
	public static float getY(float valY) {
		float valPercY = (valY/640)*100;
		return (valPercY/100)*Screen.height;
	}
	
	/// <summary>
	/// This is an instance method, unlike the rest, so calling it needs a Utils object; it returns
	/// true only in the frame Escape goes down.
	/// </summary>
	public bool isBackKeyPressed() {
        return Input.GetKeyDown(KeyCode.Escape);
    }

    public static float percX(float valX)
    {
        float valPercX = (valX / 960) * 100;
        return (valPercX / 100) * Screen.width;
    }

    public static float percY(float valY)
    {
        float valPercY = (valY / 640) * 100;
        return (valPercY / 100) * Screen.height;
    }

    public static Vector3 getVector3(Vector3 vect) {
		
		// Multiplies x by 640/960 and by the screen aspect. On a 960×640 screen the factor is 1;
		// on 1920×1080 it is about 0.667 × 1.778 ≈ 1.185.
		float newX = ((((vect.x*640)/960)*Screen.width)/Screen.height);
		
		vect.x = newX;
		return vect;
	}

    /// <summary>
    /// Rescales both the local x scale and the local x position with that same factor; y and z are
    /// left unchanged.
    /// </summary>
    public static void makeMultiresObject(Transform obj)
    {
		float xOld = obj.localScale.x;

		float newXOld = ((((xOld*640)/960)*Screen.width)/Screen.height);

		obj.localScale = new Vector3(newXOld, obj.localScale.y, obj.localScale.z);

		float xPosOld = obj.localPosition.x;
		float newXPosOld = ((((xPosOld*640)/960)*Screen.width)/Screen.height);
		obj.localPosition = new Vector3(newXPosOld, obj.localPosition.y, obj.localPosition.z);
	}

    public static float getMultiObjectX(Transform obj)
    {
		float xOld = obj.localScale.x;
		
		float newXOld = ((((xOld*640)/960)*Screen.width)/Screen.height);
		return newXOld;
	}

    public static float getMultiObjectY(Transform obj)
    {
		float yOld = obj.localScale.y;
		
		// Uses 960/640 times the aspect, so on a 960×640 screen the factor works out to 1.5 × 1.5
		// = 2.25.
		float newYOld = ((((yOld*960)/640)*Screen.width)/Screen.height);
		return newYOld;
	}

    public static float getMultiObjPosX(float x)
    {
		float newXOld = ((((x*640)/960)*Screen.width)/Screen.height);
		return newXOld;
	}

    public static bool isInternetConnected()
    {
        // Carrier data or local network counts as connected; NotReachable returns false.
        // Reachability means only that a route exists, not that any host answers.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork ||
        Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
            return true;
        else
            return false;
    }
}
