// The start: opens level 0, then takes a player's tap or key from each line of standard input,
// runs a frame and prints what the player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	static GUIManager gui { get { return GUIManager.GuiInstance; } }

	static readonly Dictionary<string, Action> taps = new Dictionary<string, Action> {
		["play"] = () => gui.Start_Game (),
		["countdown"] = () => gui.example (),
		["jump"] = () => Player.PlayerInstance?.JumpButton (),
		["swipe"] = () => Player.PlayerInstance?.Swipe (),
		["pause"] = () => gui.PauseInPlayingMode (),
		["resume"] = () => gui.ResumeInPauseMode (),
		["esc"] = () => Engine.Press (KeyCode.Escape),
		["music"] = () => gui.musicBtnTap (),
		["sound"] = () => gui.SoundBtnTap (),
		["help"] = () => gui.instructionsPanel (),
		["back"] = () => gui.instructionsPanelBack (),
		["yes"] = () => gui.YesQuit (),
		["no"] = () => gui.NoQuit (),
		["restart"] = () => gui.restart (),
		["menu"] = () => gui.MainMenuGameOver (),
		["cam"] = () => gui.InGameCamChange (),
		["more"] = () => gui.moreGames (),
	};

	public static void Main () {
		Scene.Open ();
		Console.WriteLine (Status ());
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 2 && words[0] == "wait" && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				Engine.Run (seconds);
			} else if (words.Length == 1 && taps.TryGetValue (words[0], out Action tap)) {
				tap ();
				Engine.Frame ();
			} else {
				Console.WriteLine ("say one of: " + string.Join (" ", taps.Keys) + ", or wait S (seconds)");
				continue;
			}
			Console.WriteLine (Status ());
		}
		if (!Engine.quit)
			Application.Quit ();
	}

	/// <summary>
	/// The panels shown, the texts, the horse, the sound settings and the nearest hurdle or grass ahead.
	/// </summary>
	static string Status () {
		var audio = AudioManagerScript.AudioInstence;
		var shown = gui.transform.children.Where (c => c.gameObject.activeSelf).Select (c => c.gameObject.name);
		string horse = "horse -", ahead = "ahead -";
		var player = GameObject.FindGameObjectWithTag ("Player");
		if (player != null) {
			Vector3 p = player.transform.position;
			horse = "horse lane " + Lane (p.x) + " y " + p.y.ToString ("F1") + " z " + p.z.ToString ("F0");
			var next = new[] { "hurdle", "bridgehurdles", "Grass" }.SelectMany (GameObject.FindGameObjectsWithTag)
				.Where (o => o.transform.position.z > p.z).OrderBy (o => o.transform.position.z).FirstOrDefault ();
			if (next != null)
				ahead = "ahead " + next.tag + " lane " + Lane (next.transform.position.x) + " in " + (next.transform.position.z - p.z).ToString ("F0");
		}
		return "[" + string.Join (" ", shown) + "] score " + gui.scoreText.text + " grass " + gui.grassText.text.Trim () + " best " + gui.BestScoreText.text
			+ " | " + horse + " | music " + (audio.backGroundMusic.mute ? "muted" : "on") + ", sound " + (audio.audioSources[0].mute ? "muted" : "on") + " | " + ahead;
	}

	static string Lane (float x) {
		return x < 0 ? "1" : x > 0 ? "2" : "1+2";
	}
}
