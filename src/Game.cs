/*
 * Holds shared session flags and progress values as plain properties. Other scripts reach them
 * through MainGame.Instance.Game: they read isGamePaused and the sound and music flags, and they
 * set currentLevel.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
	 	public bool isPlayingFirstTime{ get; set; }
		public bool isSharedOnFacebook{ get; set; }
		public bool isRemovedAds{ get; set; }
		public bool isSound{ get; set; }
		public bool isMusic{ get; set; }
		public bool isGameOver{ get; set; }
		public bool isGamePaused{ get; set; }
		public bool isLevelCompleted{ get; set; }
		public int currentLevel{ get; set; }
		public int levelsUnlocked{ get; set; }
		public float enemyDamageFactor{ get; set; }
		public bool mainMenuAdDisplayed{ get; set; }
		public int totalNumberOfScenes{ get; set; }
}
