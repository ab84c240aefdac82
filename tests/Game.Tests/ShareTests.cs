/*
 * Checks the screenshot's JPEG size, then shares from a running football game to a local photo
 * server. The photo server is pointed to by the manager's static Graph URL and auth helper. The
 * first upload succeeds and its file is saved; after the server is disposed, the same path shows a
 * failure while the game keeps running.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using BitMiracle.LibJpeg;
using FacebookStandIn;
using JALDETO;
using Xunit;

namespace Game.Tests
{
	public class ShareTests : SceneTest
	{
		[Fact]
		public void A_screenshot_is_a_jpeg_of_the_screen_size()
		{
			// No scene is started here, so the screenshot is taken on its own.
			Screenshot.Instance.TakeScreenShot();

			JpegImage image = new JpegImage(new MemoryStream(Screenshot.Instance.ImageData));
			Assert.Equal(UnityEngine.Screen.width, image.Width);
			Assert.Equal(UnityEngine.Screen.height, image.Height);
		}

		/// <summary>Through the game: screenshot, the share screen, upload; the stand-in keeps the JPEG, then, stopped, fails.</summary>
		[Fact]
		public void Upload_from_the_game_reaches_the_server_and_fails_once_it_is_gone()
		{
			PhotoServer server = new PhotoServer(FreePort(), Path.Combine(DataPath, "photos"));
			FacebookStandaloneManager.GraphUrl = server.Url;
			FacebookStandaloneManager.AuthHelper = "dotnet " + typeof(PhotoServer).Assembly.Location;
			Start();
			Main main = UnityEngine.Object.FindObjectOfType<Main>();
			// The game state is set directly and given three frames to enter, so the menu is
			// skipped.
			main.machine.State = Main.States.FootballGame;
			UnityEngine.PlayerLoop.Frames(3);
			try
			{
				// Snapshot plays the camera sound at once; the share screen shows one frame later.
				main.OnSnapshot(null);
				Assert.Contains("sound: CameraClickSound", Printed);
				Run("wait 1");
				Assert.Contains("ShareOnFaceBookEnglish", Screen());
				// The click uploads, and the game state must stay in place under the share status.
				Run("click 412 640", "wait 1");
				Assert.Equal(Main.States.FootballGame, main.machine.CurrentState);
				Assert.Contains("FacebookStatusSucceeded", Screen());
				Run("wait 110");
				Assert.DoesNotContain("FacebookStatus", Screen());
				// The first upload is saved as photo-1.jpg.
				JpegImage image = new JpegImage(new MemoryStream(File.ReadAllBytes(Path.Combine(server.Folder, "photo-1.jpg"))));
				Assert.Equal(UnityEngine.Screen.width, image.Width);
				Assert.Equal(UnityEngine.Screen.height, image.Height);

				// Once disposed, the server no longer answers, so the second upload must report a
				// failure.
				server.Dispose();
				main.OnSnapshot(null);
				Run("wait 1", "click 412 640", "wait 1");
				Assert.Contains("FacebookStatusFailed", Screen());
				Assert.Equal(Main.States.FootballGame, main.machine.CurrentState);
			}
			finally
			{
				// Leaving the game in finally frees its AR markers even when an assertion fails.
				main.machine.FindState(Main.States.FootballGame).Exited();
			}
		}

		static int FreePort()
		{
			// Port 0 lets the operating system pick an unused loopback port, which is read back
			// and released.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}
	}
}
