using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the game anew through the example host, with requests sent to a loopback port and
// PlayerPrefs in a file of the tests' own, and catches what it prints.
static class Play
{
	public static readonly int port = FreePort();
	static StringWriter output;

	static Play()
	{
		Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + port);
		Environment.SetEnvironmentVariable("PLAYER_PREFS", Path.Combine(Path.GetTempPath(), "prefs-" + port + ".txt"));
	}

	// Nothing is stored and no session is open. Scripts start on the first command, so a test
	// may store values before it.
	public static void Launch(int level = 0)
	{
		PlayerPrefs.DeleteAll();
		FacebookAndroid.logout();
		output = new StringWriter();
		Console.SetOut(output);
		Program.Start();
		if (level != 0)
		{
			Application.LoadLevel(level);
			Engine.Frame(false);
		}
	}

	// Gives back what the game printed while it ran the commands.
	public static string Run(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands)
			Program.Command(command);
		return output.ToString().Substring(start);
	}

	// All that the game and the server stand-in printed since the launch.
	public static string Printed()
	{
		return output.ToString();
	}

	public static string Screen()
	{
		Run("screen");
		return Engine.Shown();
	}

	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int free = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return free;
	}
}
