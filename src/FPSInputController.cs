using UnityEngine;

[RequireComponent(typeof(FPSController))]
public class FPSInputController : MonoBehaviour {
	private GunHanddle gunHanddle;
	private FPSController FPSmotor;
	
	public float TouchSensMult = 0.05f;
	public TouchScreenVal touchMove;
	public TouchScreenVal touchAim;
	public TouchScreenVal touchShoot;
	public TouchScreenVal touchZoom;
	public TouchScreenVal touchJump;
	public Texture2D ImgButton;
	public GameObject ZoomView_Scope;
	bool isZoomed = false;
	private Touch touch;
	public bool fireButtonClicked;
	public bool zoomButtonClicked;
	
	void Start(){
		Application.targetFrameRate = 60;
		Screen.lockCursor= true;
	}
	
	// The function is connected with the event "SwapGun_Click_Event" and will be called up if the swap-gun-button has been pressed.
	void OnEnable(){
		EventBroadcaster.SwapGun_Click_Event += HandleSwapGun_Click_Event;
	}
	
	void OnDisable(){
		// Without this, each re-enable adds another handler and one swap switches guns several
		// times.
		EventBroadcaster.SwapGun_Click_Event -= HandleSwapGun_Click_Event;
	}
	
	void Awake () {
		FPSmotor = GetComponent<FPSController>();
		gunHanddle = GetComponent<GunHanddle>();
	}


	// Update is called once per frame
	void Update () {
		Vector2 t = touchAim.OnDragDirection(true);
	    // Vertical drag is negated before scaling, so a drag of (100, 40) reaches Aim as (5, -2)
	    // at the default 0.05.
	    FPSmotor.Aim((new Vector2(t.x, -t.y)) * TouchSensMult);
		
		Vector2 v = touchMove.OnTouchDirection(false);
		// Touch y drives the z axis and y stays 0, so movement has no vertical part.
		FPSmotor.Move((new Vector3(v.x, 0, v.y)));
		FPSmotor.Jump(Input.GetButton("Jump"));

	}
	Ray ray;
	RaycastHit hit;
	bool isFiringStarted = false;
	public void FiringStarted()
	{
		// The flag is never reset, so the broadcast happens once per component.
		if(!isFiringStarted){
			isFiringStarted = true;
			// This needs a scene object named "EventBroadcaster".
			GameObject.Find("EventBroadcaster").GetComponent<EventBroadcaster>().EnemyFiringStarted();
		}
	}
	
	public void FireButtonClicked()
	{
		gunHanddle.Shoot ();
	}
	
	public void OnZoomButtonClicked()
	{
		gunHanddle.Zoom ();
	}
	
	// After the event "SwapGun_Click_Event" was called up, the funktion gunHanddle.SwitchGun() will be called up to change the gun. 
	void HandleSwapGun_Click_Event()
	{
		gunHanddle.SwitchGun ();
	}
	
	void OnGUI()
	{
	}
}
