// Stand-in for the Unity engine: Application, Screen, Time and Handheld (the movie player prints what it plays).
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }
	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public static class Application
	{
		static string persistentPath;

		/// <summary>Setting it (the host does) also makes PlayerPrefs read the store kept there.</summary>
		public static string persistentDataPath
		{
			get { return persistentPath ?? (persistentPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Directory.GetCurrentDirectory()); }
			set { persistentPath = value; PlayerPrefs.Unload(); }
		}
		public static string temporaryCachePath { get { return Path.GetTempPath(); } }
		public static string dataPath { get { return Directory.GetCurrentDirectory(); } }
		public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
		public static bool isEditor { get { return true; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android; } }
		public static string loadedLevelName { get { return "Main"; } }
		public static int targetFrameRate { get; set; } = -1;
		public static bool runInBackground { get; set; }
		public static string version { get { return "1.0"; } }

		/// <summary>Asks the player loop to stop (PlayerLoop.QuitRequested).</summary>
		public static void Quit() { PlayerLoop.QuitRequested = true; }
		public static void OpenURL(string url) { Console.WriteLine("url: " + url); }
		public static void LoadLevel(string name) { Console.WriteLine("level: " + name); }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static bool fullScreen { get; set; }
		public static float dpi { get { return 96; } }
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
		public static int sleepTimeout { get; set; }
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	/// <summary>Advanced by the player loop: a fixed frame time, so runs are repeatable.</summary>
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get { return time; } }
		public static float unscaledDeltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float realtimeSinceStartup { get { return unscaledTime; } }
		public static float fixedTime { get { return time; } }
		public static float fixedDeltaTime { get; set; } = 1f / 30;
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; internal set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path) { return PlayFullScreenMovie(path, Color.black, FullScreenMovieControlMode.Full); }
		public static bool PlayFullScreenMovie(string path, Color bgColor) { return PlayFullScreenMovie(path, bgColor, FullScreenMovieControlMode.Full); }
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Console.WriteLine("movie: " + path);
			return true;
		}
		public static void Vibrate() { }
		public static void StartActivityIndicator() { }
		public static void StopActivityIndicator() { }
	}
}
