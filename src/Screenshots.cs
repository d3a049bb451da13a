/*
 * Capture helper for a level. Holding S saves screenshots under the project's
 * Images/Screenshots/Level folder for the current level. Every frame it reapplies the inspector
 * toggles: canvas and player visibility, main camera versus screenshot camera, gun camera, and
 * whether every Enemy-tagged NavMeshHandler is stopped. Start looks up the objects by name, so
 * they must exist with those names.
 */
using UnityEngine;

public class Screenshots : MonoBehaviour {
	public int level = 1;
	
	public bool isMainCameraEnabled = true;
	public bool isGunCameraEnabled = true;
	public bool isCanvasVisible = true;
	public bool isPlayerVisible = true;
	public bool pauseEnemies = false;
	
	private GameObject gameCanvas;
	private GameObject gamePlayer;
	
	private Camera mainCamera;
	private Camera gunCamera;
	private Camera screenshotCamera;
	
	
	// Use this for initialization
	void Start () {
		gameCanvas = GameObject.Find("Canvas"); 
		gamePlayer = GameObject.Find ("Player");
		mainCamera = GameObject.Find ("FPSCamera").GetComponent<Camera>();
		gunCamera = GameObject.Find ("GunView").GetComponent<Camera>();
		screenshotCamera = GameObject.Find ("ScreenshotCamera").GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKey(KeyCode.S))
		{
			// GetKey fires on every frame the key is held, and the random number from 0 to 999 in
			// the file name means a later capture can overwrite an earlier one.
			Application.CaptureScreenshot(Application.dataPath + "/Images/Screenshots/Level"+level+"/Screenshot"+Random.Range(0,1000)+".png");
		}
		
		if(isCanvasVisible)
		{
			gameCanvas.SetActive(true);
		}
		else
		{
			gameCanvas.SetActive(false);
		}
		
		if(isPlayerVisible)
		{
			gamePlayer.SetActive(true);
		}
		else
		{
			gamePlayer.SetActive(false);
		}
		
		// Exactly one of the main and screenshot cameras is enabled at any time.
		if(isMainCameraEnabled)
		{
			mainCamera.enabled = true;
			screenshotCamera.enabled = false;
		}
		else
		{
			mainCamera.enabled = false;
			screenshotCamera.enabled = true;
		}
		
		if(isGunCameraEnabled)
		{
			gunCamera.enabled = true;
		}
		else
		{
			gunCamera.enabled = false;
		}
		
		// This is reapplied every frame, so enemies spawned later, and toggles changed at runtime,
		// take effect on the next frame.
		if(pauseEnemies)
		{
			GameObject[] allEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
			if(allEnemies != null && allEnemies.Length > 0)
			{
				foreach(GameObject enemy in allEnemies)
				{
					if(enemy.GetComponent<NavMeshHandler>()!= null)
					{
						enemy.GetComponent<NavMeshHandler>().isStopped = true;
					}
				}
			}
		}
		else
		{
			GameObject[] allEnemies = GameObject.FindGameObjectsWithTag ("Enemy");
			if(allEnemies != null && allEnemies.Length > 0)
			{
				foreach(GameObject enemy in allEnemies)
				{
					if(enemy.GetComponent<NavMeshHandler>()!= null)
					{
						enemy.GetComponent<NavMeshHandler>().isStopped = false;
					}
				}
			}
		}
	}
}
