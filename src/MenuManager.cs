/*
 * Drives the main menu. Start restores saved volumes and seeds first-run defaults. Each frame,
 * Update saves the slider volumes, refreshes the coin count, enables the video button when an ad
 * is ready, and shows the one panel named by pnl. Button handlers only set pnl, play a click and
 * call AdsManager, so the panel changes on the next Update. Level buttons all go through
 * playlevel, which saves the level number in PlayerPrefs before loading scene index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Facebook.Unity;
using Firebase.Analytics;

public class MenuManager : MonoBehaviour {

	public static int LevelNo=0;

	public GameObject MenuPnl,settingPnl,LoadingPnl,EscapePnl,LevelPnl;

	/// <summary>
	/// Name of the panel Update shows; a value matching none of the five cases leaves the panels as
	/// they are.
	/// </summary>
	string pnl;
	
	/// <summary>
	/// Set true by WatchVideo when a rewarded video is requested; being static, it keeps its value
	/// across scene loads.
	/// </summary>
	public static bool coinsBool;
	
	public Text CoinsText;
	
	public GameObject VideoButton;

	public Slider MusicSlider,soundSlider;

	public AudioSource MusicAudioSource,SoundAudioSource;
	public AudioClip ButtonSound;

	// Use this for initialization
	void Start () {

		// Music is then not scaled by AudioListener.volume, so the music slider alone sets its
		// loudness.
		MusicAudioSource.ignoreListenerVolume = true;

		MusicSlider.value=PlayerPrefs.GetFloat("MusicVolume",1);
		MusicAudioSource.volume=MusicSlider.value;

		soundSlider.value=PlayerPrefs.GetFloat("SoundVolume",1);
		SoundAudioSource.volume=soundSlider.value;

		// The First flag seeds the saved progress keys only on the first launch; later launches
		// keep the stored values.
		if (PlayerPrefs.GetInt ("First", 0) == 0) {
			
			PlayerPrefs.SetInt ("TotalCoins", 0);

			PlayerPrefs.SetInt ("First", 1);

			PlayerPrefs.SetInt ("TotalCash", 0);

			PlayerPrefs.SetInt ("LevelNumber", 1);

			PlayerPrefs.SetInt ("ToatalUnlockLevels", 1);

			PlayerPrefs.SetInt ("RateUs", 0);

		}


		CoinsText.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();



		// After the next button in gameplay, the menu opens on the level list instead of the main
		// menu.
		if (GamePlay.NextButtonClicked == false) {
			
			pnl = "MenuPnl";
			
		} else if (GamePlay.NextButtonClicked == true) {
			
			pnl = "LevelPnl";
			
		}

	}
	
	// Update is called once per frame
	void Update () {

		// Slider values are written to PlayerPrefs every frame, so any change is stored with no
		// separate save step.
		if (MusicSlider) {
			
			PlayerPrefs.SetFloat ("MusicVolume", MusicSlider.value);
			
			MusicAudioSource.volume = MusicSlider.value;
			
		}
		
		if (soundSlider) {
			
			PlayerPrefs.SetFloat ("SoundVolume", soundSlider.value);
			
			SoundAudioSource.volume = soundSlider.value;
			
		}

		CoinsText.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();

		// The video button can be clicked only while Unity Ads reports an ad as ready.
		if (Advertisement.IsReady()) {
			
			VideoButton.GetComponent<Button>().interactable=true;

		}
		
		
		else {
			
			VideoButton.GetComponent<Button>().interactable=false;

		}

		// Each case turns one panel on and the other four off, and the choice is applied again
		// every frame.
		switch (pnl) {
			
		case "MenuPnl":
			
			MenuPnl.gameObject.SetActive(true);
			
			settingPnl.gameObject.SetActive(false);
			
			LoadingPnl.gameObject.SetActive(false);
			
			EscapePnl.gameObject.SetActive(false);

			LevelPnl.gameObject.SetActive(false);
			
			break;

		case "settingPnl":
			
			MenuPnl.gameObject.SetActive(false);
			
			settingPnl.gameObject.SetActive(true);
			
			LoadingPnl.gameObject.SetActive(false);
			
			EscapePnl.gameObject.SetActive(false);

			LevelPnl.gameObject.SetActive(false);
			
			break;

		case "LoadingPnl":
			
			MenuPnl.gameObject.SetActive(false);
			
			settingPnl.gameObject.SetActive(false);
			
			LoadingPnl.gameObject.SetActive(true);
			
			EscapePnl.gameObject.SetActive(false);

			LevelPnl.gameObject.SetActive(false);
			
			break;

		case "EscapePnl":
			
			MenuPnl.gameObject.SetActive(false);
			
			settingPnl.gameObject.SetActive(false);
			
			LoadingPnl.gameObject.SetActive(false);
			
			EscapePnl.gameObject.SetActive(true);

			LevelPnl.gameObject.SetActive(false);
			
			break;

		case "LevelPnl":
			
			MenuPnl.gameObject.SetActive(false);
			
			settingPnl.gameObject.SetActive(false);
			
			LoadingPnl.gameObject.SetActive(false);
			
			EscapePnl.gameObject.SetActive(false);
			
			LevelPnl.gameObject.SetActive(true);

			break;
			
		}
		
	}


	public void setting()
	{
		pnl = "settingPnl";



		
		SoundAudioSource.PlayOneShot(ButtonSound);

		AdsManager.Instance.ShowAdmobInterstitial ();
	}



	public void play()
	{




		// pnl is overwritten at once, so play shows the level panel rather than the loading panel.
		pnl = "LoadingPnl";

		pnl = "LevelPnl";

		SoundAudioSource.PlayOneShot(ButtonSound);

	}

	public void Exit()
	{
		pnl = "EscapePnl";

		SoundAudioSource.PlayOneShot(ButtonSound);


		AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost ();
	}

	public void rate()
	{

		SoundAudioSource.PlayOneShot(ButtonSound);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.rescuegame");
	}

	public void more()
	{
		
		SoundAudioSource.PlayOneShot(ButtonSound);
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}


	public void Privacy()
	{
		
		SoundAudioSource.PlayOneShot(ButtonSound);
		Application.OpenURL ("https://privacy.example/policy");
	}





	public void Back()
	{
		SoundAudioSource.PlayOneShot(ButtonSound);
		pnl = "MenuPnl";
		

	}
	public void No()
	{
		SoundAudioSource.PlayOneShot(ButtonSound);

		AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost ();

		pnl = "MenuPnl";
	}
	
	/// <summary>
	/// Application.Quit has no effect in the Unity editor.
	/// </summary>
	public void yes()
	{
		Application.Quit ();
	}



	/// <summary>
	/// Saves a as LevelNumber, which Particles reads in gameplay, then loads build index 2; for
	/// example, Level7 saves 7.
	/// </summary>
	public void playlevel(int a)
	{
		pnl = "LoadingPnl";
		
		SoundAudioSource.PlayOneShot(ButtonSound);
		AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost ();
		
		PlayerPrefs.SetInt("LevelNumber",a);
		
		Application.LoadLevel(2);

	}
	
	/// <summary>
	/// These parameterless wrappers let each level button's click event call playlevel with a fixed
	/// number.
	/// </summary>
	public void Level1()
	{
		playlevel (1);
	}
	public void Level2()
	{
		playlevel (2);
	}
	public void Level3()
	{
		playlevel (3);
	}
	public void Level4()
	{
		playlevel (4);
	}
	public void Level5()
	{
		playlevel (5);
	}
	public void Level6()
	{
		playlevel (6);
	}
	public void Level7()
	{
		playlevel (7);
	}
	public void Level8()
	{
		playlevel (8);
	}
	public void Level9()
	{
		playlevel (9);
	}
	public void Level10()
	{
		playlevel (10);
	}
	public void Level11()
	{
		playlevel (11);
	}
	public void Level12()
	{
		playlevel (12);
	}
	public void Level13()
	{
		playlevel (13);
	}
	public void Level14()
	{
		playlevel (14);
	}
	public void Level15()
	{
		playlevel (15);
	}
	public void Level16()
	{
		playlevel (16);
	}
	public void Level17()
	{
		playlevel (17);
	}
	public void Level18()
	{
		playlevel (18);
	}
	public void Level19()
	{
		playlevel (19);
	}
	public void Level20()
	{
		playlevel (20);
	}
	
	public void PlayButtonEvent(){
		EventSelectContent ("button", "play");
	}

	/// <summary>
	/// Logs Firebase's standard select-content event with the given content type and item id.
	/// </summary>
	public void EventSelectContent(string contentType, string id){
		
		FirebaseAnalytics.LogEvent (FirebaseAnalytics.EventSelectContent, new Parameter[] {
			new Parameter (FirebaseAnalytics.ParameterContentType, contentType),
			new Parameter (FirebaseAnalytics.ParameterItemId, id)
		});
	}

	/// <summary>
	/// coinsBool is set as soon as the video is requested; this method does not wait for the ad to
	/// finish.
	/// </summary>
	public void WatchVideo()
	{
		SoundAudioSource.PlayOneShot(ButtonSound);
		
		AdsManager.Instance.UnityRewardedvideo ();
		
		coinsBool = true;
	}

	public void BuyPlayer()
	{
		
		SoundAudioSource.PlayOneShot (ButtonSound);
		Application.LoadLevel(3);
	}

	public void Admobint(){


		AdsManager.Instance.ShowAdmobInterstitial ();

	}

	public void buttonSound()
	{
		SoundAudioSource.PlayOneShot(ButtonSound);
	}
}
