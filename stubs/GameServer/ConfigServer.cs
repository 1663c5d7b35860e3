// Stand-in for the game's config server: serves the files of one folder (and its subfolders) by
// path over HTTP on 127.0.0.1 (404 for any other path).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace GameServerStandIn
{
	public class ConfigServer
	{
		readonly string folder;
		readonly HttpListener listener = new HttpListener();
		public int Port { get; private set; }

		/// <param name="port">0 picks a free port.</param>
		public ConfigServer(string folder, int port)
		{
			this.folder = Path.GetFullPath(folder);
			Port = port == 0 ? FreePort() : port;
			listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
		}

		public void Start()
		{
			listener.Start();
			Task.Run(Serve);
		}

		async Task Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext c;
				try { c = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				string name = Uri.UnescapeDataString(c.Request.Url.AbsolutePath.TrimStart('/'));
				string path = Path.GetFullPath(Path.Combine(folder, name));
				if (!path.StartsWith(folder + Path.DirectorySeparatorChar) || !File.Exists(path))
				{
					c.Response.StatusCode = 404;
				}
				else
				{
					byte[] body = File.ReadAllBytes(path);
					c.Response.ContentLength64 = body.Length;
					c.Response.OutputStream.Write(body, 0, body.Length);
				}
				c.Response.Close();
			}
		}

		internal static int FreePort()
		{
			TcpListener l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}
	}
}
