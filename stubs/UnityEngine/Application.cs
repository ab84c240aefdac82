// Stand-in for the Unity engine: Application, Screen, Time and Handheld (the movie player prints what it plays).
using System;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }
	public enum FullScreenMovieControlMode { Full }

	public static class Application
	{
		static string persistentPath;

		/// <summary>Setting it (the host does) also makes PlayerPrefs read the store kept there.</summary>
		public static string persistentDataPath
		{
			get { return persistentPath ?? (persistentPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Directory.GetCurrentDirectory()); }
			set { persistentPath = value; PlayerPrefs.Unload(); }
		}
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
	}

	/// <summary>Advanced by the player loop: a fixed frame time, so runs are repeatable.</summary>
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get { return time; } }
		public static float unscaledDeltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 1f / 30;
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; internal set; }
	}

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Console.WriteLine("movie: " + path);
			return true;
		}
	}
}
