// The plain stand-in for the game's server: `GameServer [port] [seedPath]`, runs until stdin closes or Ctrl-C.
using System;
using System.IO;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
	static class Program
	{
		static int Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort();
			var server = new Server(args.Length > 1 ? args[1] : null);
			port = server.Start(port);
			Console.WriteLine("listening on 127.0.0.1:" + port);

			var done = new ManualResetEventSlim();
			Console.CancelKeyPress += (o, e) => { e.Cancel = true; done.Set(); };
			new Thread(() => { while (Console.In.ReadLine() != null) { } done.Set(); }) { IsBackground = true }.Start();
			done.Wait();
			server.Stop();
			return 0;
		}

		/// <summary>The port in ServerURL ("host:port") of the nearest Resources/VersionInfo.json above the program or the working folder, else 7000.</summary>
		static int DefaultPort()
		{
			foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
				{
					string path = Path.Combine(d.FullName, "Resources", "VersionInfo.json");
					if (File.Exists(path))
					{
						string[] url = (JsonNode.Parse(File.ReadAllText(path)) as JsonObject).Str("ServerURL").Split(':');
						int port;
						return url.Length > 1 && int.TryParse(url[1], out port) ? port : 7000;
					}
				}
			return 7000;
		}
	}
}
