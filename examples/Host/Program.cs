// The host: builds the scene as the editor's play mode would, then runs the player loop and reads the user's
// input from standard input, one command a line (see README.md).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string dataPath = Environment.GetEnvironmentVariable("GAME_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "hostdata");
			Directory.CreateDirectory(dataPath);
			SceneBuilder.Build(dataPath);
			global::Main.Instance.GUIDebug = Array.IndexOf(args, "--debug") >= 0;
			PlayerLoop.Frame();

			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] word = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (word.Length == 0)
					continue;
				Console.WriteLine("> " + line.Trim());
				if (word[0] == "quit")
					break;
				if (!Run(word))
					Console.WriteLine("unknown command: " + line.Trim());
			}
			PlayerLoop.Quit();
			return 0;
		}

		/// <summary>Runs one command; false when it is not one of the host's commands.</summary>
		public static bool Run(string[] word)
		{
			switch (word[0])
			{
				case "click":
					Press(Num(word, 1), Num(word, 2));
					Release(Num(word, 1), Num(word, 2));
					return true;
				case "drag":
					int frames = Math.Max(1, (int)Num(word, 5));
					Press(Num(word, 1), Num(word, 2));
					for (int i = 1; i <= frames; i++)
					{
						float t = i / (float)frames;
						PlayerLoop.SetMouse(Lerp(word, 1, 3, t), Screen.height - Lerp(word, 2, 4, t), true);
						PlayerLoop.Frame();
					}
					Release(Num(word, 3), Num(word, 4));
					return true;
				case "wait":
					PlayerLoop.Frames((int)Num(word, 1));
					return true;
				case "screen":
					foreach (string shown in PlayerLoop.ScreenLines())
						Console.WriteLine(shown);
					return true;
				case "pause":
				case "resume":
					PlayerLoop.ApplicationPause(word[0] == "pause");
					PlayerLoop.Frame();
					return true;
			}
			return false;
		}

		// Screen pixels as the user gives and `screen` prints them: origin top-left; Unity's origin is bottom-left.
		static void Press(float x, float y)
		{
			PlayerLoop.SetMouse(x, Screen.height - y, true);
			PlayerLoop.Frame();
		}

		static void Release(float x, float y)
		{
			PlayerLoop.SetMouse(x, Screen.height - y, false);
			PlayerLoop.Frame();
		}

		static float Num(string[] word, int i)
		{
			return word.Length > i ? float.Parse(word[i], CultureInfo.InvariantCulture) : 0;
		}

		static float Lerp(string[] word, int from, int to, float t)
		{
			return Num(word, from) + (Num(word, to) - Num(word, from)) * t;
		}
	}
}
