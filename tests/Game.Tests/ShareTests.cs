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
			Screenshot.Instance.TakeScreenShot();

			JpegImage image = new JpegImage(new MemoryStream(Screenshot.Instance.ImageData));
			Assert.Equal(UnityEngine.Screen.width, image.Width);
			Assert.Equal(UnityEngine.Screen.height, image.Height);
		}

		[Fact]
		public void Login_then_upload_reaches_the_server_and_fails_once_it_is_gone()
		{
			string results = "";
			SuccessEventHandler loggedIn = () => results += "login ";
			SuccessEventHandler uploaded = () => results += "uploaded ";
			JALDETO.ErrorEventHandler failed = error => results += "failed ";
			FacebookStandaloneManager.AuthSucceeded += loggedIn;
			FacebookStandaloneManager.ImageUploadSucceeded += uploaded;
			FacebookStandaloneManager.ImageUploadFailed += failed;
			try
			{
				PhotoServer server = new PhotoServer(FreePort(), Path.Combine(DataPath, "photos"));
				FacebookStandaloneManager.GraphUrl = server.Url;
				FacebookStandaloneManager.AuthHelper = "dotnet " + typeof(PhotoServer).Assembly.Location;
				FacebookStandaloneManager.Init("app");
				FacebookStandaloneManager.Login(new[] { "publish_stream" });
				FacebookStandaloneManager.PostImage(new byte[] { 1, 2, 3 }, "goal!");
				server.Dispose();
				FacebookStandaloneManager.PostImage(new byte[] { 1, 2, 3 }, "goal!");

				Assert.Equal("login uploaded failed ", results);
				Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(server.Folder, "photo-1.jpg")));
			}
			finally
			{
				FacebookStandaloneManager.AuthSucceeded -= loggedIn;
				FacebookStandaloneManager.ImageUploadSucceeded -= uploaded;
				FacebookStandaloneManager.ImageUploadFailed -= failed;
			}
		}

		static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}
	}
}
