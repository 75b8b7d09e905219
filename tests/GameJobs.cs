using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test opens level 0 as the program does, taps as its lines do and runs frames.
/// </summary>
public class GameJobs {
	static GUIManager gui { get { return GUIManager.GuiInstance; } }
	static Player horse { get { return Player.PlayerInstance; } }
	static AudioManagerScript audio { get { return AudioManagerScript.AudioInstence; } }

	public GameJobs () {
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.GetTempFileName ());
		Engine.quit = false;
		Time.timeScale = 1;
		Scene.Open ();
	}

	static void Play () {
		gui.Start_Game ();
		Engine.Frame ();
	}

	/// <summary>
	/// A trigger box tagged as given, placed on the horse unless a place is given.
	/// </summary>
	static GameObject Put (string tag, float? z = null) {
		var gameObject = new GameObject (tag) { tag = tag };
		gameObject.AddComponent<Collider> ();
		Vector3 at = horse.transform.position;
		gameObject.transform.position = new Vector3 (at.x, 1, z ?? at.z);
		return gameObject;
	}

	static float rigZ { get { return GameObject.FindObjectOfType<ControlCamera> ().transform.position.z; } }

	[Fact]
	public void PlayStartsARun () {
		Play ();
		Assert.True (gui.gameView.activeSelf && gui.gamePanel.activeSelf && !gui.mainMenu.activeSelf);
		Assert.True (gui.obstaclesGeneration.activeSelf && gui.grassGenerator.activeSelf);
		Assert.True (gui.camFollow.transform.parent.GetComponent<SmoothFollow> ().enabled);
		Assert.Equal (4, gui.obstaclesGeneration.GetComponent<ObstaclesGenerator> ().timeStep, 2);
		Engine.Run (1);
		Assert.Equal (82, horse.transform.position.z, 0);
	}

	[Fact]
	public void CountdownStartsTheRunThreeSecondsLater () {
		gui.example ();
		Engine.Frame ();
		Assert.False (gui.mainMenu.activeSelf || gui.gamePanel.activeSelf || gui.pauseMenu.activeSelf);
		Engine.Run (2.9f);
		Assert.False (gui.gamePanel.activeSelf);
		Engine.Run (0.2f);
		Assert.True (gui.gamePanel.activeSelf && gui.horseObjects.activeSelf);
	}

	[Fact]
	public void JumpWaitsForTheCooldownThenLiftsAndNarrowsTheHorse () {
		Play ();
		var controller = horse.GetComponent<CharacterController> ();
		horse.JumpButton ();
		Engine.Run (0.3f);
		Assert.Equal (0, horse.transform.position.y);
		Engine.Run (1);
		horse.JumpButton ();
		Engine.Frame ();
		Assert.Equal (1, horse.anim.GetInteger ("horse"));
		Assert.Same (audio.audioClips[0], audio.audioSources[0].clip);
		Assert.True (audio.audioSources[0].isPlaying);
		Assert.Equal (0.5f, controller.radius);
		Engine.Run (0.4f);
		Assert.True (horse.transform.position.y > 2);
		Engine.Run (0.6f);
		Assert.Equal (0, horse.anim.GetInteger ("horse"));
		Assert.Equal (1, controller.radius);
		Assert.Equal (0, horse.transform.position.y);
	}

	[Fact]
	public void SwipeChangesLaneInHalfASecondButNotOnABridgeOrInTheAir () {
		Play ();
		var bridge = Put ("Bridge", horse.transform.position.z + 100);
		bridge.GetComponent<Collider> ().size = new Vector3 (30, 10, 400);
		Engine.Run (0.1f);
		horse.Swipe ();
		Engine.Run (0.6f);
		Assert.Equal (5, horse.transform.position.x);
		Assert.Equal (50, horse.cam.GetComponent<SmoothFollow> ().height);
		bridge.transform.position = new Vector3 (0, -100, 0);
		Engine.Frame ();
		Assert.Equal (35, horse.cam.GetComponent<SmoothFollow> ().height);

		horse.Swipe ();
		Engine.Run (0.25f);
		Assert.Equal (0, horse.transform.position.x, 0);
		Engine.Run (0.3f);
		Assert.Equal (-5, horse.transform.position.x);
		horse.Swipe ();
		Engine.Run (0.6f);
		Assert.Equal (5, horse.transform.position.x);

		horse.JumpButton ();
		Engine.Run (0.2f);
		horse.Swipe ();
		Engine.Run (0.6f);
		Assert.Equal (5, horse.transform.position.x);
	}

	[Fact]
	public void ClearedHurdlesScoreByKind () {
		Play ();
		foreach (var tag in new[] { "Single", "Double", "Tripple", "Forth" })
			Put (tag);
		Engine.Run (0.1f);
		Assert.Equal (12, gui.score);
		Assert.Equal ("12", gui.scoreText.text);
		Assert.Equal ("12", gui.txt.text);
	}

	[Fact]
	public void GrassCountsShowsTheHintAndTwentyMakesAChampion () {
		Play ();
		Engine.Run (0.6f);
		var grass = Put ("Grass");
		Engine.Frame ();
		Assert.Equal ("2", gui.grassText.text.Trim ());
		Assert.Null (GameObject.FindGameObjectWithTag ("Grass"));
		Assert.Same (audio.audioClips[4], audio.audioSources[0].clip);
		Assert.True (gui.coinInstruction.activeSelf);
		Engine.Run (3);
		Assert.False (gui.coinInstruction.activeSelf);
		Put ("grassreset");
		Engine.Frame ();
		Assert.Equal (1, gui.grass);
		gui.grass = 19;
		Put ("Grass");
		Engine.Run (0.1f);
		Assert.True (gui.champion.activeSelf);
		Assert.False (gui.gamePanel.activeSelf);
	}

	[Fact]
	public void HurdleHitEndsTheRunAndEscapeIsIgnored () {
		Play ();
		gui.score = 6;
		Put ("hurdle");
		Engine.Frame ();
		Assert.True (horse.horsesaddleregdoll.activeSelf);
		Assert.False (horse.horseRun.activeSelf || gui.gamePanel.activeSelf || gui.gameOver.activeSelf);
		Engine.Run (2.1f);
		Assert.True (gui.gameOver.activeSelf);
		Assert.False (gui.obstaclesGeneration.activeSelf || gui.grassGenerator.activeSelf);
		Assert.All (audio.audioSources, s => Assert.True (s.mute));
		Assert.Equal ("6", gui.BestScoreText.text);
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.False (gui.pauseMenu.activeSelf);
	}

	[Fact]
	public void BestScoreIsTheFirstThenOnlyAHigherWholeScore () {
		gui.score = 5.7f;
		gui.scorecheck ();
		Assert.Equal (5, PlayerPrefs.GetInt ("BestScore"));
		gui.score = 3;
		gui.scorecheck ();
		Assert.Equal ("5", gui.BestScoreText.text);
		gui.score = 9.9f;
		gui.scorecheck ();
		Assert.Equal ("9", gui.BestScoreText.text);
		Assert.Equal (9, PlayerPrefs.GetInt ("BestScore"));
	}

	[Fact]
	public void PauseAndResumeByButtonAndEscape () {
		Play ();
		gui.PauseInPlayingMode ();
		Engine.Frame ();
		float z = horse.transform.position.z;
		Engine.Run (1);
		Assert.True (gui.pauseMenu.activeSelf && !gui.gamePanel.activeSelf && !horse.enabled && !horse.anim.enabled);
		Assert.Equal (z, horse.transform.position.z);
		gui.ResumeInPauseMode ();
		Engine.Run (1);
		Assert.True (gui.gamePanel.activeSelf && horse.enabled && horse.anim.enabled);
		Assert.Equal (z + 80, horse.transform.position.z, 0);
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (gui.pauseMenu.activeSelf && audio.backGroundMusic.mute);
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (gui.gamePanel.activeSelf && !audio.backGroundMusic.mute);
		gui.musicBtnTap ();
		gui.SoundBtnTap ();
		gui.PauseInPlayingMode ();
		gui.ResumeInPauseMode ();
		Assert.True (audio.backGroundMusic.mute && audio.audioSources[0].mute);
	}

	[Fact]
	public void RestartReloadsIntoARun () {
		Play ();
		Engine.Run (1);
		var old = gui;
		gui.restart ();
		Assert.Equal (1, GameObject.FindObjectOfType<RatePopup> ().showPopupNum);
		Engine.Frame ();
		Assert.NotSame (old, gui);
		Assert.True (gui.gamePanel.activeSelf && !gui.mainMenu.activeSelf);
		Assert.Equal (2, horse.transform.position.z, 0);
	}

	[Fact]
	public void MainMenuReloadsToTheMenu () {
		Play ();
		gui.PauseInPlayingMode ();
		gui.MainMenuGameOver ();
		Engine.Frame ();
		Assert.True (gui.mainMenu.activeSelf && !gui.pauseMenu.activeSelf && !gui.gamePanel.activeSelf);
		Assert.Null (GameObject.FindGameObjectWithTag ("Player"));
	}

	[Fact]
	public void MusicTogglesAtOnceAndSoundAppliesWhenARunStarts () {
		gui.musicBtnTap ();
		Assert.True (audio.backGroundMusic.mute && gui.musicoffbutton.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("musicstate"));
		gui.musicBtnTap ();
		Assert.False (audio.backGroundMusic.mute || gui.musicoffbutton.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("musicstate"));
		gui.SoundBtnTap ();
		Assert.True (gui.soundoffbutton.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("soundstate"));
		Assert.False (audio.audioSources[0].mute);
		Play ();
		Assert.All (audio.audioSources, s => Assert.True (s.mute));
	}

	[Fact]
	public void SavedMusicAndSoundAreReadAtStart () {
		PlayerPrefs.SetInt ("musicstate", 1);
		PlayerPrefs.SetInt ("soundstate", 1);
		Scene.Open ();
		Assert.True (audio.backGroundMusic.mute && gui.musicoffbutton.activeSelf && gui.soundoffbutton.activeSelf);
		Assert.All (audio.audioSources, s => Assert.True (s.mute));
	}

	[Fact]
	public void RunSoundsGiveWayToHorseSoundsAndStopOffTheGamePanel () {
		Play ();
		Engine.Frame ();
		Assert.True (audio.audioSources[0].isPlaying);
		Assert.Equal (0, audio.audioSources[2].volume);
		Assert.Equal (0.3f, audio.audioSources[3].volume);
		Engine.Run (1);
		Assert.Equal (0.3f, audio.audioSources[2].volume);
		gui.PauseInPlayingMode ();
		Engine.Frame ();
		Assert.Equal (0, audio.audioSources[2].volume);
		Assert.Equal (0, audio.audioSources[3].volume);
	}

	[Fact]
	public void InstructionsOpenAndGoBackByButtonOrEscape () {
		gui.instructionsPanel ();
		Assert.True (gui.InstructionPanel.activeSelf && !gui.mainMenu.activeSelf);
		gui.instructionsPanelBack ();
		Assert.True (!gui.InstructionPanel.activeSelf && gui.mainMenu.activeSelf);
		gui.instructionsPanel ();
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (!gui.InstructionPanel.activeSelf && gui.mainMenu.activeSelf && !gui.quit.activeSelf);
	}

	[Fact]
	public void EscapeOnTheMenuAsksToQuitAndYesErasesTheSettings () {
		gui.musicBtnTap ();
		gui.SoundBtnTap ();
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (gui.quit.activeSelf && !gui.mainMenu.activeSelf);
		gui.NoQuit ();
		Assert.True (!gui.quit.activeSelf && gui.mainMenu.activeSelf);
		gui.YesQuit ();
		Assert.True (Engine.quit);
		Assert.False (PlayerPrefs.HasKey ("musicstate") || PlayerPrefs.HasKey ("soundstate"));
	}

	[Fact]
	public void MoreGamesOpensTheStore () {
		var output = new StringWriter ();
		var console = Console.Out;
		Console.SetOut (output);
		gui.moreGames ();
		Console.SetOut (console);
		Assert.Contains ("https://play.google.com/store/apps/developer", output.ToString ());
	}

	[Fact]
	public void CamCyclesThreeViewsBlendingToEach () {
		Play ();
		var view = gui.camFollow.transform;
		gui.InGameCamChange ();
		Assert.Equal (30, view.localEulerAngles.y);
		Assert.Equal (0, view.localPosition.x);
		Engine.Frame ();
		gui.InGameCamChange ();
		Assert.Equal (-30, view.localEulerAngles.y);
		Engine.Frame ();
		Assert.InRange (view.localPosition.x, -19.9f, 19);
		Engine.Run (2.1f);
		Assert.Equal (20, view.localPosition.x, 1);
		gui.InGameCamChange ();
		Assert.Equal (0, view.localEulerAngles.y);
		Engine.Run (2.1f);
		Assert.Equal (0, view.localPosition.x, 1);
	}

	[Fact]
	public void ObstaclesGrassAndSegmentsAppearAhead () {
		Play ();
		Assert.Equal (200, SegmentGeneratorScript.Instance.leafGameObject.transform.position.z);
		Engine.Run (2.1f);
		var grass = GameObject.FindGameObjectWithTag ("Grass").transform.position;
		Assert.True (grass.x == -5 || grass.x == 5);
		Assert.InRange (grass.z - horse.transform.position.z, 990, 1000);
		Engine.Run (2.5f);
		Assert.Equal (400, SegmentGeneratorScript.Instance.leafGameObject.transform.position.z);
		Assert.InRange (GameObject.FindGameObjectWithTag ("hurdle").transform.position.z - rigZ, 440, 500);
		Assert.True (gui.obstaclesGeneration.GetComponent<ObstaclesGenerator> ().timeStep < 3.95f);
		horse.transform.position = new Vector3 (5, 0, 200);
		Engine.Frame ();
		Assert.Equal (400, SegmentGeneratorScript.Instance.leafGameObject.transform.position.z);
	}

	[Fact]
	public void ObstacleKindsWidenAsTheCountGrowsAndSitOnTheirAnchors () {
		Play ();
		var generator = gui.obstaclesGeneration.GetComponent<ObstaclesGenerator> ();
		generator.timeStep = 0.01f;
		Engine.Run (6);
		var hurdles = GameObject.FindGameObjectsWithTag ("hurdle");
		var kinds = hurdles.Select (h => int.Parse (h.name.Substring (8))).ToArray ();
		Assert.All (kinds.Take (4), k => Assert.Contains (k, new[] { 0, 1, 2, 3, 4, 5, 6, 8, 9, 11 }));
		Assert.Contains (kinds, k => k >= 13 && k <= 14);
		Assert.Contains (kinds, k => k >= 16 && k <= 19);
		Assert.Contains (kinds, k => k >= 21);
		foreach (var h in hurdles) {
			bool single = int.Parse (h.name.Substring (8)) is < 8 or > 20;
			Assert.Equal (single ? 5 : 0, Math.Abs (h.transform.position.x));
		}
		var seen = new System.Collections.Generic.HashSet<string> ();
		for (int i = 0; i < 1500; i++) {
			Engine.Frame ();
			foreach (var h in GameObject.FindGameObjectsWithTag ("hurdle")) {
				seen.Add (h.name);
				GameObject.Destroy (h);
			}
		}
		Assert.DoesNotContain ("Obstacle7", seen);
	}

	[Fact]
	public void CleanersBehindTheHorseRemoveWhatTheyShould () {
		Play ();
		float z = rigZ;
		foreach (var tag in new[] { "hurdle", "Grass", "Single" })
			Put (tag, z - 60);
		Put ("Grass", z - 100);
		Put ("Single", z - 300);
		Engine.Run (0.1f);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("hurdle"));
		Assert.Empty (GameObject.FindGameObjectsWithTag ("Grass"));
		Assert.Single (GameObject.FindGameObjectsWithTag ("Single"));
	}

	[Fact]
	public void ControlCameraMovesOnlyDuringPlay () {
		Engine.Run (1);
		Assert.Equal (0, rigZ);
		Play ();
		Engine.Run (1);
		Assert.Equal (81.6f, rigZ, 0);
		gui.PauseInPlayingMode ();
		Engine.Run (1);
		Assert.Equal (81.6f, rigZ, 0);
	}
}
