// Test helper: starts the game as the example does, runs frames, and starts the server stand-in.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ObveZa.Example;
using ObveZa.Server;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public static GameServer server;
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "obveza-tests-" + Environment.ProcessId + ".json");

	// A fresh install: no saved preferences, then the start in Title.
	public static void Start()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		File.Delete(prefs);
		NoServer();
		Scenes.Start();
	}

	public static void Frames(int count)
	{
		for(int i = 0; i < count; i++) Engine.Step(1f / 30f);
	}

	// Runs frames until the condition holds, for at most ten seconds.
	public static void Until(Func<bool> condition)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while(!condition() && clock.Elapsed.TotalSeconds < 10) { Engine.Step(1f / 30f); Thread.Sleep(1); }
		Assert.True(condition());
	}

	public static T Find<T>(string path) where T : class
	{
		return GameObject.Find(path).GetComponent<T>();
	}

	static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	// A new server stand-in on a free loopback port, which the game is pointed at.
	public static GameServer Serve()
	{
		if(server != null) server.Stop();
		string address = "http://127.0.0.1:" + FreePort();
		server = new GameServer(address + "/");
		server.Start();
		Environment.SetEnvironmentVariable("OBVEZA_SERVER", address);
		return server;
	}

	// A loopback port where nothing listens.
	public static void NoServer()
	{
		Environment.SetEnvironmentVariable("OBVEZA_SERVER", "http://127.0.0.1:" + FreePort());
	}
}
