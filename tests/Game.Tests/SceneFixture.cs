using System;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Builds the scene as the host does, in a fresh data folder, and records what the game prints.</summary>
	public abstract class SceneTest : IDisposable
	{
		protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		readonly StringWriter output = new StringWriter();
		readonly TextWriter console = Console.Out;

		protected SceneTest()
		{
			Directory.CreateDirectory(DataPath);
			Console.SetOut(output);
		}

		protected void Start()
		{
			// Each play mode starts as a new process would: no AR manager, no listeners on the Facebook events.
			typeof(BRIVETO.AR.ARManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			foreach (string name in new[] { "AuthSucceeded", "AuthFailed", "ImageUploadSucceeded", "ImageUploadFailed" })
				typeof(JALDETO.FacebookStandaloneManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			Host.SceneBuilder.Build(DataPath);
			PlayerLoop.Frames(2);
		}

		/// <summary>Runs host commands, one a line.</summary>
		protected void Run(params string[] commands)
		{
			foreach (string command in commands)
				Assert.True(Host.Program.Run(command.Split(' ')), command);
		}

		protected string Printed { get { return output.ToString(); } }

		protected string Screen()
		{
			return string.Join("\n", PlayerLoop.ScreenLines());
		}

		public void Dispose()
		{
			Console.SetOut(console);
			PlayerLoop.Reset();
			Directory.Delete(DataPath, true);
		}
	}
}
