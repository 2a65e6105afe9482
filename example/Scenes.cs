// The host's part of the scenes: in build order, each builder makes the objects that the scripts
// look up or hold, with their names, tags, active states and wiring.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>
	/// One clip serves every script that is given a button sound in any scene.
	/// </summary>
	static readonly AudioClip click = new AudioClip ("click");

	/// <summary>
	/// Returns early when the list is already filled, so each test's constructor can call it
	/// without doubling it. Indices follow build order: 0 mainmenu, 1 levelselection, 2
	/// loadingScene, 3 practiceModLodingScene, 4 Practice, then Level1 at 5 through Level8 at 12.
	/// </summary>
	public static void List () {
		if (Application.scenes.Count > 0)
			return;
		Application.scenes.Add (("mainmenu", MainMenu));
		Application.scenes.Add (("levelselection", LevelSelection));
		Application.scenes.Add (("loadingScene", () => Make ("Loading").AddComponent<loadingScene> ()));
		Application.scenes.Add (("practiceModLodingScene", () => Make ("Loading").AddComponent<lodingsceanPractice> ()));
		Application.scenes.Add (("Practice", Race));
		// Practice and all eight levels share the Race builder, so every race scene has the same
		// objects.
		for (int i = 1; i <= 8; i++)
			Application.scenes.Add (("Level" + i, Race));
	}

	/// <summary>
	/// The constructor adds the object to the loading scene. Parent is set before SetActive. During
	/// a load, Engine skips the Awake that SetActive would trigger and wakes every active object
	/// once the builder returns. A null parent leaves a root.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, params Type[] components) {
		GameObject made = new GameObject (name, components);
		made.transform.parent = parent?.transform;
		made.SetActive (active);
		return made;
	}

	/// <summary>
	/// The Image goes on first because Button.image looks it up on the same object.
	/// </summary>
	static Button MakeButton (string name, GameObject parent) {
		GameObject button = Make (name, parent);
		button.AddComponent<Image> ();
		return button.AddComponent<Button> ();
	}

	/// <summary>
	/// Both menu scenes use this. The lock, unlock and glow objects hang under parent, and glow
	/// asks for a RectTransform as a UI object. In MainMenu, holder and parent are both
	/// LevelPreview, which starts inactive, so all of these start inactive in the hierarchy.
	/// </summary>
	static levelSelection Levels (GameObject holder, GameObject parent) {
		levelSelection levels = holder.AddComponent<levelSelection> ();
		holder.AddComponent<AudioSource> ();
		levels.btnsound = click;
		levels.lockbtn = Make ("lock", parent);
		levels.unlokbtn = Make ("unlock", parent);
		levels.glow = Make ("glow", parent, true, typeof (RectTransform)).AddComponent<Image> ();
		return levels;
	}

	static void MainMenu () {
		GameObject camera = Make ("Main Camera");
		GameObject controller = Make ("MenuController");
		GameObject score = Make ("score");
		GameObject menu = Make ("menu");
		GameObject quit = Make ("Qpanal");
		GameObject settings = Make ("Settingcanvas");
		GameObject music = Make ("Music");
		// These three start inactive, so scripts on them or their children get no Awake or Start
		// until they are activated.
		GameObject cars = Make ("cars", null, false);
		GameObject panel = Make ("car_panel", null, false);
		GameObject preview = Make ("LevelPreview", null, false);

		// The camera script's cam points at its own object.
		camera.AddComponent<test_store> ().cam = camera;
		camera.AddComponent<CameraScript> ().RotateTarget = cars.transform;

		MenuController menuController = controller.AddComponent<MenuController> ();
		controller.AddComponent<AudioSource> ();
		menuController.btnsound = click;
		menuController.Qpanal = quit;
		menuController.Settingcanvas = settings;
		menuController.menu = menu;
		menuController.cars = cars;
		menuController.car_panel = panel;
		menuController.score = score.AddComponent<Text> ();

		audio sound = settings.AddComponent<audio> ();
		sound.soundButton = MakeButton ("SoundButton", settings);
		sound.musicButton = MakeButton ("MusicButton", settings);
		sound.SoundOn = new Sprite ("SoundOn");
		sound.SoundOff = new Sprite ("SoundOff");
		sound.MusicOn = new Sprite ("MusicOn");
		sound.MusicOff = new Sprite ("MusicOff");
		sound.MusicAudio = music.AddComponent<AudioSource> ();
		music.AddComponent<MusicController> ();

		dragon_store store = panel.AddComponent<dragon_store> ();
		// Of the three cars under the inactive cars object, only car0 is active itself.
		store.car = new[] { Make ("car0", cars), Make ("car1", cars, false), Make ("car2", cars, false) };
		store.ls = Levels (preview, preview);
		store.next_btn = Make ("next_btn", panel);
		store.back_btn = Make ("back_btn", panel);
		store.select_btn = Make ("select_btn", panel);
		store.Price = Make ("Price", panel);
		Make ("PriceText", store.Price).AddComponent<Text> ();
		store.buy1 = Make ("buy1", store.Price);
		store.buy2 = Make ("buy2", store.Price);
	}

	static void LevelSelection () {
		GameObject holder = Make ("LevelSelection");
		GameObject panel = Make ("LevelSelectionPanel");
		levelSelection levels = Levels (holder, panel);
		levels.LevelSelectionPanel = panel;
		levels.ModelSelectionPanel = Make ("ModelSelectionPanel");
	}

	static void Race () {
		RaceManager manager = Make ("RaceManager").AddComponent<RaceManager> ();
		manager.totalCheckPoints = 4;
		manager.totalLaps = 2;
		GameObject canvas = manager.GameplayCanvas = Make ("GameplayCanvas");
		// The gameplay canvas starts transparent with alpha 0. Its wrong-direction, lap and finish
		// images start inactive.
		canvas.AddComponent<CanvasGroup> ().alpha = 0;
		manager.positionText = Make ("position", canvas).AddComponent<Text> ();
		manager.currentLapText = Make ("lap", canvas).AddComponent<Text> ();
		manager.totalLapText = Make ("totallaps", canvas).AddComponent<Text> ();
		GameObject wrongDirection = Make ("WrongDirection", canvas, false);
		GameObject lapImage = Make ("lapimage", canvas, false);
		manager.finishimg = Make ("finishimg", canvas, false);
		manager.objectvePnl = Make ("Objective");
		manager.levelclearpanel = Make ("LevelClear", null, false);
		manager.levelfailedpanel = Make ("LevelFailed", null, false);
		manager.levelpaused = Make ("Paused", null, false);

		GameObject player = Make ("Player");
		// The tag lets FindWithTag("Player") find this object while it is active.
		player.tag = "Player";
		PlayerScript driver = player.AddComponent<PlayerScript> ();
		driver.WrongDirectionImage = wrongDirection;
		driver.lapeimage = lapImage;
		driver.finalcube = Make ("finalcube");
		player.AddComponent<MeshRenderer> ();
		// There are three materials, named like the menu's car0 to car2.
		player.AddComponent<change_car> ().mat = new[] { new Material ("car0"), new Material ("car1"), new Material ("car2") };
		player.AddComponent<Rigidbody> ();

		// The manager holds the three opponents in order, with Opponent1 at index 0. Each also
		// carries a car controller and a Rigidbody frozen by FreezeAll.
		manager.opponentVehicles = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			GameObject opponent = manager.opponentVehicles[i] = Make ("Opponent" + (i + 1));
			opponent.AddComponent<OpponentScript> ();
			opponent.AddComponent<RCCCarControllerV2> ();
			opponent.AddComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		}

		// Five trigger colliders take their names and tags from the index. 0 is "startcollider"
		// tagged CheckPoint, 1 is "1" tagged startingpoint, 2 and 3 are CheckPoint, and 4 is "4"
		// tagged endingpoint; totalCheckPoints above is 4.
		string[] tags = { "CheckPoint", "startingpoint", "CheckPoint", "CheckPoint", "endingpoint" };
		for (int i = 0; i < tags.Length; i++) {
			GameObject checkpoint = Make (i == 0 ? "startcollider" : i.ToString ());
			checkpoint.tag = tags[i];
			checkpoint.AddComponent<BoxCollider> ().isTrigger = true;
		}

		Playerrespawn respawn = Make ("Respawn").AddComponent<Playerrespawn> ();
		respawn.spawnPoints = new Transform[3];
		for (int i = 0; i < 3; i++) {
			Transform point = respawn.spawnPoints[i] = Make ("Spawn" + i).transform;
			// Spawn i sits at (100i, 0, 50i), turned 90i degrees about Y, so Spawn2 is at (200, 0,
			// 100) facing 180.
			point.position = new Vector3 (i * 100, 0, i * 50);
			point.eulerAngles = new Vector3 (0, i * 90, 0);
		}

		GameObject cameras = Make ("Cameras");
		camhandler handler = cameras.AddComponent<camhandler> ();
		// Both cameras start active under Cameras.
		handler.cam1 = Make ("Camera1", cameras);
		handler.cam2 = Make ("Camera2", cameras);
	}
}
