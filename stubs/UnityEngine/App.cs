// Stand-in for the Unity engine's application services: Time, PlayerPrefs (kept in memory),
// Application (the last URL opened and a quit flag are kept), Debug, WaitForSeconds, and scene
// loads through SceneManager, which Frames.cs carries out at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time => (float)now;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key, int defaultValue = 0) => prefs.TryGetValue (key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat (string key, float defaultValue = 0f) => prefs.TryGetValue (key, out var v) && v is float f ? f : defaultValue;
		public static void SetInt (string key, int value) => prefs[key] = value;
		public static void SetFloat (string key, float value) => prefs[key] = value;
		public static void Save () { }
		public static void DeleteAll () => prefs.Clear ();
	}

	public static class Application
	{
		public static string lastOpenedURL;
		public static bool quitRequested;
		public static int loadedLevel { get; internal set; }
		public static void OpenURL (string url) => lastOpenedURL = url;
		public static void Quit () => quitRequested = true;
		public static void LoadLevel (int index) => Frames.Load (index);

		public static AsyncOperation LoadLevelAsync (int index)
		{
			Frames.Load (index);
			return new AsyncOperation ();
		}
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static AsyncOperation LoadSceneAsync (string sceneName) =>
			Application.LoadLevelAsync (Array.IndexOf (Frames.Scenes, sceneName));
	}
}
