/*
 * Drives the main menu scene (index 1) and checks the intro text, first-launch prefs, panel
 * switching with the ad requests it records, volume sliders, level loading, links, video buttons
 * and analytics events. The Play constructor clears prefs and the shared static records before
 * each test, so every test starts as a fresh install. Frames.Step advances one frame, so changes
 * the menu makes on a later frame are visible before the asserts.
 */
using System.Linq;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	/// <summary>
	/// Calling this again rebuilds the scene while the prefs are kept, which is how a second launch
	/// is simulated.
	/// </summary>
	static MenuManager Menu ()
	{
		Open (1);
		return Object.FindObjectOfType<MenuManager> ();
	}

	/// <summary>
	/// Active panel names are joined in a fixed order, so a single name such as "MenuPnl" means
	/// exactly one panel is shown.
	/// </summary>
	static string Shown (MenuManager m) =>
		string.Join (",", new[] { m.MenuPnl, m.settingPnl, m.LoadingPnl, m.EscapePnl, m.LevelPnl }.Where (p => p.activeSelf).Select (p => p.name));

	[Fact]
	public void IntroShowsOneMoreCharacterEvery50msThenEnablesPlay ()
	{
		Scenes.Open (1);
		var story = Get<Text> ("Story");
		var full = story.text;
		var play = Get<Button> ("PlayButton");
		// Scenes.Open does not run a frame, so this 5 ms step runs the first one. After 30 ms one
		// character shows, and each further 50 ms adds one, so 0.05*(Length-2) more reaches the
		// full text.
		Frames.Step (0.005f);
		Frames.Run (0.025f, 0.005f);
		Assert.Equal (full.Substring (0, 1), story.text);
		Frames.Run (0.05f, 0.005f);
		Assert.Equal (full.Substring (0, 2), story.text);
		Frames.Run (0.05f * (full.Length - 2), 0.005f);
		Assert.Equal (full, story.text);
		// The play button is enabled only one 50 ms tick after the last character appears.
		Assert.False (play.interactable);
		Frames.Run (0.05f, 0.005f);
		Assert.True (play.interactable);
	}

	[Fact]
	public void FirstLaunchWritesThePrefsOnceAndNextOpensTheLevelList ()
	{
		var menu = Menu ();
		// The -1 default tells a written 0 from a missing key, so each of these six keys must have
		// been written on first launch.
		foreach (var (key, value) in new[] { ("First", 1), ("TotalCoins", 0), ("TotalCash", 0), ("LevelNumber", 1), ("ToatalUnlockLevels", 1), ("RateUs", 0) })
			Assert.Equal (value, PlayerPrefs.GetInt (key, -1));
		Assert.Equal ("0", menu.CoinsText.text);
		Assert.Equal ("MenuPnl", Shown (menu));

		PlayerPrefs.SetInt ("TotalCoins", 120);
		PlayerPrefs.SetInt ("LevelNumber", 5);
		GamePlay.NextButtonClicked = true;
		// On the second launch the stored coins reach the label and LevelNumber is not reset to 1.
		// With NextButtonClicked set, the level list opens instead of the main panel.
		menu = Menu ();
		Assert.Equal ("120", menu.CoinsText.text);
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelNumber"));
		Assert.Equal ("LevelPnl", Shown (menu));
	}

	[Fact]
	public void PanelButtonsSwitchThePanelAndAskForAds ()
	{
		var menu = Menu ();
		// The list is live, so later asserts see every request made after this point. Settings
		// asks for an interstitial, the list holds two entries once the escape panel shows, and No
		// adds a third.
		var ads = AdsManager.Instance.requests;
		menu.setting ();
		Frames.Step ();
		Assert.Equal ("settingPnl", Shown (menu));
		Assert.Equal ("ShowAdmobInterstitial", ads.Last ());
		menu.Back ();
		Frames.Step ();
		Assert.Equal ("MenuPnl", Shown (menu));
		menu.play ();
		Frames.Step ();
		Assert.Equal ("LevelPnl", Shown (menu));
		menu.Exit ();
		Frames.Step ();
		Assert.Equal ("EscapePnl", Shown (menu));
		Assert.Equal (2, ads.Count);
		menu.No ();
		Frames.Step ();
		Assert.Equal ("MenuPnl", Shown (menu));
		Assert.Equal ("PauseAndExitNoButtonFnWithoutChartboost", ads.Last ());
		Assert.Equal (3, ads.Count);
		// The five clicks (setting, Back, play, Exit, No) each play the button sound once. They
		// are counted before yes requests the quit.
		Assert.Equal (5, menu.SoundAudioSource.oneShots.Count (c => c == menu.ButtonSound));
		Assert.False (Application.quitRequested);
		menu.yes ();
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void VolumesComeFromThePrefsDriveTheSourcesAndAreSaved ()
	{
		// The menu's music source takes MusicVolume while its sound source stays at 1. CurVol and
		// Sound seed only the VolumeControl sliders.
		PlayerPrefs.SetFloat ("MusicVolume", 0.3f);
		PlayerPrefs.SetFloat ("CurVol", 0.4f);
		PlayerPrefs.SetFloat ("Sound", 0.6f);
		var menu = Menu ();
		Assert.Equal (0.3f, menu.MusicAudioSource.volume);
		Assert.Equal (1f, menu.SoundAudioSource.volume);
		Assert.True (menu.MusicAudioSource.ignoreListenerVolume);
		// Slider moves apply on the next frame and are saved under MusicVolume and SoundVolume.
		menu.MusicSlider.value = 0.8f;
		menu.soundSlider.value = 0.2f;
		Frames.Step ();
		Assert.Equal (0.8f, menu.MusicAudioSource.volume);
		Assert.Equal (0.2f, menu.SoundAudioSource.volume);
		Assert.Equal (0.8f, PlayerPrefs.GetFloat ("MusicVolume"));
		Assert.Equal (0.2f, PlayerPrefs.GetFloat ("SoundVolume"));

		// VolumeControl's music slider drives its own playing source, and its sound slider drives
		// the global AudioListener volume.
		var control = Object.FindObjectOfType<VolumeControl> ();
		var source = control.GetComponent<AudioSource> ();
		Assert.True (source.isPlaying);
		Assert.Equal (0.4f, control.MusicSlider.value);
		Assert.Equal (0.6f, control.soundSlider.value);
		control.MusicSlider.value = 0.5f;
		control.soundSlider.value = 0.7f;
		Frames.Step ();
		Assert.Equal (0.5f, source.volume);
		Assert.Equal (0.7f, AudioListener.volume);
		Assert.Equal (0.5f, PlayerPrefs.GetFloat ("CurVol"));
		Assert.Equal (0.7f, PlayerPrefs.GetFloat ("Sound"));
	}

	[Fact]
	public void ALevelButtonStoresTheLevelAndLoadsGameplayBehindTheLoadingPanel ()
	{
		var menu = Menu ();
		// LevelNumber is written at once, but the loading panel and the switch to scene 2 need a
		// frame. A second frame shows the object named L7.
		menu.Level7 ();
		Assert.Equal (7, PlayerPrefs.GetInt ("LevelNumber"));
		Frames.Step ();
		Assert.Equal ("LoadingPnl", Shown (menu));
		Assert.Equal (2, Application.loadedLevel);
		Frames.Step ();
		Assert.True (Scenes.Find ("L7").activeSelf);
	}

	[Fact]
	public void LinksOpenTheirPages ()
	{
		var menu = Menu ();
		// Each link is identified only by a fragment of the last opened URL.
		menu.rate ();
		Assert.Contains ("details?id=", Application.lastOpenedURL);
		menu.more ();
		Assert.Contains ("developer?id=", Application.lastOpenedURL);
		menu.Privacy ();
		Assert.Contains ("privacy", Application.lastOpenedURL);
	}

	[Fact]
	public void TheVideoButtonsWorkOnlyWhileAnAdIsReadyAndNoRewardIsPaid ()
	{
		// Video buttons follow Advertisement.ready on each frame. WatchVideo sets the static
		// coinsBool, yet the label stays at "0".
		var menu = Menu ();
		var video = menu.VideoButton.GetComponent<Button> ();
		Assert.False (video.interactable);
		Advertisement.ready = true;
		Frames.Step ();
		Assert.True (video.interactable);
		menu.WatchVideo ();
		Frames.Step ();
		Assert.True (MenuManager.coinsBool);
		Assert.Equal ("0", menu.CoinsText.text);

		// The shop button stays enabled until a frame sees ready turn false. Its WatchVideo still
		// records a request, which is the second UnityRewardedvideo entry.
		Open (3);
		var shop = Object.FindObjectOfType<PlayerSelection> ();
		Assert.True (shop.VideoButton.GetComponent<Button> ().interactable);
		Advertisement.ready = false;
		Frames.Step ();
		Assert.False (shop.VideoButton.GetComponent<Button> ().interactable);
		shop.WatchVideo ();
		Assert.Equal (new[] { "UnityRewardedvideo", "UnityRewardedvideo" }, AdsManager.Instance.requests);
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalCoins"));
	}

	[Fact]
	public void AnalyticsLogTheirEventsAndParameters ()
	{
		var menu = Menu ();
		menu.PlayButtonEvent ();
		// Single fails if anything else was logged, so opening the menu logs no event.
		var (name, parameters) = FirebaseAnalytics.logged.Single ();
		Assert.Equal (FirebaseAnalytics.EventSelectContent, name);
		// Flattening into name, value pairs checks the parameter order as well.
		Assert.Equal (new object[] { FirebaseAnalytics.ParameterContentType, "button", FirebaseAnalytics.ParameterItemId, "play" },
			parameters.SelectMany (p => new[] { p.name, p.value }));

		// Level opens gameplay at level 3 with the tutorial marked as seen.
		var game = Level (3);
		game.AnalyticsLevelup (3, "Level 3", 42.5f);
		(name, parameters) = FirebaseAnalytics.logged.Last ();
		Assert.Equal (FirebaseAnalytics.EventLevelUp, name);
		Assert.Equal (new object[] { FirebaseAnalytics.ParameterLevel, 3, FirebaseAnalytics.ParameterItemName, "Level 3", "Time Spend", 42.5f },
			parameters.SelectMany (p => new[] { p.name, p.value }));
	}
}
