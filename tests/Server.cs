using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// Starts the web-server stand-in (stubs/GameServer) once for the test run on a free loopback
/// port, and points http_proxy at it before any request is made, so the hosts the scripts name
/// reach it and no test reaches an outside host.
/// </summary>
public static partial class Scene
{
	static Process server;

	public static void Server()
	{
		if (server != null) return;
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string config = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
		string dll = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/GameServer/bin", config, "net10.0/GameServer.dll"));
		server = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --urls http://127.0.0.1:" + port) { UseShellExecute = false, RedirectStandardOutput = true });
		server.OutputDataReceived += (s, e) => { };
		server.BeginOutputReadLine();
		AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { server.Kill(); } catch (Exception) { } };
		Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
		Environment.SetEnvironmentVariable("no_proxy", "");
		for (int i = 0; i < 200; i++)
		{
			try { using (new TcpClient("127.0.0.1", port)) return; }
			catch (SocketException) { System.Threading.Thread.Sleep(50); }
		}
		throw new InvalidOperationException("the web-server stand-in did not start");
	}
}
