// Level 0 of the game, built in code where the engine would load it from a scene file. There is no
// art: every object is a named box or marker, at places that let each part of the game happen.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scene {
	/// <summary>
	/// Registers this level as level 0 and loads it.
	/// </summary>
	public static void Open () {
		Engine.levels = new Action[] { Build };
		Application.LoadLevel (0);
		Engine.Frame ();
	}

	static GameObject Make (string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true) {
		var gameObject = new GameObject (name) { tag = tag };
		gameObject.transform.parent = parent;
		gameObject.transform.localPosition = new Vector3 (x, y, z);
		gameObject.SetActive (active);
		return gameObject;
	}

	/// <summary>
	/// A box collider standing on the given place.
	/// </summary>
	static GameObject Box (string name, Transform parent, float x, float y, float z, Vector3 size, string tag = "Untagged") {
		var gameObject = Make (name, parent, x, y, z, tag);
		var collider = gameObject.AddComponent<Collider> ();
		collider.size = size;
		collider.center = new Vector3 (0, size.y / 2, 0);
		return gameObject;
	}

	static AudioSource Source (GameObject gameObject, AudioClip clip = null, bool loop = false) {
		var source = gameObject.AddComponent<AudioSource> ();
		source.clip = clip;
		source.loop = loop;
		if (loop)
			source.Play ();
		return source;
	}

	static GameObject Segment (string name, Transform parent) {
		var segment = Box (name, parent, 0, 0, 0, new Vector3 (30, 10, 10));
		segment.AddComponent<Segment> ().end = Make ("End", segment.transform, 0, 0, 200);
		return segment;
	}

	static void Build () {
		// Prefabs live under an inactive holder, so they get no calls and are not found.
		Transform assets = Make ("Assets", active: false).transform;
		Transform lane1 = Make ("Lane1", null, -5).transform;
		Transform lane2 = Make ("Lane2", null, 5).transform;

		var horses = Make ("Horses", active: false);
		var horse = Make ("Horse", horses.transform, 5, tag: "Player");
		var controller = horse.AddComponent<CharacterController> ();
		controller.radius = 1;
		controller.height = 3;
		controller.center = new Vector3 (0, 1.5f, 0);
		var player = horse.AddComponent<Player> ();
		player.horseRun = Make ("HorseRun", horse.transform, tag: "animator");
		player.anim = player.horseRun.AddComponent<Animator> ();
		player.horsesaddleregdoll = Make ("HorseRagdoll", horse.transform, active: false);
		player.pauseCamera = Make ("PauseCamera", horse.transform, 0, 10, -30);
		player.pauseCamera.AddComponent<LookAtBehaviour> ().Target = horse.transform;
		player.position1 = lane1;
		player.position2 = lane2;

		player.cam = Make ("Main Camera", tag: "MainCamera");
		player.cam.AddComponent<Camera> ();
		var follow = player.cam.AddComponent<SmoothFollow> ();
		follow.enabled = false;
		follow.target = horse.transform;
		follow.distance = 60;
		follow.height = 35;

		var audio = Make ("AudioManager").AddComponent<AudioManagerScript> ();
		audio.audioClips = Array.ConvertAll (new[] { "jump", "run", "whinny", "die", "collect" }, n => new AudioClip { name = n, length = 0.5f });
		audio.backGroundMusic = Source (audio.gameObject, new AudioClip { name = "music", length = 60 }, true);
		audio.audioSources = new[] { Source (audio.gameObject), Source (audio.gameObject), Source (audio.gameObject, audio.audioClips[1], true), Source (audio.gameObject, audio.audioClips[1], true) };
		audio.gamesound = Source (audio.gameObject, new AudioClip { name = "game", length = 1 });

		var rig = Make ("Rig").transform;
		rig.gameObject.AddComponent<ControlCamera> ();
		Box ("ObstacleCleaner", rig, 0, 0, -60, new Vector3 (100, 100, 4)).AddComponent<DestroyObstacle> ();
		Box ("Destructor", rig, 0, 0, -300, new Vector3 (100, 100, 4)).AddComponent<Destructor> ();
		var obstacles = Box ("ObstaclesGenerator", rig, 0, 0, -100, new Vector3 (100, 100, 4)).AddComponent<ObstaclesGenerator> ();
		obstacles.gameObject.SetActive (false);
		obstacles.timeStep = 4;
		obstacles.singleLaneObstaclePos = new[] { Make ("SingleLane1", rig, -5).transform, Make ("SingleLane2", rig, 5).transform };
		obstacles.doubleLaneObstaclePos = new[] { Make ("DoubleLane", rig).transform };
		obstacles.triLaneObstaclePos = new[] { Make ("TriLane", rig).transform };
		obstacles.fullPathObstaclePos = new[] { Make ("FullPath", rig).transform };
		// By index as ObstaclesGenerator's comments give: single 0–7 and 21–23, two-lane 8–10 and
		// 16–20, three-lane 11–12, full path 13–15. A jump over the hurdle passes the trigger above.
		string[] tags = { "Single", "Double", "Tripple", "Forth" };
		float[] widths = { 4, 14, 20, 30 };
		obstacles.randomallobstacles = new GameObject[24];
		for (int i = 0; i < 24; i++) {
			int kind = i < 8 || i > 20 ? 0 : i < 11 || i > 15 ? 1 : i < 13 ? 2 : 3;
			var hurdle = Box ("Obstacle" + i, assets, 0, 0, 0, new Vector3 (widths[kind], 1, 2), "hurdle");
			Box (tags[kind], hurdle.transform, 0, 3.2f, 0, new Vector3 (widths[kind], 20, 2), tags[kind]);
			obstacles.randomallobstacles[i] = hurdle;
		}

		var grass = Box ("Grass", assets, 0, 0, 0, new Vector3 (2, 2, 2), "Grass");
		grass.AddComponent<RotateBehaviour> ().RotationAmount = new Vector3 (0, 90, 0);
		var grassGenerator = Make ("GrassGenerator", active: false).AddComponent<GrassGeneratorScript> ();
		grassGenerator.grassPosition = new[] { lane1, lane2 };
		grassGenerator.grass = new[] { grass };
		grassGenerator.player = horse;
		grassGenerator.timeStep = 2;

		var segments = Make ("Segments").AddComponent<SegmentGeneratorScript> ();
		var bridge = Segment ("Bridge", assets);
		Box ("BridgeDeck", bridge.transform, 0, 0, 100, new Vector3 (30, 10, 160), "Bridge");
		Box ("BridgeHurdle", bridge.transform, -5, 0, 20, new Vector3 (4, 1, 2), "bridgehurdles");
		segments.segmentArray = new[] { Segment ("Road", assets), bridge };
		segments.leafGameObject = Segment ("Road", null);

		var gui = Make ("GUI").AddComponent<GUIManager> ();
		Func<string, bool, GameObject> panel = (name, shown) => Make (name, gui.transform, active: shown);
		gui.mainMenu = panel ("mainMenu", true);
		gui.gameView = panel ("gameView", false);
		gui.gamePanel = panel ("gamePanel", false);
		gui.pauseMenu = panel ("pauseMenu", false);
		gui.gameOver = panel ("gameOver", false);
		gui.quit = panel ("quit", false);
		gui.InstructionPanel = panel ("InstructionPanel", false);
		gui.champion = panel ("champion", false);
		gui.coinInstruction = panel ("coinInstruction", false);
		gui.musicoffbutton = panel ("musicoffbutton", false);
		gui.soundoffbutton = panel ("soundoffbutton", false);
		Func<string, GameObject, Text> label = (name, parent) => Make (name, parent.transform).AddComponent<Text> ();
		gui.txt = label ("txt", gui.gamePanel);
		gui.scoreText = label ("scoreText", gui.gamePanel);
		gui.grassText = label ("grassText", gui.gamePanel);
		gui.coinText = label ("coinText", gui.gamePanel);
		gui.BestScoreText = label ("BestScoreText", gui.gameOver);
		gui.camFollow = Make ("CamFollow", player.cam.transform);
		gui.horseObjects = horses;
		gui.obstaclesGeneration = obstacles.gameObject;
		gui.grassGenerator = grassGenerator.gameObject;
		gui.audioManager = audio.gameObject;

		Make ("RatePopup").AddComponent<RatePopup> ();
		var water = Make ("Water", null, 0, -1);
		water.AddComponent<Renderer> ();
		water.AddComponent<ScrollBehaviour> ();
		Make ("Sign", null, 20, 5, 100).AddComponent<LookAtCameraBehaviour> ();
	}
}
