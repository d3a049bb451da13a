using UnityEngine;

public class LoadingMission : MonoBehaviour {

	public GameObject loading;
	public GameObject startMissionButton;
	// Use this for initialization
	void Start () {
		// MissionStart_Event is static, so the handler has to be removed when this object is
		// disabled.
		EventBroadcaster.MissionStart_Event+=HandleMissionStart_Event;
	}
	void OnDisable () {
		EventBroadcaster.MissionStart_Event-=HandleMissionStart_Event;
	}
	                                  
	/// <summary>
	/// When a mission starts, the loading indicator replaces the start button.
	/// </summary>
	void HandleMissionStart_Event ()
	{
		loading.SetActive(true);
		startMissionButton.SetActive(false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
