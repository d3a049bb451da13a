/*
 * At start, slides the container left by containerPosVal and the text right by textPosVal from
 * their current x at the given speed. ignoretimescale lets this run while time scale is 0. Every
 * frame it also refreshes the coins label from PlayerPrefs.
 */
using UnityEngine;

public class PopupAnimationScript : MonoBehaviour
{
		public GameObject container;
		public GameObject text;
		public TextMesh coinsText;
		public float containerPosVal = 7.3f;
		public float textPosVal = 5.5f;
		public float speed = 12f;


		// Use this for initialization
		void Start () {
				iTween.MoveTo (container, iTween.Hash ("x", container.transform.position.x - containerPosVal, "speed", speed, "ignoretimescale", true));
				iTween.MoveTo (text, iTween.Hash ("x", text.transform.position.x + textPosVal, "speed", speed, "ignoretimescale", true));
		}
	
		// Update is called once per frame
		void Update () {
				if (coinsText != null) {
						coinsText.text = PlayerPrefs.GetFloat (Constants.PLAYER_PREF_COINS).ToString ();
				}
		}
}
