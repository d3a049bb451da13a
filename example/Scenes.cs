// The scenes the scripts load, by name, built in code with blank placeholders (no art): what a script
// looks up by name, tag or field is there. Raycast buttons are box colliders with the scripts' tags.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene is a method that builds its objects from nothing. Register maps scene names to these
/// methods in EngineHost.Scenes, and Device.Start calls Register before it loads "Loading", so the
/// map must be filled before any scene loads.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Assigning through the indexer replaces any earlier entry, so calling Register again leaves
	/// the same map. A key must match the string a script loads exactly, and it need not match the
	/// method's name: "BuyCoinsScene" is built by BuyCoins.
	/// </summary>
	public static void Register ()
	{
		EngineHost.Scenes ["Loading"] = Loading;
		EngineHost.Scenes ["MainMenu"] = MainMenu;
		EngineHost.Scenes ["LevelSelection"] = LevelSelection;
		EngineHost.Scenes ["SelectLevel"] = SelectLevel;
		EngineHost.Scenes ["Stats"] = Stats;
		EngineHost.Scenes ["Store"] = Store;
		EngineHost.Scenes ["StoreGuns"] = StoreGuns;
		EngineHost.Scenes ["BuyCoinsScene"] = BuyCoins;
		// Every level scene plays the current level.
		for (int i = 1; i <= 10; i++)
			EngineHost.Scenes ["Level" + i] = LevelScene;
		// The three Scene names match the totalNumberOfScenes of 3 that MainGame sets. These names
		// and Environment1 also go to LevelScene.
		for (int i = 1; i <= 3; i++)
			EngineHost.Scenes ["Scene" + i] = LevelScene;
		EngineHost.Scenes ["Environment1"] = LevelScene;
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are always relative to the parent, or
	/// are world coordinates when there is no parent. For example, YesExit gets local (-3, 0, -1)
	/// under ExitDialog at (0, 5, -1), which puts it at world (-3, 5, -2).
	/// </summary>
	static GameObject Make (string name, float x, float y, float z = 0, GameObject parent = null)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	// A child button stands one unit nearer the camera than its parent.
	static GameObject Button (string name, string tag, float x, float y, GameObject parent = null)
	{
		// Device.Tap casts a ray from a camera toward the object and taps only if the first
		// collider hit is that object. A child's z of -1 places it between a camera at z -10 and
		// its parent's depth. The tag is set apart from the name, and several tags repeat across
		// scenes (YesButton, HomeButton, BackButton).
		GameObject go = Make (name, x, y, parent == null ? 0 : -1, parent);
		go.tag = tag;
		// The 4 by 2 box sets the collider's size. StoreGuns widens it afterwards for its gun
		// models and bottom bar.
		go.transform.localScale = new Vector3 (4, 2, 1);
		go.AddComponent<Collider> ();
		return go;
	}

	/// <summary>
	/// Returns the same object so that Make can be wrapped inline. The object stays in the
	/// hierarchy, so a script holding the reference can activate it later.
	/// </summary>
	static GameObject Hidden (GameObject go)
	{
		go.SetActive (false);
		return go;
	}

	/// <summary>
	/// Every camera sits 10 units behind z 0, where most objects are placed. Unity's Camera.main
	/// picks a camera by the "MainCamera" tag, so the HUD and popup cameras keep the default
	/// "Untagged".
	/// </summary>
	static Camera MakeCamera (string name, float x, string tag = "Untagged")
	{
		GameObject go = Make (name, x, 0, -10);
		go.tag = tag;
		return go.AddComponent<Camera> ();
	}

	/// <summary>
	/// Returns the TextMesh instead of the object, so callers can assign it straight to their
	/// scripts' text fields.
	/// </summary>
	static TextMesh Label (string name, float x, float y, GameObject parent = null)
	{
		return Make (name, x, y, 0, parent).AddComponent<TextMesh> ();
	}

	/// <summary>
	/// The clip carries only a name, which gives each sound field its own recognisable clip.
	/// </summary>
	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	static void AddBroadcaster ()
	{
		// The name "EventBroadcaster" must not change. GunHanddle.SwitchGun and Status.ApplyDamage
		// look it up with GameObject.Find and call GetComponent on the result, so both throw if
		// the object is missing or renamed.
		Make ("EventBroadcaster", 0, 0).AddComponent<EventBroadcaster> ();
	}

	static void AddSoundManager ()
	{
		// The root gets one AudioSource. Background music and the firing sound each get an
		// AudioSource on their own child object, which gives three separate sources.
		GameObject go = Make ("SoundManager", 0, 0);
		go.AddComponent<AudioSource> ();
		SoundManager sound = go.AddComponent<SoundManager> ();
		sound.killSounds = new[] { Clip ("Kill1"), Clip ("Kill2") };
		sound.PopupSound1 = Clip ("Popup");
		sound.buttonPressSound = Clip ("ButtonPress");
		sound.backgroundMusic_Clip1 = Clip ("Music1");
		sound.backgroundMusic_Clip2 = Clip ("Music2");
		sound.backgroundMusic = Make ("BackgroundMusic", 0, 0, 0, go).AddComponent<AudioSource> ();
		sound.backgroundFiringSound = Make ("FiringSound", 0, 0, 0, go).AddComponent<AudioSource> ();
	}

	static void Loading ()
	{
		// The scene holds only a camera and GameLoadController. Device.Start gives it up to 600
		// frames for the current scene to become "MainMenu".
		MakeCamera ("Main Camera", 0, "MainCamera");
		Make ("GameLoadController", 0, 0).AddComponent<GameLoadController> ();
	}

	// Both menus: the raycast one (MainMenuScript, Settings) and the uGUI one
	// (MainMenuCanvasInputHandler), which share the exit dialog.
	static void MainMenu ()
	{
		// The same camera is handed to Settings and to MainMenuScript as their hudCamera.
		Camera camera = MakeCamera ("Main Camera", 0, "MainCamera");
		AddBroadcaster ();
		AddSoundManager ();
		Make ("Background", 0, 0, 5).AddComponent<MainMenuBgScript> ();
		Make ("Clouds", 0, 0, 6).AddComponent<SmoothTouchMovement> ();
		Make ("BottomMenu", 0, -12, 5).AddComponent<BottomMenu> ();
		Make ("Flair", 0, 6, 5).AddComponent<FlairRotationScript> ();

		// The exit dialog starts visible, unlike the rate-us popup. It is a single object shared
		// by two scripts: MainMenuScript gets it as ExitDialogue and the canvas handler gets it as
		// ExitDialouge.
		GameObject exit = Make ("ExitDialog", 0, 5, -1);
		Button ("YesExit", "YesExit", -3, 0, exit);
		Button ("NoExit", "NoExit", 3, 0, exit);
		GameObject rateUs = Hidden (Make ("RateUsPopup", 0, -2, -1));
		// RateYes and RateNo carry the generic YesButton and NoButton tags, which StoreGuns also
		// uses for its confirmation popup.
		Button ("RateYes", "YesButton", -3, 0, rateUs);
		Button ("RateNo", "NoButton", 3, 0, rateUs);
		// The popup is placed at x -30, far left of the bottom-row buttons. Device.Tap skips any
		// object whose screen point falls outside the screen, so whether these buttons can be
		// tapped depends on what the camera sees.
		GameObject settingsPopup = Make ("SettingsPopup", -30, 2);
		Settings settings = settingsPopup.AddComponent<Settings> ();
		settings.hudCamera = camera;
		Button ("MusicButton", "MusicButton", 0, 3, settingsPopup);
		Button ("SoundButton", "SoundButton", 0, -1, settingsPopup);
		// Each setting's on and off markers share one position, and both start active. Nothing
		// here decides which of them shows.
		settings.music_on_button = Make ("music_on", 3, 3, 0, settingsPopup);
		settings.music_off_button = Make ("music_off", 3, 3, 0, settingsPopup);
		settings.sound_on_button = Make ("sound_on", 3, -1, 0, settingsPopup);
		settings.sound_off_button = Make ("sound_off", 3, -1, 0, settingsPopup);

		MainMenuScript menu = Make ("Menu", 0, 0).AddComponent<MainMenuScript> ();
		menu.hudCamera = camera;
		menu.rateUs = rateUs;
		menu.settingsPopup = settingsPopup;
		menu.ExitDialogue = exit;
		// The names and tags are parallel arrays, so PlayButton carries the "NextButton" tag.
		// Buttons step by 6 from x -15: PlayButton is at -15 and MoreAppsButton at -15 + 6 * 5 =
		// 15. Each is 4 wide, which leaves 2-unit gaps.
		string[] names = { "PlayButton", "StatsButton", "StoreButton", "SettingsButton", "RateUsButton", "MoreAppsButton" };
		string[] tags = { "NextButton", "StatsButton", "StoreButton", "SettingsButton", "RateUs", "MoreApps" };
		for (int i = 0; i < names.Length; i++)
			Button (names [i], tags [i], -15 + 6 * i, -10);

		// The uGUI menu's panels all hang under Canvas, and none of them is hidden here.
		GameObject canvas = Make ("Canvas", 0, 0);
		MainMenuCanvasInputHandler handler = canvas.AddComponent<MainMenuCanvasInputHandler> ();
		handler.MainMenu = Make ("MainMenuPanel", 0, 0, 0, canvas);
		handler.ExitDialouge = exit;
		handler.RateusDialouge = Make ("RateUsPanel", 0, 0, 0, canvas);
		GameObject panel = handler.SettingsDialouge = Make ("SettingsPanel", 0, 0, 0, canvas);
		// Device.Tap finds "SoundToggle" or "MusicToggle" by name. Because the object has a
		// Toggle, it flips isOn instead of casting a ray.
		handler.soundToggle = Make ("SoundToggle", 0, 0, 0, panel).AddComponent<Toggle> ();
		handler.musicToggle = Make ("MusicToggle", 0, 0, 0, panel).AddComponent<Toggle> ();
		// Each lambda drops the bool it receives and calls the handler's parameterless toggle
		// method.
		handler.soundToggle.onValueChanged = on => handler.ToggleSound ();
		handler.musicToggle.onValueChanged = on => handler.ToggleMusic ();
		handler.SoundOn = Make ("SoundOn", 0, 0, 0, panel);
		handler.SoundOff = Make ("SoundOff", 0, 0, 0, panel);
		handler.MusicOn = Make ("MusicOn", 0, 0, 0, panel);
		handler.MusicOff = Make ("MusicOff", 0, 0, 0, panel);
	}

	static void AddTopMenu ()
	{
		// The top menu is shared by LevelSelection and SelectLevel. The coins label sits on the
		// right and the levels label on the left. There are ten blocks, Block1 to Block10, one for
		// each of the ten levels MainGame defines.
		TopMenu top = Make ("TopMenu", 0, 12).AddComponent<TopMenu> ();
		top.playerCoinsText = Label ("CoinsText", 10, 0, top.gameObject);
		top.levelsCountText = Label ("LevelsText", -10, 0, top.gameObject);
		top.disableBlocks = new GameObject[10];
		for (int i = 0; i < 10; i++)
			top.disableBlocks [i] = Make ("Block" + (i + 1), 0, 0, 0, top.gameObject);
	}

	static void LevelSelection ()
	{
		MakeCamera ("Main Camera", 0, "MainCamera");
		// Ten icons form two rows of five. Each is at x = -12 + 6 * (i % 5), with y 8 when i is
		// below 5 and y 3 otherwise: i = 0 gives Level1 at (-12, 8), and i = 7 gives Level8 at (0,
		// 3). Index i in every array belongs to level i + 1.
		LevelsScript map = Make ("LevelsScript", 0, 0).AddComponent<LevelsScript> ();
		map.levelLockIcons = new GameObject[10];
		map.levelHighlighters = new GameObject[10];
		map.levelDetailImages = new Sprite[10];
		for (int i = 0; i < 10; i++) {
			float x = -12 + 6 * (i % 5), y = i < 5 ? 8 : 3;
			// The icons are untagged, so a tap finds each one by its name, Level1 to Level10.
			// These are the same names as the level scenes.
			GameObject icon = Button ("Level" + (i + 1), "Untagged", x, y);
			map.levelLockIcons [i] = Make ("Lock" + (i + 1), 0, 0, 0, icon);
			map.levelHighlighters [i] = Make ("Highlighter" + (i + 1), 0, 0, 0, icon);
			map.levelDetailImages [i] = new Sprite { name = "LevelDetail" + (i + 1) };
			// Each base sits one unit behind its icon at the same x and y. It is a separate root
			// object with no collider.
			Make ("Level" + (i + 1) + "Base", x, y, 1).AddComponent<LevelIconAnimation> ();
		}
		// The details panel starts hidden. It holds the image, the description, the NextButton the
		// map script keeps, and a DetailsBack button.
		GameObject details = map.levelDetails = Hidden (Make ("LevelDetails", 0, -6, -1));
		map.levelDetailImage = Make ("LevelDetailImage", 0, 2, 0, details);
		map.levelDetailImage.AddComponent<SpriteRenderer> ();
		map.levelDescriptionText = Label ("LevelDescription", 0, 0, details);
		map.nextButton = Button ("NextButton", "NextButton", 8, -2, details);
		Button ("DetailsBack", "DetailsBack", -8, -2, details);
		map.loading = Hidden (Make ("Loading", 0, 0));
		Button ("HomeButton", "HomeButton", -17, 11);
		Make ("MapBackground", 0, 0, 5).AddComponent<LevelsBackgroundSmoothMovement> ();
		AddTopMenu ();
	}

	// The map of the first environment's levels.
	static void SelectLevel ()
	{
		MakeCamera ("Main Camera", 0, "MainCamera");
		Make ("LevelsSelction", 0, 0).AddComponent<LevelsSelction> ();
		// The three icons are at x = -12 + 6 * i: Level1 at -6, Level2 at 0 and Level3 at 6, all
		// at y 3.
		for (int i = 1; i <= 3; i++)
			Button ("Level" + i, "Untagged", -12 + 6 * i, 3);
		AddTopMenu ();
	}

	static void Stats ()
	{
		MakeCamera ("Main Camera", 0, "MainCamera");
		// The Stats scene has no buttons, only the script and three sample objects.
		Make ("Stats", 0, 0).AddComponent<Stats> ();
		Make ("MoveSample", -5, 0).AddComponent<MoveSample> ();
		Make ("RotateSample", 5, 0).AddComponent<RotateSample> ();
		Make ("SampleInfo", 0, 0).AddComponent<SampleInfo> ();
	}

	static void Store ()
	{
		MakeCamera ("Main Camera", 0, "MainCamera");
		RemoveAdsScript removeAds = Make ("RemoveAds", 0, 0).AddComponent<RemoveAdsScript> ();
		// The button gets both the script's reference and the "RemoveAds" tag. It is the only
		// object in the scene with a collider.
		removeAds.removeAdsButton = Button ("RemoveAdsButton", "RemoveAds", 0, 0);
	}

	static void StoreGuns ()
	{
		// This one camera serves as hudCamera for the store, the not-enough-coins popup and the
		// bottom bar.
		Camera camera = MakeCamera ("Main Camera", 0, "MainCamera");
		GunSelectionStore store = Make ("GunStore", 0, 0).AddComponent<GunSelectionStore> ();
		store.hudCamera = camera;
		GameObject[] models = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// All three gun models overlap at (0, 3) and start active, with their box widened to
			// 10 by 3. The tabs Gun1Tab to Gun3Tab sit at x -8, 0 and 8 on y 9, tagged Gun1 to
			// Gun3.
			models [i] = Button ("GunModel" + (i + 1), "Untagged", 0, 3);
			models [i].transform.localScale = new Vector3 (10, 3, 1);
			models [i].AddComponent<SmoothRotationScript_Store> ();
			Button ("Gun" + (i + 1) + "Tab", "Gun" + (i + 1), -8 + 8 * i, 9);
		}
		store.gun1 = models [0];
		store.gun2 = models [1];
		store.gun3 = models [2];
		// Each lock sits one unit in front of its tab: Gun2Lock at x 0 over Gun2Tab, and Gun3Lock
		// at x 8 over Gun3Tab. Gun1 has no lock, and MainGame never locks it.
		store.gun2_lock = Make ("Gun2Lock", 0, 9, -1);
		store.gun3_lock = Make ("Gun3Lock", 8, 9, -1);
		store.BuyButton = Button ("BuyButton", "BuyButton", 12, -6);
		store.priceText = Label ("Price", 12, -3);
		// The six stat labels are stacked one unit apart at x -12, from y 0 down to y -5.
		store.clipSize = Label ("ClipSize", -12, 0);
		store.recoileStability = Label ("RecoileStability", -12, -1);
		store.accuracy = Label ("Accuracy", -12, -2);
		store.range = Label ("Range", -12, -3);
		store.reloadSpeed = Label ("ReloadSpeed", -12, -4);
		store.damage = Label ("Damage", -12, -5);
		GameObject confirm = store.confirmationPopup = Hidden (Make ("ConfirmationPopup", 0, -3, -1));
		Button ("YesButton", "YesButton", -3, 0, confirm);
		Button ("NoButton", "NoButton", 3, 0, confirm);
		// This one object carries two scripts. NotEnoughCoinsPopupScript gets the camera, and
		// PopupAnimationScript gets the container, the text and the coins label.
		GameObject notEnough = store.notEnoughCoinsPopup = Hidden (Make ("NotEnoughCoinsPopup", 0, -3, -1));
		notEnough.AddComponent<NotEnoughCoinsPopupScript> ().hudCamera = camera;
		PopupAnimationScript slide = notEnough.AddComponent<PopupAnimationScript> ();
		slide.container = Make ("PopupContainer", 0, 2, 0, notEnough);
		slide.text = Make ("PopupText", 0, 3, 0, notEnough);
		slide.coinsText = Label ("PopupCoins", 0, 1, notEnough);
		Button ("BuyMoreCoinsYes", "BuyMoreCoins_YesButton", -3, 0, notEnough);
		Button ("BuyMoreCoinsNo", "BuyMoreCoins_NoButton", 3, 0, notEnough);
		Button ("BackButton", "BackButton", -17, 11);
		GameObject bar = Button ("BottomBar", "BottomDescriptionBar", 0, -11);
		bar.transform.localScale = new Vector3 (20, 2, 1);
		bar.AddComponent<StoreBottomBarSmoothMovement> ().hudCamera = camera;
	}

	static void BuyCoins ()
	{
		MakeCamera ("Main Camera", 0, "MainCamera");
		InAppPurchase purchase = Make ("InAppPurchase", 0, 0).AddComponent<InAppPurchase> ();
		purchase.coins1Text = Label ("Coins1Text", -10, 4);
		purchase.coins2Text = Label ("Coins2Text", 0, 4);
		purchase.coins3Text = Label ("Coins3Text", 10, 4);
		purchase.priceCoins1Text = Label ("PriceCoins1Text", -10, -4);
		purchase.priceCoins2Text = Label ("PriceCoins2Text", 0, -4);
		purchase.priceCoins3Text = Label ("PriceCoins3Text", 10, -4);
		// The coin packs coins1 to coins3 sit at x = -20 + 10 * i, which is -10, 0 and 10. Each
		// sits under its coins label at y 4 and above its price label at y -4. They are untagged,
		// so a tap finds them by name.
		for (int i = 1; i <= 3; i++)
			Button ("coins" + i, "Untagged", -20 + 10 * i, 0);
		Button ("BackButton", "BackButton", -17, 11);
	}

	// What can be shot: a body with Status and a head with Hit_Head.
	static GameObject Body (string name, string tag, float x, float z)
	{
		GameObject body = Make (name, x, 1, z);
		body.tag = tag;
		body.transform.localScale = new Vector3 (1, 2, 1);
		body.AddComponent<Collider> ();
		body.AddComponent<Status> ();
		body.AddComponent<Animation> ();
		body.AddComponent<NavMeshAgent> ();
		GameObject head = Make ("Head", 0, 1.3f, 0, body);
		head.transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
		head.AddComponent<Collider> ();
		head.AddComponent<Hit_Head> ();
		return body;
	}

	static GameObject Popup (string name, string action, GameObject canvas)
	{
		// Each popup's action button has the same name and tag, such as RetryButton. Every popup
		// also has its own child named "HomeButton", so a tap by that name reaches whichever one
		// GameObject.Find returns.
		GameObject popup = Hidden (Make (name, 0, 0, -1, canvas));
		Button (action, action, -4, 0, popup);
		Button ("HomeButton", "HomeButton", 4, 0, popup);
		return popup;
	}

	// The world lies along +z in front of the player; the HUD is seen by its own camera at x 1000,
	// and the level-complete popup's map button by HudLayerManager's camera at x 2000.
	static void LevelScene ()
	{
		// The level comes from MainGame's currentLevel, not from the scene name, so MainGame must
		// be initialized before a level scene loads. LevelsDictionary has keys 1 to 10, and any
		// other currentLevel throws here.
		Level level = MainGame.Instance.LevelsDictionary [MainGame.Instance.Game.currentLevel];
		AddBroadcaster ();
		AddSoundManager ();
		Make ("ActionCamera", 0, 0).AddComponent<AS_ActionCamera> ();

		GameObject player = Make ("Player", 0, 1, 0);
		// The touch zones split the screen: move covers x from 0 to half the width, and aim covers
		// half the width to the full width. TouchScreenVal includes the lower bound and excludes
		// the upper, so on a screen 800 wide a touch at x 400 aims. Device's default drag point,
		// at 600, also lands in the aim zone.
		FPSInputController input = player.AddComponent<FPSInputController> ();
		input.touchMove = new TouchScreenVal (0, Screen.width / 2f);
		input.touchAim = new TouchScreenVal (Screen.width / 2f, Screen.width);
		player.AddComponent<FPSController> ();
		player.AddComponent<GunHanddle> ();
		player.AddComponent<Gun> ();
		// In this scene the view camera is the one tagged MainCamera, 0.6 above the player.
		// GunView is a second, untagged camera at the same spot.
		GameObject view = Make ("FPSCamera", 0, 0.6f, 0, player);
		view.tag = "MainCamera";
		view.AddComponent<Camera> ();
		view.AddComponent<SmoothRotationScript> ();
		GameObject gunView = Make ("GunView", 0, 0.6f, 0, player);
		gunView.AddComponent<Camera> ();
		gunView.AddComponent<FPSTouchRotation> ();
		Make ("CatridgePosition", 0.3f, -0.2f, 0.5f, gunView);
		GunFireScript fire = gunView.AddComponent<GunFireScript> ();
		// The spawner is a child of the view camera, half a unit in front of it.
		fire.spawner = Make ("Spawner", 0, 0, 0.5f, view);
		fire.concreteDustParticle = EngineHost.Prefab (Make ("ConcreteDust", 0, 0));
		fire.pistolCatrigePrefab = EngineHost.Prefab (Make ("Catridge", 0, 0));
		// The Timer component is added before the object goes to EngineHost.Prefab. The field
		// keeps the object that was passed in, not Prefab's return value.
		fire.prefab_timer = Make ("Timer", 0, 0);
		fire.prefab_timer.AddComponent<Timer> ();
		EngineHost.Prefab (fire.prefab_timer);
		Make ("ScreenshotCamera", 0, 5, -5).AddComponent<Camera> ();
		Make ("Screenshots", 0, 0).AddComponent<Screenshots> ().level = level.LevelNumber;

		GameObject enemy;
		// Levels 3, 6 and 9 (FollowMob and FollowSingleTarget) get a Target at z 3 and a Zombie
		// driven by the navmesh. Every other level gets a moving Enemy with firing positions and a
		// patrolling civilian.
		if (level.LevelType == LevelType.FollowSingleTarget || level.LevelType == LevelType.FollowMob) {
			Make ("Target", 0, 1, 3);
			enemy = Body ("Zombie", "Enemy", 0, 0);
			enemy.AddComponent<NavMeshHandler> ();
			enemy.AddComponent<HideShowEnemy> ();
		} else {
			enemy = Body ("Enemy", "Enemy", 0, 0);
			enemy.AddComponent<Rigidbody> ();
			EnemyMovementHandler movement = enemy.AddComponent<EnemyMovementHandler> ();
			movement.isMovable = true;
			// The two firing positions mirror each other at x 4 and x -4, at z 18.
			movement.firingPos = new[] { Make ("FiringPos1", 4, 1, 18).transform, Make ("FiringPos2", -4, 1, 18).transform };
			// On the clock, the enemies patrol until they open fire.
			if (level.LevelType == LevelType.TimeBased) {
				movement.enemyState = EnemyMovementHandler.EnemyState.Walk;
				movement.isWalkable = true;
				movement.walkablePos = new[] { Make ("WalkPos1", -3, 1, 22).transform, Make ("WalkPos2", 3, 1, 22).transform };
			}
			// The civilian is tagged "Civilian", so killing it is reported through CivilianKilled.
			// It patrols between z 22 and z 26, to the player's left.
			MoveToAndFrom patrol = Body ("Civilian", "Civilian", -8, 22).AddComponent<MoveToAndFrom> ();
			patrol.toPos = Make ("CivilianTo", -8, 1, 26).transform;
			patrol.fromPos = new[] { Make ("CivilianFrom1", -10, 1, 22).transform, Make ("CivilianFrom2", -6, 1, 24).transform };
		}
		GameController game = Make ("GameController", 0, 0).AddComponent<GameController> ();
		// The one body built above is the only prefab. Its three spawn positions lie straight
		// ahead at z 20, 24 and 28.
		game.enemiesPrefabs = new[] { EngineHost.Prefab (enemy) };
		game.levelPositions = new[] { Make ("Spawn1", 0, 1, 20).transform, Make ("Spawn2", 0, 1, 24).transform, Make ("Spawn3", 0, 1, 28).transform };

		GameObject smoke = Make ("Smoke", 6, 0, 30);
		smoke.AddComponent<ParticleSystem> ();
		smoke.AddComponent<Renderer> ();
		GameObject sparks = Make ("Sparks", 0, 1, 0, smoke);
		sparks.AddComponent<ParticleSystem> ();
		sparks.AddComponent<Renderer> ();
		ZIndex zIndex = smoke.AddComponent<ZIndex> ();
		zIndex.order = 5;
		zIndex.applyOnCildren = true;
		Make ("Crate", 10, 0, 30).AddComponent<RandomInitialPosition> ();
		Make ("Drone", -15, 8, 40).AddComponent<MoveEnemy> ();

		// Neither camera is tagged, which leaves the player's view as the main camera. The canvas
		// at x 1000 puts every HUD element in front of the HUD camera.
		Camera hudCamera = MakeCamera ("HUDCamera", 1000);
		Camera popupCamera = MakeCamera ("PopupCamera", 2000);
		Make ("UI_InputManager", 1000, 0).AddComponent<UI_InputManager> ().hudCamera = hudCamera;
		GameObject canvas = Make ("Canvas", 1000, 0);
		// The HUD starts hidden and the mission description starts visible, and HudLayerManager
		// receives both.
		GameObject hud = Hidden (Make ("HudLayer", 0, 0, 0, canvas));
		// The right column at x 15 holds fire, reload, swap gun and zoom, from y -9 up to y 3,
		// four units apart. Air strike and health kit sit on the left at x -15, and pause is at
		// the top left.
		Button ("FireButton", "FireButtonStriker", 15, -9, hud);
		Button ("ReloadButton", "ReloadButton", 15, -5, hud);
		Button ("SwapGunButton", "SwapGunButton", 15, -1, hud);
		Button ("ZoomButton", "ZoomButton", 15, 3, hud);
		Button ("PauseButton", "PauseButton", -16, 11, hud);
		Button ("AirStrikeButton", "AirStrikeButton", -15, -9, hud);
		Button ("HealthKitButton", "HealthKitButton", -15, -5, hud);
		Make ("Slider", -15, 3, 0, hud).AddComponent<ScopeSliderHandler> ();
		Make ("ZoomView", 0, 0, 0, hud).AddComponent<ZoomViewHandler> ().ZoomView = Hidden (Make ("Scope", 0, 0, 0, hud));
		GameTimeScript clock = Make ("GameTime", 0, 0, 0, hud).AddComponent<GameTimeScript> ();
		clock.timerContainer = Make ("TimerContainer", 0, 11, 0, hud);
		clock.timeText = Make ("TimeText", 0, 0, 0, clock.timerContainer).AddComponent<Text> ();
		// The controller hangs off the canvas, but its Slider sits inside the HUD, so the bar is
		// hidden whenever the HUD is.
		HealthBarController health = Make ("HealthBarController", 0, 0, 0, canvas).AddComponent<HealthBarController> ();
		health.healthBar = Make ("HealthBar", -8, 11, 0, hud).AddComponent<Slider> ();

		GameObject description = Make ("MissionDescription", 0, 0, 0, canvas);
		GameObject start = Button ("StartMissionButton", "StartMissionButton", 0, -8, description);
		Make ("LevelCounter", 0, 0, 0, canvas).AddComponent<LevelCounter> ().levelCounterText = Make ("LevelText", 0, 6, 0, description).AddComponent<Text> ();
		// LoadingMission gets the start button and a hidden loading object, both inside the
		// mission description.
		LoadingMission loading = Make ("LoadingMission", 0, 0, 0, canvas).AddComponent<LoadingMission> ();
		loading.loading = Hidden (Make ("Loading", 0, 0, 0, description));
		loading.startMissionButton = start;
		HudLayerManager layers = Make ("HudLayerManager", 0, 0, 0, canvas).AddComponent<HudLayerManager> ();
		layers.hudLayer_UI = hud;
		layers.missionDescription_UI = description;
		// HudLayerManager's hudCamera is the popup camera, not the HUD camera.
		layers.hudCamera = popupCamera;

		PopUpsManager popups = Make ("PopUpsManager", 0, 0, 0, canvas).AddComponent<PopUpsManager> ();
		popups.gameOverPopup = Popup ("GameOverPopup", "RetryButton", canvas);
		popups.gamePausedPopup = Popup ("PausedPopup", "ResumeButton", canvas);
		popups.levelCompletedPopup = Popup ("LevelCompletePopup", "ContinueButton", canvas);
		// LevelsButton's local x of 1000 adds to the canvas's 1000, since the popup itself is at
		// local x 0. That gives world x 2000, in front of the popup camera. The button shares the
		// ContinueButton tag with the popup's own ContinueButton.
		Button ("LevelsButton", "ContinueButton", 1000, -6, popups.levelCompletedPopup);
		// The blood overlay and the headshot image each get an Image and start hidden.
		game.onScreenBlood = Hidden (Make ("Blood", 0, 0, 0, canvas));
		game.onScreenBlood.AddComponent<Image> ();
		playeHeadShotAnim headShot = Make ("HeadShotAnim", 0, 0, 0, canvas).AddComponent<playeHeadShotAnim> ();
		headShot.headShotAnimImage = Hidden (Make ("HeadShot", 0, 4, 0, canvas));
		headShot.headShotAnimImage.AddComponent<Image> ();
	}
}
