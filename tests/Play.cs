using System.Linq;
using UnityEngine;
using Xunit;

// Engine state is static and shared, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh install and an empty scene.</summary>
public abstract class Play
{
	protected Play ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		AdsManager.Instance.requests.Clear ();
		Firebase.Analytics.FirebaseAnalytics.logged.Clear ();
		GamePlay.NextButtonClicked = false;
		MenuManager.LevelNo = 0;
		UnityEngine.Advertisements.Advertisement.ready = false;
	}

	/// <summary>Builds the scene and runs its first frame (Awake and Start).</summary>
	protected static void Open (int index)
	{
		Scenes.Open (index);
		Frames.Step ();
	}

	/// <summary>Opens the gameplay scene at a level, with the level 1 tutorial seen unless asked.</summary>
	protected static GamePlay Level (int level, bool tutorial = false)
	{
		PlayerPrefs.SetInt ("LevelNumber", level);
		PlayerPrefs.SetInt ("Tutorial", tutorial ? 0 : 1);
		Open (2);
		return Object.FindObjectOfType<GamePlay> ();
	}

	protected static T Get<T> (string name) => Scenes.Find (name).GetComponent<T> ();

	protected static void Move (string name, float x, float y, float z)
	{
		Scenes.Find (name).transform.position = new Vector3 (x, y, z);
		Frames.Step ();
	}

	protected static bool Played (AudioSource source, AudioClip clip) => source.oneShots.Contains (clip);
}
