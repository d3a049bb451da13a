/*
 * Handles the two buttons of the not-enough-coins popup through a HUD-camera raycast: yes loads
 * BuyCoinsScene, and no deactivates this popup's own GameObject, which also stops its Update.
 */
using UnityEngine;

public class NotEnoughCoinsPopupScript : MonoBehaviour {
	public Camera hudCamera;
	
	Ray ray;
	RaycastHit hit;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			ray = hudCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider.transform.tag == "BuyMoreCoins_YesButton")
				{
					Application.LoadLevel("BuyCoinsScene");
				}
				
				if(hit.collider.transform.tag == "BuyMoreCoins_NoButton")
				{
					this.gameObject.SetActive(false);
				}
				
			}
		}
	}
}
