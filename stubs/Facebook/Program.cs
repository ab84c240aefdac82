// Stand-in for the Facebook service, run on this machine:
//   Facebook <appId> <permissions>    the authentication helper: prints one line `access_token=<token>`
//   Facebook serve <port> <folder>    a loopback server that takes the photo upload (POST /me/photos with the
//                                     image as the body and access_token, message in the query) and keeps the image
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace FacebookStandIn
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length > 0 && args[0] == "serve")
			{
				using (PhotoServer server = new PhotoServer(int.Parse(args[1]), args.Length > 2 ? args[2] : "photos"))
				{
					Console.WriteLine("photo server on " + server.Url + ", images in " + server.Folder);
					Thread.Sleep(Timeout.Infinite);
				}
			}
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: Facebook <appId> <permissions> | Facebook serve <port> <folder>");
				return 1;
			}
			Console.WriteLine("access_token=" + Guid.NewGuid().ToString("N"));
			return 0;
		}
	}

	/// <summary>Takes photo uploads on a loopback port and writes each image to a file in its folder.</summary>
	public sealed class PhotoServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		int count;

		public string Url { get; private set; }
		public string Folder { get; private set; }

		public PhotoServer(int port, string folder)
		{
			Url = "http://localhost:" + port + "/";
			Folder = Path.GetFullPath(folder);
			Directory.CreateDirectory(Folder);
			listener.Prefixes.Add(Url);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (HttpListenerException) { return; }
				catch (ObjectDisposedException) { return; }

				HttpListenerRequest request = context.Request;
				int status = 400;
				string body = "{\"error\":\"bad request\"}";
				if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/me/photos"
					&& !string.IsNullOrEmpty(request.QueryString["access_token"]))
				{
					int id = Interlocked.Increment(ref count);
					using (FileStream file = File.Create(Path.Combine(Folder, "photo-" + id + ".jpg")))
						request.InputStream.CopyTo(file);
					status = 200;
					body = "{\"id\":\"" + id + "\"}";
				}
				byte[] answer = System.Text.Encoding.UTF8.GetBytes(body);
				context.Response.StatusCode = status;
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write(answer, 0, answer.Length);
				context.Response.Close();
			}
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
