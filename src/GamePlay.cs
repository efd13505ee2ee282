/*
 * Runs one level of the game scene. Awake reads the chosen level from the PlayerPrefs key
 * LevelNumber, places the player at that level's spawn point, sets its time limit, cash target and
 * rope count, and shows only the controls the level uses. Update counts the timer down once the
 * description panel is dismissed, steps the level-1 tutorial, and ends the level on zero health,
 * an expired timer or Score reaching the cash target. Button handlers and coroutines set the Pnl
 * string, and Update turns it into panel visibility, time scale and PlayerPrefs writes. Static
 * Health and Score are shared with other scripts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Firebase.Analytics;

/// <summary>
/// Awake and Update use the inspector references directly, so every panel, text, control and level
/// root must be assigned in the scene before the level starts.
/// </summary>
public class GamePlay : MonoBehaviour {

	/// <summary>
	/// The first five panels are switched by the Pnl switch in Update, while RatePnl and DesPnl are
	/// shown and hidden directly by the level-complete coroutine and the button handlers.
	/// </summary>
	public GameObject GamePnl,LoadingPnl,CompletePnl,FailPnl,PausePnl,RatePnl,DesPnl;

	public GameObject Player;
	/// <summary>
	/// Spawn points are indexed by level number minus one, so level 1 uses element 0 and level 20
	/// uses element 19; the array needs at least twenty entries.
	/// </summary>
	public GameObject[] PlayerPoints;

	/// <summary>
	/// Seconds left in the level. Awake sets it per level, Update only lowers it after Desok, and
	/// any value below 1 triggers game over.
	/// </summary>
	public float Timer;
	public Text TimerText,TutorialText;

	public Text DiscriptionText;

	/// <summary>
	/// Static so other scripts can lower it; Awake seeds it from the slider and Update copies it
	/// back into the slider every frame, so the slider only displays it.
	/// </summary>
	public static float Health;
	public Slider sliderH;

	/// <summary>
	/// Static running total that Update compares against TotalCash; Awake resets it to 0 because
	/// static values outlive a scene reload.
	/// </summary>
	public static int Score;
	public Text ScoreText;

	public static int Coins;
	public Text CoinsText;
	public Text LevelFailtext;
	public GameObject TutorialButton;
	public Text LevelCashText;
	public Text Levelfailcashtext;
	public GameObject TutorialPnl;

	/// <summary>
	/// Tutorial pointers that Update turns on and off in sequence during the level-1 tutorial.
	/// </summary>
	public GameObject ArrowRun,ArrowMap,ArrowKick,ArrowPunch,ArrowJump,ArrowWalk,ArrowFly,Hand,ArrowRope;

	public GameObject RopeButton;

	public int TotalEnemy;
	public int Level;

	/// <summary>
	/// Panel state for Update to show. It starts null, which matches no switch case, so the scene's
	/// initial panel layout stays until a handler or coroutine assigns a value.
	/// </summary>
	string Pnl;
	Text TimeText;

	/// <summary>
	/// True until the first game-over frame, so the player's Death call runs only once even though
	/// the game-over branch repeats every frame.
	/// </summary>
	bool DeathPlayer;

	/// <summary>
	/// Per-level cash target; the level completes only on the frame Score equals it exactly.
	/// </summary>
	int TotalCash;
	int LevelCash,failCash,totalcash;

	/// <summary>
	/// Per-level root objects; Awake activates only the one for the chosen level.
	/// </summary>
	public GameObject L1, L2 , L3,L4 ,L5,L6,L7,L8,L9,L10,L11,L12,L13,L14,L15,L16,L17,L18,L19,L20;

	public Text TotalCashText;
	public Text TotalfailText;

	/// <summary>
	/// Static flag that each Awake resets to false and Next sets to true just before loading the
	/// Menu scene.
	/// </summary>
	public static bool NextButtonClicked;

	public AudioSource Gamesource;
	public AudioClip Levelcomp;
	public AudioClip LevelFail;
	/// <summary>
	/// boolCmp and boolFail make the rewards one-time: Update visits the complete or fail case
	/// every frame, and these flags limit the cash addition and the result sound to the first
	/// visit.
	/// </summary>
	bool boolCmp;
	bool boolFail;
	bool boolTotalCoin;

	//Tutorial
	public GameObject Run,Jump,Map,Kick,Punch,Fly,flyDes;
	MoveBehaviour moveBehaviourScript;
	/// <summary>
	/// tutorial1 starts the countdown once the description is dismissed; tutorial2 marks that the
	/// level-1 tutorial is running, so Desok also opens the tutorial panel.
	/// </summary>
	bool tutorial1,tutorial2;

	/// <summary>
	/// Kept in a field so the loading coroutine can poll its progress each frame.
	/// </summary>
	AsyncOperation asyncOperation;
	public Image loadingBar;

	public GameObject AimImage,Powerslider;
	public AudioSource SoundAudioSource;
	public AudioClip ButtonSound;

	void Awake(){
		

		// Reset here because the previous scene may have been left at timeScale 0 by the pause,
		// complete or fail states.
		Time.timeScale = 1;

		AimImage.gameObject.SetActive (false);
		DesPnl.gameObject.SetActive (true);

		NextButtonClicked = false;
		DeathPlayer = true;
		// Health starts at whatever value the slider was given in the scene.
		Health = sliderH.value;
		boolCmp = true;
		boolFail = true;
		boolTotalCoin = false;

		// Takes the first active MoveBehaviour found in the scene; Update calls its Death method
		// when game over begins.
		moveBehaviourScript = FindObjectOfType<MoveBehaviour> ();


		// An unset volume key reads as 0, which mutes that source.
		Gamesource.volume = PlayerPrefs.GetFloat ("MusicVolume");
		SoundAudioSource.volume = PlayerPrefs.GetFloat ("SoundVolume");

		Score = 0;
		Timer = 0;
		// A stored Tutorial value of 0 means the tutorial has not been finished; Update writes 1
		// when the level-1 sequence ends.
		if (PlayerPrefs.GetInt("Tutorial")==0) {
			Invoke ("Tutorial",0);
			// On level 1 with the tutorial pending, every control and arrow except the map starts
			// hidden, so Update can reveal them one step at a time.
			if (PlayerPrefs.GetInt ("LevelNumber") == 1) {
				Run.SetActive (false);
				Jump.SetActive (false);
				Fly.SetActive (false);
				Map.SetActive (true);
				Kick.SetActive (false);
				Punch.SetActive (false);

				TutorialButton.SetActive (false);
				TutorialPnl.SetActive (false);


				ArrowRun.SetActive (false);
				ArrowJump.SetActive (false);
				ArrowWalk.SetActive (false);
				ArrowPunch.SetActive (false);
				ArrowKick.SetActive (false);
				ArrowMap.SetActive (false);
				ArrowRope.gameObject.SetActive (false);

				RopeButton.gameObject.SetActive (false);
			}


		}


		//Level1
		if (PlayerPrefs.GetInt ("LevelNumber") == 1) {
			// Each level block follows the same pattern: a time limit in seconds, a cash target,
			// the visibility of the aim, rope and power controls, the spawn point at index level
			// minus one, and activation of that level's root. A LevelNumber outside 1 to 20
			// matches no block and leaves Timer and TotalCash at 0.
			Timer = 170;
			TotalCash =60;
			AimImage.gameObject.SetActive (false);

			RopeButton.gameObject.SetActive (false);
			Powerslider.gameObject.SetActive (false);
			DiscriptionText.text = "Hero, city is in great danger please save your city and nation, reach as soon as possible to the destination mark and defuse the bomb";
			// Position and rotation both come from the same spawn object, so the player starts
			// facing the direction set in the scene.
			Player.transform.position = PlayerPoints [0].transform.position;
			Player.transform.rotation = PlayerPoints [0].transform.rotation;
			L1.gameObject.SetActive (true);


		}
		//Level2
		if (PlayerPrefs.GetInt ("LevelNumber") == 2) {
			TotalCash = 240;
			Timer = 120;

			// Besides the fly control, level 2 also shows the fly arrow and the flyDes hint.
			ArrowFly.gameObject.SetActive (true);
			Fly.gameObject.SetActive (true);


			RopeButton.gameObject.SetActive (false);
			Powerslider.gameObject.SetActive (false);
			AimImage.gameObject.SetActive (false);
			DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the points over city to complete this awesome level";
			Player.transform.position = PlayerPoints [1].transform.position;
			Player.transform.rotation = PlayerPoints [1].transform.rotation;
			L2.gameObject.SetActive (true);
			flyDes.gameObject.SetActive (true);

		}
		//Level3
		if (PlayerPrefs.GetInt ("LevelNumber") == 3) {
			TotalCash = 60;
			Timer =100;
			Fly.gameObject.SetActive (true);
			AimImage.gameObject.SetActive (false);

			RopeButton.gameObject.SetActive (false);
			Powerslider.gameObject.SetActive (false);
			DiscriptionText.text = "Spider, a house/building is in fire go and rescue the citizens and do your best to save lives";
			Player.transform.position = PlayerPoints [2].transform.position;
			Player.transform.rotation = PlayerPoints [2].transform.rotation;
			L3.gameObject.SetActive (true);

		}
		//Level4
		if (PlayerPrefs.GetInt ("LevelNumber") == 4) {
			TotalCash = 270;
			Timer = 230;
			AimImage.gameObject.SetActive (true);

			RopeButton.gameObject.SetActive (true);
			Powerslider.gameObject.SetActive (true);
			// Rope.RopeCount is a static on another type. Every level that shows the rope button
			// sets its number of throws here, ranging from 2 to 10.
			Rope.RopeCount = 10;

			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills for Getting the Coins you Can also use rope button to destroy cars And Enemies Quickly";
			Player.transform.position = PlayerPoints [3].transform.position;
			Player.transform.rotation = PlayerPoints [3].transform.rotation;
			L4.gameObject.SetActive (true);

		}
		//Level5
		if (PlayerPrefs.GetInt ("LevelNumber") == 5) {
			TotalCash = 60;
			Timer = 270;
			AimImage.gameObject.SetActive (false);

			RopeButton.gameObject.SetActive (false);
			Powerslider.gameObject.SetActive (false);
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Hero, we have an emergency somewhere in the city, please rescue the citizen to hospital immediately";
			Player.transform.position = PlayerPoints [4].transform.position;
			Player.transform.rotation = PlayerPoints [4].transform.rotation;
			L5.gameObject.SetActive (true);

		}
		//Level6
		if (PlayerPrefs.GetInt ("LevelNumber") == 6) {
			
			TotalCash = 150;
			Timer = 270;
			AimImage.gameObject.SetActive (true);

			RopeButton.gameObject.SetActive (true);
			Powerslider.gameObject.SetActive (true);
			Rope.RopeCount = 2;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " City police is calling for support. Hero, we need you to help them out against gangsters you Can also use rope button to destroy cars And gangsters Quickly";
			Player.transform.position = PlayerPoints [5].transform.position;
			Player.transform.rotation = PlayerPoints [5].transform.rotation;
			L6.gameObject.SetActive (true);

		}
		//Level7
		if (PlayerPrefs.GetInt ("LevelNumber") == 7) {
			
			TotalCash =450;
			Timer = 270;
			AimImage.gameObject.SetActive (true);


			RopeButton.gameObject.SetActive (true);
			Powerslider.gameObject.SetActive (true);
			Rope.RopeCount = 2;
			DiscriptionText.text = " Hero, its your duty to fly around the city and fight with criminals to provide safety";
			Fly.gameObject.SetActive (true);
			Player.transform.position = PlayerPoints [6].transform.position;
			Player.transform.rotation = PlayerPoints [6].transform.rotation;
			L7.gameObject.SetActive (true);

		}
		//Level8
		if (PlayerPrefs.GetInt ("LevelNumber") == 8) {
			
			TotalCash = 150;
			Timer = 270;
			AimImage.gameObject.SetActive (true);

			RopeButton.gameObject.SetActive (true);
			Powerslider.gameObject.SetActive (true);
			Rope.RopeCount = 2;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Gangster Boss is continuously making trouble in the city. Hero, teach them a lesson by fighting with them and taking them down,you Can also use rope button to destroy cars And gangsters Quickly";
			Player.transform.position = PlayerPoints [7].transform.position;
			Player.transform.rotation = PlayerPoints [7].transform.rotation;
			L8.gameObject.SetActive (true);

		}
		//Level9
		if (PlayerPrefs.GetInt ("LevelNumber") == 9) {
			
			TotalCash = 210;
			Timer = 270;
			AimImage.gameObject.SetActive (true);

			RopeButton.gameObject.SetActive (true);
			Powerslider.gameObject.SetActive (true);
			Rope.RopeCount = 3;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Hero, your task to complete this level is to rescue the citizen and fight with gangster boss";
			Player.transform.position = PlayerPoints [8].transform.position;
			Player.transform.rotation = PlayerPoints [8].transform.rotation;
			L9.gameObject.SetActive (true);

		}
		//level10
		if (PlayerPrefs.GetInt ("LevelNumber") == 10) {
			
			TotalCash = 300;
			Timer = 270;
			AimImage.gameObject.SetActive (true);

			RopeButton.gameObject.SetActive (true);
			Powerslider.gameObject.SetActive (true);
			Rope.RopeCount = 5;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Lets have a final fight with Criminals in the given time to complete this super fighting mission,you Can also use rope button to destroy cars And Criminals Quickly";
			Player.transform.position = PlayerPoints [9].transform.position;
			Player.transform.rotation = PlayerPoints [9].transform.rotation;
			L10.gameObject.SetActive (true);

		}
		//Level11
		if (PlayerPrefs.GetInt ("LevelNumber") == 11) {

			TotalCash = 360;
			Timer = 400;
			Fly.gameObject.SetActive (true);
			AimImage.gameObject.SetActive (false);

			RopeButton.gameObject.SetActive (false);
			Powerslider.gameObject.SetActive (false);
			DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the Rings";
			Player.transform.position = PlayerPoints [10].transform.position;
			Player.transform.rotation = PlayerPoints [10].transform.rotation;
			L11.gameObject.SetActive (true);

		}
		//Level12
		if (PlayerPrefs.GetInt ("LevelNumber") == 12) {
			

			TotalCash = 240;
			Timer = 400;
			AimImage.gameObject.SetActive (true);

			RopeButton.gameObject.SetActive (true);
			Powerslider.gameObject.SetActive (true);
			Rope.RopeCount = 4;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Hello Spider Hero, your task is to fight with Criminals to clear this level,you Can also use rope button to destroy cars And Criminals Quickly";
			Player.transform.position = PlayerPoints [11].transform.position;
			Player.transform.rotation = PlayerPoints [11].transform.rotation;
			L12.gameObject.SetActive (true);

		}
		//Level13
		if (PlayerPrefs.GetInt ("LevelNumber") == 13) {
			

			TotalCash = 540;
			Timer = 400;
			Fly.gameObject.SetActive (true);
			AimImage.gameObject.SetActive (false);

			RopeButton.gameObject.SetActive (false);
			Powerslider.gameObject.SetActive (false);
			DiscriptionText.text = "Flying is best ability of Super Spider Hero, Show your flying skills by moving through the Rings";
			Player.transform.position = PlayerPoints [12].transform.position;
			Player.transform.rotation = PlayerPoints [12].transform.rotation;
			L13.gameObject.SetActive (true);

		}
		//Level14
		if (PlayerPrefs.GetInt ("LevelNumber") == 14) {
			
			TotalCash = 300;
			Timer = 400;
			AimImage.gameObject.SetActive (true);

			RopeButton.gameObject.SetActive (true);
			Powerslider.gameObject.SetActive (true);
			Rope.RopeCount = 5;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = "Hello Spider Hero, your task is to fight with enemies to clear this level,you Can also use rope button to destroy cars And enemies Quickly";
			Player.transform.position = PlayerPoints [13].transform.position;
			Player.transform.rotation = PlayerPoints [13].transform.rotation;
			L14.gameObject.SetActive (true);

		}
		//Level15
		if(PlayerPrefs.GetInt("LevelNumber")==15){

			TotalCash = 210;
			Timer = 400;
			AimImage.gameObject.SetActive (true);

			RopeButton.gameObject.SetActive (true);
			Powerslider.gameObject.SetActive (true);
			Rope.RopeCount = 6;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " City police is calling for support. Hero, we need you to help them out against gangsters,you Can also use rope button to destroy cars And gangsters Quickly";
			Player.transform.position = PlayerPoints [14].transform.position;
			Player.transform.rotation = PlayerPoints [14].transform.rotation;
			L15.gameObject.SetActive (true);

		}
		//Level16
		if(PlayerPrefs.GetInt("LevelNumber")==16){
			
			TotalCash = 720;
			Timer = 300;
			AimImage.gameObject.SetActive (false);

			RopeButton.gameObject.SetActive (false);
			Powerslider.gameObject.SetActive (false);
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Flying is best ability of Super Spider Hero, Show your flying skills by moving through the points over city to complete this awesome level";
			Player.transform.position = PlayerPoints [15].transform.position;
			Player.transform.rotation = PlayerPoints [15].transform.rotation;
			L16.gameObject.SetActive (true);

		}
		//Level17
		if(PlayerPrefs.GetInt("LevelNumber")==17){
			
			TotalCash = 270;
			Timer = 400;
			AimImage.gameObject.SetActive (true);

			RopeButton.gameObject.SetActive (true);
			Powerslider.gameObject.SetActive (true);
			Rope.RopeCount = 4;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Hero, we have an emergency somewhere in the city, please rescue the citizen to hospital immediately";
			Player.transform.position = PlayerPoints [16].transform.position;
			Player.transform.rotation = PlayerPoints [16].transform.rotation;
			L17.gameObject.SetActive (true);
		}
		//Level18
		if(PlayerPrefs.GetInt("LevelNumber")==18){
			
			TotalCash = 300;
			Timer = 400;
			AimImage.gameObject.SetActive (true);

			RopeButton.gameObject.SetActive (true);
			Powerslider.gameObject.SetActive (true);
			Rope.RopeCount = 5;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Hero, we believe in your super fighting skills fight with  dangerous enemies to clear this level,you Can also use rope button to destroy cars And enemies Quickly";
			Player.transform.position = PlayerPoints [17].transform.position;
			Player.transform.rotation = PlayerPoints [17].transform.rotation;
			L18.gameObject.SetActive (true);

		}
		//Level19
		if(PlayerPrefs.GetInt("LevelNumber")==19){
			
			TotalCash = 150;
			Timer = 400;
			Fly.gameObject.SetActive (true);

			AimImage.gameObject.SetActive (true);
			RopeButton.gameObject.SetActive (true);
			Powerslider.gameObject.SetActive (true);
			Rope.RopeCount = 2;
			DiscriptionText.text = "Gangster Boss is continuously making trouble in the city. Hero, teach them a lesson by fighting with them and taking them down,you Can also use rope button to destroy cars And enemies Quickly";
			Player.transform.position = PlayerPoints [18].transform.position;
			Player.transform.rotation = PlayerPoints [18].transform.rotation;
			L19.gameObject.SetActive (true);

		}
		//Level20
		if(PlayerPrefs.GetInt("LevelNumber")==20){
			
			TotalCash = 870;	
			Timer = 400;
			Fly.gameObject.SetActive (true);

			AimImage.gameObject.SetActive (true);
			RopeButton.gameObject.SetActive (true);
			Powerslider.gameObject.SetActive (true);
			Rope.RopeCount = 2;
			Fly.gameObject.SetActive (true);
			DiscriptionText.text = " Flying is best ability of Super Spider Hero, Show your flying skills by moving through the points over city to complete this awesome level";
			Player.transform.position = PlayerPoints [19].transform.position;
			Player.transform.rotation = PlayerPoints [19].transform.rotation;
			L20.gameObject.SetActive (true);

		}


	}

	/// <summary>
	/// Logs a Firebase level-up event carrying the level number, a level name and a custom "Time
	/// Spend" parameter holding the given time value.
	/// </summary>
	public void AnalyticsLevelup(int LevelNo,string LevelName, float Time){
	
		FirebaseAnalytics.LogEvent (
			FirebaseAnalytics.EventLevelUp,
			new Parameter (FirebaseAnalytics.ParameterLevel, LevelNo),
			new Parameter (FirebaseAnalytics.ParameterItemName, LevelName),
			new Parameter("Time Spend", Time)
		);

	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Re-applied every frame on the levels without rope combat, so the aim, rope and power
		// controls stay hidden whatever else enables them during play.
		if (PlayerPrefs.GetInt ("LevelNumber") == 2 || PlayerPrefs.GetInt ("LevelNumber") == 3 || PlayerPrefs.GetInt ("LevelNumber") == 5 || PlayerPrefs.GetInt ("LevelNumber") == 11 || PlayerPrefs.GetInt ("LevelNumber") == 13 || PlayerPrefs.GetInt ("LevelNumber") == 16) {
			AimImage.gameObject.SetActive (false);
			RopeButton.gameObject.SetActive (false);
			Powerslider.gameObject.SetActive (false);
		}
		//******** Tutorial Timer logic ***********

		if(PlayerPrefs.GetInt( "Tutorial")==0 && PlayerPrefs.GetInt ("LevelNumber") == 1){
			// The steps are keyed to the level-1 timer, which starts at 170, so each step lasts
			// five seconds of countdown. The ifs are not chained with else: every step whose
			// threshold has passed runs each frame and the last one wins. At Timer 152 the blocks
			// for 170, 165, 160 and 155 all run, leaving the punch step's text and arrow.
			tutorial2 = true;
			// Timer starts at exactly 170, so nothing here shows until Desok starts the countdown.
			if (Timer < 170) {
				TutorialText.text = "Use This Map to locate Enemies with Red Dots";
				Map.SetActive (true);
				ArrowMap.SetActive (true);
			}if (Timer < 165) {
				TutorialText.text = "Move Your Player Using JoyStick";
				ArrowMap.SetActive (false);
				ArrowWalk.SetActive (true);
			}if (Timer < 160) {
				TutorialText.text = "Use this Button to Run faster";
				Run.SetActive (true);
				ArrowMap.SetActive (false);
				ArrowWalk.SetActive (false);
				ArrowRun.SetActive (true);
			}if (Timer < 155) {
				TutorialText.text = "Punch Enemy by Pressing this Button";
				Punch.SetActive (true);
				Run.SetActive (false);
				ArrowMap.SetActive (false);
				ArrowWalk.SetActive (false);
				ArrowRun.SetActive (false);
				ArrowPunch.SetActive (true);
			}if (Timer < 150) {
				TutorialText.text = "Kick Enemy by Pressing this Button";
				Kick.SetActive (true);
				Punch.SetActive (false);
				Run.SetActive (false);
				ArrowMap.SetActive (false);
				ArrowWalk.SetActive (false);
				ArrowRun.SetActive (false);
				ArrowPunch.SetActive (false);
				ArrowKick.SetActive (true);
			}if (Timer < 145) {
				TutorialText.text = "Press this button to Jump.";
				Jump.SetActive (true);
				Kick.SetActive (false);
				Punch.SetActive (false);
				Run.SetActive (false);
				ArrowMap.SetActive (false);
				ArrowWalk.SetActive (false);
				ArrowRun.SetActive (false);
				ArrowPunch.SetActive (false);
				ArrowKick.SetActive (false);
				ArrowJump.SetActive (true);
			}if (Timer < 140) {
				TutorialText.text = "During Fly Mode Use Touch pad to move around";
				Jump.SetActive (false);
				Kick.SetActive (false);
				Punch.SetActive (false);
				Run.SetActive (false);
				ArrowMap.SetActive (false);
				ArrowWalk.SetActive (false);
				ArrowRun.SetActive (false);
				ArrowPunch.SetActive (false);
				ArrowKick.SetActive (false);
				ArrowJump.SetActive (false);
				Hand.gameObject.SetActive (true);

			}if (Timer < 135) {
				TutorialText.text = "Use this button to throw rope on other object to destroy them";
				Jump.SetActive (false);
				Kick.SetActive (false);
				Punch.SetActive (false);
				Run.SetActive (false);
				ArrowMap.SetActive (false);
				ArrowWalk.SetActive (false);
				ArrowRun.SetActive (false);
				ArrowPunch.SetActive (false);
				ArrowKick.SetActive (false);
				ArrowJump.SetActive (false);
				Hand.gameObject.SetActive (false);
				ArrowRope.gameObject.SetActive (true);
				RopeButton.gameObject.SetActive (true);



			}if (Timer < 130) {
				TutorialText.text = "Good luck hero, you are good to go ";
				TutorialButton.SetActive (true);
				Jump.SetActive (false);
				Kick.SetActive (false);
				Punch.SetActive (false);
				Run.SetActive (false);
				ArrowMap.SetActive (false);
				ArrowWalk.SetActive (false);
				ArrowRun.SetActive (false);
				ArrowPunch.SetActive (false);
				ArrowKick.SetActive (false);
				ArrowJump.SetActive (false);
				Hand.gameObject.SetActive (false);
				ArrowRope.gameObject.SetActive (false);
				RopeButton.gameObject.SetActive (false);
			}if (Timer < 125) {
				// Storing 1 ends the sequence after 45 seconds of countdown. From the next frame
				// the outer condition fails, so the control layout set in this block stays.
				PlayerPrefs.SetInt ("Tutorial", 1);
				Jump.SetActive (true);
				Kick.SetActive (true);
				Punch.SetActive (true);
				Run.SetActive (true);
				Hand.gameObject.SetActive (false);
				TutorialPnl.SetActive (false);
			}


		}
		//******** Timer logic ***********
		if (tutorial1) {
			// Time.deltaTime is scaled, so the countdown stops whenever timeScale is 0 in the
			// pause, fail and complete states.
			Timer -= Time.deltaTime;
			// Timer is rounded once and split into minutes and seconds. For Timer 170.4 the
			// rounded value 170 gives minute 2 and seconds 50, displayed as " 02 : 50".
			float minute = Mathf.Floor (Mathf.RoundToInt (Timer) / 60f);
			float seconds = Mathf.RoundToInt (Timer) % 60;

			TimerText.text = " " + minute.ToString ("00") + " : " + seconds.ToString ("00");
		}

		// Pushes the shared Health into the slider every frame.
		sliderH.value = Health;

		// Runs every frame, so each case keeps reasserting its panel layout and time scale rather
		// than switching only once.
		switch (Pnl)
		{
		// Setting timeScale to 1 here is what restarts play after Resume switches Pnl back to this
		// state.
		case "GamePnl":
			Time.timeScale = 1;
			GamePnl.gameObject.SetActive (true);
			LoadingPnl.gameObject.SetActive (false);
			CompletePnl.gameObject.SetActive (false);
			FailPnl.gameObject.SetActive (false);
			PausePnl.gameObject.SetActive (false);
			break;
		case "LoadingPnl":
			GamePnl.gameObject.SetActive (false);
			LoadingPnl.gameObject.SetActive (true);
			CompletePnl.gameObject.SetActive (false);
			FailPnl.gameObject.SetActive (false);
			PausePnl.gameObject.SetActive (false);
			break;
		case "CompletePnl":
			// timeScale 0 freezes play and the countdown while the result panel is shown.
			Time.timeScale = 0;
			if (boolCmp) {
				// Score is added to the persistent TotalCash only once. For a stored 500 and a
				// Score of 240, the stored total becomes 740.
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash")+Score);
				LevelComp ();
				boolCmp = false;
			}
			TotalCashText.text = PlayerPrefs.GetInt ("TotalCash").ToString ();
			LevelCashText.text = Score.ToString ();
			boolTotalCoin = false;
			GamePnl.gameObject.SetActive (false);
			LoadingPnl.gameObject.SetActive (false);
			CompletePnl.gameObject.SetActive (true);
			FailPnl.gameObject.SetActive (false);
			PausePnl.gameObject.SetActive (false);
			CoinsText.text = PlayerPrefs.GetInt ("TotalCoins").ToString ();
			RatePnl.gameObject.SetActive (false);
			break;
		case "FailPnl":
			Time.timeScale = 0;
			// The fail path also banks the Score collected so far, once, but Levelfail only plays
			// a sound and adds no coin bonus.
			if (boolFail) {
				PlayerPrefs.SetInt ("TotalCash", PlayerPrefs.GetInt ("TotalCash")+Score);
				Levelfail ();
				boolFail = false;
			}
			LevelFailtext.text = PlayerPrefs.GetInt("TotalCoins").ToString ();
			GamePnl.gameObject.SetActive (false);
			LoadingPnl.gameObject.SetActive (false);
			CompletePnl.gameObject.SetActive (false);
			FailPnl.gameObject.SetActive (true);
			PausePnl.gameObject.SetActive (false);
			TotalfailText.text = PlayerPrefs.GetInt ("TotalCash").ToString ();
			Levelfailcashtext.text = Score.ToString ();
			break;
		case "PausePnl":
			Time.timeScale = 0;
			GamePnl.gameObject.SetActive (false);
			LoadingPnl.gameObject.SetActive (false);
			CompletePnl.gameObject.SetActive (false);
			FailPnl.gameObject.SetActive (false);
			PausePnl.gameObject.SetActive (true);
			break;
		}

		//Level Complete Or Gameover
		if (Health <= 0 || Timer < 1) {
			StartCoroutine (GameOver ());
			if (DeathPlayer) {
				moveBehaviourScript.Death ();
				DeathPlayer = false;
			}
		} else if (Score == TotalCash) {
			StartCoroutine (LevelComplete ());
			// ToatalUnlockLevels rises only when the finished level is the highest one unlocked,
			// so replaying an earlier level unlocks nothing. For a stored 3 on level 3 it becomes
			// 4; on the next frame 4 no longer equals 3, so the value is raised only once.
			if (PlayerPrefs.GetInt ("ToatalUnlockLevels") == PlayerPrefs.GetInt ("LevelNumber")) {
				PlayerPrefs.SetInt ("ToatalUnlockLevels", PlayerPrefs.GetInt ("ToatalUnlockLevels") + 1);
			}
			// MenuManager.LevelNo is a static on another type; the unlock chain below reads it
			// every frame.
			MenuManager.LevelNo = PlayerPrefs.GetInt ("LevelNumber");
		}



		//Unlocking Levels: LevelNo is the last level completed, so only a completion unlocks the next
		if (MenuManager.LevelNo == 1) {
			// Each branch writes the flag for the level after LevelNo. No branch exists for
			// LevelNo 15 or higher, so this chain writes no flag for levels 16 and above.
			PlayerPrefs.SetInt ("level2", 1);
		} else if (MenuManager.LevelNo == 2) {
			PlayerPrefs.SetInt ("level3", 1);
		} else if (MenuManager.LevelNo == 3) {
			PlayerPrefs.SetInt ("level4", 1);
		} else if (MenuManager.LevelNo == 4) {
			PlayerPrefs.SetInt ("level5", 1);
		} else if (MenuManager.LevelNo == 5) {
			PlayerPrefs.SetInt ("level6", 1);
		} else if (MenuManager.LevelNo == 6) {
			PlayerPrefs.SetInt ("level7", 1);
		} else if (MenuManager.LevelNo == 7) {
			PlayerPrefs.SetInt ("level8", 1);
		} else if (MenuManager.LevelNo == 8) {
			PlayerPrefs.SetInt ("level9", 1);
		} else if (MenuManager.LevelNo == 9) {
			PlayerPrefs.SetInt ("level10", 1);
		} else if (MenuManager.LevelNo == 10) {
			PlayerPrefs.SetInt ("level11", 1);
		} else if (MenuManager.LevelNo == 11) {
			PlayerPrefs.SetInt ("level12", 1);
		} else if (MenuManager.LevelNo == 12) {
			PlayerPrefs.SetInt ("level13", 1);
		} else if (MenuManager.LevelNo == 13) {
			PlayerPrefs.SetInt ("level14", 1);
		} else if (MenuManager.LevelNo == 14) {
			PlayerPrefs.SetInt ("level15", 1);
		}
	}

	/// <summary>
	/// Update then shows PausePnl and holds timeScale at 0 until another state is chosen.
	/// </summary>
	public void pause(){
		SoundAudioSource.PlayOneShot (ButtonSound);
		Pnl = "PausePnl";
		AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost ();
	}

	public void Desok(){
		
		SoundAudioSource.PlayOneShot (ButtonSound);

		// tutorial2 is set only by Update during the level-1 tutorial, so the tutorial panel opens
		// only there.
		if (tutorial2) {
			TutorialPnl.SetActive (true);
		}

		// Starting the countdown here makes the level clock and the tutorial timing wait until the
		// description panel is dismissed.
		tutorial1 = true;
		Time.timeScale = 1;
		DesPnl.gameObject.SetActive (false);
	}

	public void Restart(){
		SoundAudioSource.PlayOneShot (ButtonSound);
		Time.timeScale = 1;
		AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost ();
		Pnl = "LoadingPnl";

		// Reloads the current scene by index; the new instance's Awake resets Score, Timer and the
		// one-time flags.
		Application.LoadLevelAsync (Application.loadedLevel);
	}

	public void Resume(){
		SoundAudioSource.PlayOneShot (ButtonSound);
		// On its next frame, Update's GamePnl case sets timeScale to 1 and reactivates the game
		// panel.
		Pnl = "GamePnl";
		Time.timeScale = 0;
	}
	public void Menu(){
		SoundAudioSource.PlayOneShot (ButtonSound);
		Pnl = "LoadingPnl";
		Time.timeScale = 1;
		AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost ();
		// Loads the Menu scene while the loading panel shows the progress.
		StartCoroutine (LoadingScreen1 ("Menu"));
	}
	public void Next(){
		Time.timeScale = 1;
		// Left true as the Menu scene loads; apart from this flag, Next and Menu load the same
		// scene in the same way.
		NextButtonClicked = true;
		SoundAudioSource.PlayOneShot (ButtonSound);
		Pnl = "LoadingPnl";
		AdsManager.Instance.PauseAndExitNoButtonFnWithoutChartboost ();
		StartCoroutine (LoadingScreen1 ("Menu"));
	}
    
	/// <summary>
	/// Hides the rating prompt, moves on to the complete state, opens the rating link through the
	/// platform's URL handler, and stores RateUs as 1 so LevelComplete stops offering the prompt.
	/// </summary>
	public void Rate()
	{
		RatePnl.SetActive (false);
		Pnl = "CompletePnl";
		SoundAudioSource.PlayOneShot (ButtonSound);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.flyingropehero");
		PlayerPrefs.SetInt ("RateUs", 1);
	}
    
	IEnumerator GameOver(){

		// WaitForSeconds counts scaled time, so the 3-second delay before the fail state passes
		// only while the game is unpaused.
		yield return new WaitForSeconds (3);
		Pnl = "FailPnl";
	}
    
	IEnumerator LevelComplete(){

		yield return new WaitForSeconds (3);

		// After the delay, even-numbered levels show the rating prompt while RateUs is 0: level 4
		// qualifies, while level 5 goes straight to the complete state. The prompt path leaves Pnl
		// unchanged, so the result panel appears only after Rate or RateNo.
		if (PlayerPrefs.GetInt ("LevelNumber") % 2 == 0 && PlayerPrefs.GetInt ("RateUs") == 0) {

			// timeScale 1 keeps the game running while the prompt is up.
			Time.timeScale = 1;
			RatePnl.SetActive (true);
		
		} else {
		Pnl = "CompletePnl";
		}
	}

	public void RateNo(){
		SoundAudioSource.PlayOneShot (ButtonSound);
		Pnl = "CompletePnl";
	}

	public void LevelComp(){
		
		// Adds a flat 50 to the persistent TotalCoins on each completion, separately from the cash
		// banked from Score.
		PlayerPrefs.SetInt ("TotalCoins",PlayerPrefs.GetInt("TotalCoins")+50);
		Gamesource.clip = Levelcomp;
		Gamesource.PlayOneShot (Levelcomp);
	}
	public void Levelfail(){
		
		// PlayOneShot plays the clip on top of whatever the source is already playing; assigning
		// the clip does not start playback by itself.
		Gamesource.clip = LevelFail;
		Gamesource.PlayOneShot (LevelFail);
	}

	public void ok(){
		SoundAudioSource.PlayOneShot (ButtonSound);
		TutorialPnl.SetActive (false);
	}

	/// <summary>
	/// Starts an async load of the named scene and copies its progress into the loading bar each
	/// frame until the load finishes. AsyncOperation.progress stays at or below 0.9 until the scene
	/// activates, so the bar does not reach full before the switch.
	/// </summary>
	IEnumerator LoadingScreen1(string level)
	{
		asyncOperation = SceneManager.LoadSceneAsync (level);
		while (!asyncOperation.isDone) {
			loadingBar.fillAmount = asyncOperation.progress;
			yield return null;
		
		}
	
	}
}
