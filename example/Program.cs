using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays one short session as a new player would: the menu on first launch, Play, level 1, the
/// description closed, some seconds of the tutorial and the timer, and one pickup taken. Each
/// step prints what the player sees.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		PlayerPrefs.DeleteAll ();
		Scenes.Open (1);
		Frames.Run (1);
		var menu = UnityEngine.Object.FindObjectOfType<MenuManager> ();
		var story = Scenes.Find ("Story").GetComponent<UnityEngine.UI.Text> ();
		Show ("Menu, first launch", Shown (menu.MenuPnl, menu.settingPnl, menu.LoadingPnl, menu.EscapePnl, menu.LevelPnl),
			"coins " + menu.CoinsText.text, "intro \"" + story.text + "\"");
		Frames.Run (5);
		Show ("Intro typed", "intro \"" + story.text + "\"", "Play button " + (typewriter.ButtonEnable ? "on" : "off"));
		menu.play ();
		Frames.Step ();
		Show ("Play pressed", Shown (menu.MenuPnl, menu.settingPnl, menu.LoadingPnl, menu.EscapePnl, menu.LevelPnl));
		menu.Level1 ();
		Frames.Step ();
		Frames.Run (1);

		var game = UnityEngine.Object.FindObjectOfType<GamePlay> ();
		Show ("Level " + PlayerPrefs.GetInt ("LevelNumber"), Shown (game.DesPnl, game.GamePnl, game.CompletePnl, game.FailPnl, game.PausePnl),
			"description \"" + game.DiscriptionText.text + "\"");
		game.Desok ();
		for (int i = 0; i < 4; i++) {
			Frames.Run (5);
			Show ("Playing", Shown (game.TutorialPnl, game.GamePnl), "tutorial \"" + game.TutorialText.text + "\"",
				"timer" + game.TimerText.text, "score " + GamePlay.Score, "health " + GamePlay.Health);
		}
		var player = GameObject.FindGameObjectWithTag ("Player");
		player.transform.position = Scenes.Find ("Pickup").transform.position;
		Frames.Step ();
		Show ("Pickup taken", "score " + GamePlay.Score, "health " + GamePlay.Health, "timer" + game.TimerText.text);
	}

	static string Shown (params GameObject[] panels) =>
		"panel " + string.Join (", ", panels.Where (p => p.activeInHierarchy).Select (p => p.name));

	static void Show (string step, params string[] seen) => Console.WriteLine (step + ": " + string.Join (" | ", seen));
}
