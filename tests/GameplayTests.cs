/*
 * Checks level setup, the countdown, the level-one tutorial, scoring pickups, health, level
 * completion and failure, the pause and loading buttons, skin previews and the water scripts.
 * Tests build a scene with Level or Open, set PlayerPrefs or GamePlay's static Score and Health,
 * call the scripts' button methods directly and advance time with Frames.Run or Frames.Step before
 * asserting. PlayerPrefs are written before Level wherever setup has to read them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
	/// <summary>
	/// Looked up again on each read, so after a new Level it returns a hero from the components
	/// live at that moment.
	/// </summary>
	static MoveBehaviour Hero => Object.FindObjectOfType<MoveBehaviour> ();

	[Fact]
	public void EveryLevelBuildsAndPlaysASecond ()
	{
		// Levels count from 1 while PlayerPoints is indexed from 0, hence level - 1; only level 1
		// is built with the tutorial.
		for (int level = 1; level <= 20; level++) {
			var game = Level (level, tutorial: level == 1);
			game.Desok ();
			Frames.Run (1);
			Assert.True (Scenes.Find ("L" + level).activeSelf);
			Assert.Equal (game.PlayerPoints[level - 1].transform.position.x, game.Player.transform.position.x);
		}
	}

	[Fact]
	public void AwakeSetsUpALevelWithoutAndOneWithRope ()
	{
		// The volumes are saved before Level so that setup reads them: music goes to Gamesource
		// and sound to SoundAudioSource.
		PlayerPrefs.SetFloat ("MusicVolume", 0.4f);
		PlayerPrefs.SetFloat ("SoundVolume", 0.7f);
		var game = Level (1);
		Assert.Equal (170, game.Timer);
		Assert.StartsWith ("Hero, city is in great danger", game.DiscriptionText.text);
		Assert.True (game.DesPnl.activeSelf && game.L1.activeSelf && !game.L4.activeSelf);
		Assert.False (game.RopeButton.activeSelf || game.Powerslider.activeSelf || game.AimImage.activeSelf);
		Assert.Equal (0.4f, game.Gamesource.volume);
		Assert.Equal (0.7f, game.SoundAudioSource.volume);

		// Level 4, unlike level 1, allows 230 seconds, starts with 10 ropes, shows the rope
		// controls and puts the player at x 300.
		game = Level (4);
		Assert.Equal (230, game.Timer);
		Assert.Equal (10, Rope.RopeCount);
		Assert.Equal ("10", Object.FindObjectOfType<Rope> ().RopeCountText.text);
		Assert.True (game.RopeButton.activeSelf && game.Powerslider.activeSelf && game.AimImage.activeSelf && game.L4.activeSelf);
		Assert.Equal (300, game.Player.transform.position.x);
	}

	[Fact]
	public void TheTimerRunsOnlyAfterTheDescriptionIsClosed ()
	{
		var game = Level (1);
		// Two seconds with the description open leave the timer at 170.
		Frames.Run (2);
		Assert.Equal (170, game.Timer);
		game.Desok ();
		Assert.False (game.DesPnl.activeSelf);
		Assert.False (game.TutorialPnl.activeSelf);
		// 71 seconds after Desok leave 170 - 71 = 99 seconds, shown as minutes and seconds with a
		// leading space: " 01 : 39".
		Frames.Run (71);
		Assert.Equal (" 01 : 39", game.TimerText.text);
	}

	[Fact]
	public void TheLevelOneTutorialFollowsTheTimerAndIsSavedAfter45Seconds ()
	{
		var game = Level (1, tutorial: true);
		// With the tutorial on, the action buttons start hidden.
		Assert.False (game.Run.activeSelf || game.Jump.activeSelf || game.Kick.activeSelf || game.Punch.activeSelf || game.RopeButton.activeSelf);
		game.Desok ();
		Assert.True (game.TutorialPnl.activeSelf);
		// Times add up from Desok: the walk step by 6 s, the kick step by 21 s, the rope button by
		// 37 s, the goodbye text by 42 s with the button hidden again, then by 46 s the saved
		// Tutorial flag, every button back and the panel closed.
		Frames.Run (6);
		Assert.Equal ("Move Your Player Using JoyStick", game.TutorialText.text);
		Assert.True (game.ArrowWalk.activeSelf);
		Frames.Run (15);
		Assert.Equal ("Kick Enemy by Pressing this Button", game.TutorialText.text);
		Assert.True (game.Kick.activeSelf && !game.Punch.activeSelf);
		Frames.Run (16);
		Assert.True (game.RopeButton.activeSelf);
		Frames.Run (5);
		Assert.Equal ("Good luck hero, you are good to go ", game.TutorialText.text);
		Assert.False (game.RopeButton.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("Tutorial"));
		Frames.Run (4);
		Assert.Equal (1, PlayerPrefs.GetInt ("Tutorial"));
		Assert.True (game.Run.activeSelf && game.Jump.activeSelf && game.Kick.activeSelf && game.Punch.activeSelf);
		Assert.False (game.TutorialPnl.activeSelf);
		// ok closes the tutorial panel when it is shown again.
		game.TutorialPnl.SetActive (true);
		game.ok ();
		Assert.False (game.TutorialPnl.activeSelf);
	}

	[Fact]
	public void PickupsAndRingsAddThirtyOnceAndRevealAtTheTarget ()
	{
		Level (2);
		var pickup = Object.FindObjectOfType<Particles> ();
		// From 180 the pickup adds 30, making 210; it plays the trigger sound, removes itself and
		// its mini-map marker and shows InGameDes and GreenPoint.
		GamePlay.Score = 180;
		Move ("Player", 0, 10, 10);
		Assert.Equal (210, GamePlay.Score);
		Assert.False (pickup);
		Assert.True (pickup.GetComponent<bl_MiniMapItem> ().hidden);
		Assert.True (pickup.InGameDes.activeSelf && pickup.GreenPoint.activeSelf);
		Assert.True (Played (Hero.PlayerAudioSource, Hero.TriggerSound));

		var ring = Object.FindObjectOfType<Rings> ();
		// Only the player takes a ring: the enemy entering leaves it in place and plays no second
		// sound.
		Move ("Enemy", 10, 10, 10);
		Assert.True (ring);
		Assert.Single (Hero.PlayerAudioSource.oneShots);
		// The player takes it for 240 points; the ring is destroyed and its Enemy object hidden.
		Move ("Player", 10, 10, 10);
		Assert.Equal (240, GamePlay.Score);
		Assert.False (ring);
		Assert.True (ring.GetComponent<bl_MiniMapItem> ().hidden);
		Assert.False (ring.Enemy.activeSelf);
	}

	[Fact]
	public void HospitalAndRescueAddThirtyOnceAndShowTheNextStep ()
	{
		Level (5);
		var hospital = Object.FindObjectOfType<Hospital> ();
		var rescue = Object.FindObjectOfType<Rescue> ();
		Assert.False (rescue.hospital.activeSelf);
		// The rescue at (-10, 10, -10) gives 30 points and the money sound, shows hospital,
		// PickDes and Injured, and creates no InjuredCitizen object.
		Move ("Player", -10, 10, -10);
		Assert.Equal (30, GamePlay.Score);
		Assert.True (rescue.hospital.activeSelf && rescue.PickDes.activeSelf && rescue.Injured.activeSelf);
		Assert.False (rescue.Particles.activeSelf);
		Assert.DoesNotContain (Frames.Objects, g => g.name == "InjuredCitizen");
		Assert.True (Played (Hero.PlayerAudioSource, Hero.MoneySound));

		// The hospital at (10, 10, -10) adds another 30, shows the next step and removes itself.
		Move ("Player", 10, 10, -10);
		Assert.Equal (60, GamePlay.Score);
		Assert.True (hospital.Enemy.activeSelf && hospital.DroDes.activeSelf);
		Assert.False (hospital.hospital.activeSelf || hospital.Injured.activeSelf);
		Assert.True (hospital.GetComponent<bl_MiniMapItem> ().hidden);
		Assert.False (hospital);
		// Equal checks the whole list in order, so exactly these three one-shots played, with a
		// trigger sound between the two money sounds.
		Assert.Equal (new[] { Hero.MoneySound, Hero.TriggerSound, Hero.MoneySound }, Hero.PlayerAudioSource.oneShots);
	}

	[Fact]
	public void HealthPickupsAndHazardsMoveHealthAndTheSlider ()
	{
		var game = Level (1);
		// The hazard at (20, 10, -10) costs 1 health and plays Hit; the slider shows 99 only after
		// a frame.
		Move ("Player", 20, 10, -10);
		Assert.Equal (99, GamePlay.Health);
		Assert.Contains ("Hit", Hero.GetComponent<Animator> ().triggers);
		Frames.Step ();
		Assert.Equal (99, game.sliderH.value);
		// The pack at (-10, 10, 10) adds 25, from 99 to 124, and hides itself.
		Move ("Player", -10, 10, 10);
		Assert.Equal (124, GamePlay.Health);
		Assert.False (Scenes.Find ("HealthPack").activeSelf);
	}

	[Fact]
	public void TheTargetScoreCompletesTheLevelOnceThreeSecondsLater ()
	{
		// One level is unlocked to begin with, so completing level 1 should raise the count to 2,
		// once.
		PlayerPrefs.SetInt ("ToatalUnlockLevels", 1);
		var game = Level (1);
		game.Desok ();
		// 60 points complete level 1: the unlock and the level2 flag are saved within 2.9 seconds,
		// but the complete panel waits until 3.9.
		GamePlay.Score = 60;
		Frames.Run (2.9f);
		Assert.False (game.CompletePnl.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("ToatalUnlockLevels"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level2"));
		Frames.Run (1);
		Assert.True (game.CompletePnl.activeSelf && !game.GamePnl.activeSelf);
		Assert.Equal (0, Time.timeScale);
		// A further second adds the reward only once: 60 cash, 50 coins, and the unlock count
		// stays 2.
		Frames.Run (1);
		Assert.Equal (60, PlayerPrefs.GetInt ("TotalCash"));
		Assert.Equal (50, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (2, PlayerPrefs.GetInt ("ToatalUnlockLevels"));
		Assert.Equal ("60", game.LevelCashText.text);
		Assert.True (Played (game.Gamesource, game.Levelcomp));
	}

	[Fact]
	public void AnEvenLevelAsksForARatingFirst ()
	{
		var game = Level (2);
		// 240 points complete level 2, and the rating panel comes before the complete panel.
		GamePlay.Score = 240;
		Frames.Run (3.1f);
		Assert.True (game.RatePnl.activeSelf);
		Assert.False (game.CompletePnl.activeSelf);
		// Declining shows the complete panel after a frame; Rate then saves RateUs as 1 and opens
		// a URL.
		game.RateNo ();
		Frames.Step ();
		Assert.True (game.CompletePnl.activeSelf);
		game.Rate ();
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		Assert.Contains ("details?id=", Application.lastOpenedURL);

		// Built again, level 2 skips the rating panel, which needs the RateUs value saved by Rate
		// to last across Level.
		game = Level (2);
		GamePlay.Score = 240;
		Frames.Run (3.1f);
		Assert.False (game.RatePnl.activeSelf);
		Assert.True (game.CompletePnl.activeSelf);
	}

	[Fact]
	public void NoHealthOrNoTimeFailsTheLevelWithOneDeath ()
	{
		var game = Level (1);
		// With 30 points and no health, Death fires once within 2.9 s and the fail panel shows by
		// 3.9 s; the 30 points still go to TotalCash, no coins are paid and level 2 stays locked.
		GamePlay.Score = 30;
		GamePlay.Health = 0;
		Frames.Run (2.9f);
		Assert.False (game.FailPnl.activeSelf);
		Assert.Single (Hero.GetComponent<Animator> ().triggers, "Death");
		Frames.Run (1);
		Assert.True (game.FailPnl.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (30, PlayerPrefs.GetInt ("TotalCash"));
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal (0, PlayerPrefs.GetInt ("level2"));
		Assert.True (Played (game.Gamesource, game.LevelFail));

		game = Level (3);
		game.Desok ();
		// Hero is looked up again here, so this single Death is counted on the hero found after
		// Level (3).
		game.Timer = 1.5f;
		Frames.Run (1);
		Assert.Single (Hero.GetComponent<Animator> ().triggers, "Death");
	}

	[Fact]
	public void PauseResumeAndTheLoadingButtons ()
	{
		var game = Level (1);
		// pause shows the pause panel after a frame, stops time and sends one ad request; Resume
		// undoes both.
		game.pause ();
		Frames.Step ();
		Assert.True (game.PausePnl.activeSelf && !game.GamePnl.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("PauseAndExitNoButtonFnWithoutChartboost", AdsManager.Instance.requests.Single ());
		game.Resume ();
		Frames.Step ();
		Assert.True (game.GamePnl.activeSelf && !game.PausePnl.activeSelf);
		Assert.Equal (1, Time.timeScale);

		// Restart shows the loading panel and loads scene 2; after a frame GamePlay must be found
		// again before Menu loads scene 1 and its menu panel.
		game.Restart ();
		Frames.Step ();
		Assert.True (game.LoadingPnl.activeSelf);
		Assert.Equal (2, Application.loadedLevel);
		Frames.Step ();
		game = Object.FindObjectOfType<GamePlay> ();
		game.Menu ();
		Frames.Step ();
		Assert.Equal (1, Application.loadedLevel);
		Frames.Step ();
		Assert.True (Object.FindObjectOfType<MenuManager> ().MenuPnl.activeSelf);

		game = Level (1);
		// Next sets the static NextButtonClicked, and within 0.1 s the menu opens on the level
		// panel.
		game.Next ();
		Frames.Run (0.1f);
		Assert.True (GamePlay.NextButtonClicked);
		Assert.True (Object.FindObjectOfType<MenuManager> ().LevelPnl.activeSelf);
	}

	[Fact]
	public void BoughtSkinsAndPreviews ()
	{
		// Skins 1 and 3 are marked bought before scene 3 opens; the hero then wears P3.
		PlayerPrefs.SetInt ("Buy1", 1);
		PlayerPrefs.SetInt ("Buy3", 1);
		Open (3);
		var preview = Object.FindObjectOfType<PlayerTexture> ();
		Assert.Same (preview.P3, Get<SkinnedMeshRenderer> ("HeroSkin").material.mainTexture);
		// The stub's material getter returns the same object each time, so skin sees each texture
		// a preview button sets.
		var skin = Get<SkinnedMeshRenderer> ("PreviewSkin").material;
		preview.P1Texture1 ();
		Assert.Same (preview.P1, skin.mainTexture);
		preview.P2Texture2 ();
		Assert.Same (preview.P2, skin.mainTexture);
		preview.P3Texture3 ();
		Assert.Same (preview.P3, skin.mainTexture);
	}

	[Fact]
	public void WaterKeywordsWaveOffsetAndMeshEdits ()
	{
		Level (1);
		var displace = Object.FindObjectOfType<UnityStandardAssets.Water.Displace> ();
		// An enabled Displace turns the ON keyword on; disabling it turns OFF on and clears ON.
		Assert.True (Shader.IsKeywordEnabled ("WATER_VERTEX_DISPLACEMENT_ON"));
		displace.enabled = false;
		Assert.True (Shader.IsKeywordEnabled ("WATER_VERTEX_DISPLACEMENT_OFF"));
		Assert.False (Shader.IsKeywordEnabled ("WATER_VERTEX_DISPLACEMENT_ON"));

		var waves = Get<MeshRenderer> ("Water").sharedMaterial;
		Frames.Step ();
		var offset = waves.GetVector ("_WaveOffset");
		// t = time / 20 * 0.1, x = Repeat (7t, 1), z = Repeat (-4t, 1); a negative product wraps
		// into 0 to 1, so t = 0.01 gives -0.04, then 0.96.
		var t = Time.time / 20f * 0.1f;
		Assert.Equal (Mathf.Repeat (7 * t, 1), offset.x, 4);
		Assert.Equal (Mathf.Repeat (-4 * t, 1), offset.z, 4);
		Assert.InRange (offset.z, 0, 1);

		var mesh = new Mesh { vertices = new[] { Vector3.zero }, normals = new[] { Vector3.up } };
		var container = new UnityStandardAssets.Water.MeshContainer (mesh);
		// The container edits its own copy of the vertices, since Mesh hands out copies; the mesh
		// changes only when Update writes them back.
		container.vertices[0] = Vector3.one;
		Assert.Equal (0, mesh.vertices[0].x);
		container.Update ();
		Assert.Equal (1, mesh.vertices[0].x);
	}
}
