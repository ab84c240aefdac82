// Stand-in for the Unity engine: Debug prints its messages, one line each (warnings and errors prefixed).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("error: " + message); }
		public static void LogException(Exception exception) { LogError(exception); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
	}
}
