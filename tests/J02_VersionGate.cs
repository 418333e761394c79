/*
 * Drives the version check in the First scene against three servers: the default one, whose
 * version equals the app's, passes to Title after a further fade; a file server holding a newer
 * version shows the update panel; and a missing folder or a server that never answers shows the
 * error canvas while First stays active.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class J02_VersionGate : TestWorld
{
	[Fact]
	public void TheServerVersionEqualToTheAppsLeadsToTitleAfterTheFade()
	{
		StartFromFirst();
		Host.Frame(200);
		Assert.True(VersionCheck.isLoading && VersionCheck.isLatestVersion);
		Assert.Equal("First", ActiveScene);
		Host.Frame(200);
		Assert.Equal("Title", ActiveScene);
	}

	[Fact]
	public void ANewerServerVersionShowsTheUpdatePanelAndNoServerTheErrorCanvas()
	{
		var server = Path.Combine(Host.DataPath, "server");
		Directory.CreateDirectory(Path.Combine(server, "Android"));
		// The check reads an Android/LatestVersion file under the server URL; here it holds a
		// version and build that must count as newer than the app's.
		File.WriteAllText(Path.Combine(server, "Android", "LatestVersion"), "Version:1.0.1\nBuild:2\n");
		StartFromFirst(new Uri(server).AbsoluteUri);
		Host.Frame(400);
		Assert.Equal("First", ActiveScene);
		Assert.True(GameObject.Find("Canvas/UpdatePanel") != null);
		Assert.True(GameObject.Find("Canvas/CautionPanel") == null);

		Restart();
		StartFromFirst(new Uri(Path.Combine(Host.DataPath, "nowhere")).AbsoluteUri);
		Host.Frame(400);
		Assert.Equal("First", ActiveScene);
		Assert.True(GameObject.Find("ErrorCanvas(Clone)") != null);
	}

	[Fact]
	public void AServerThatDoesNotAnswerShowsTheErrorCanvasAfterTenSeconds()
	{
		var server = new TcpListener(IPAddress.Loopback, 0);
		server.Start();
		try
		{
			// The listener is started but never accepts, so the request connects yet gets no reply
			// and can only end by the check's own time limit.
			StartFromFirst("http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/");
			// Frames run with short sleeps for up to 12 real seconds, a margin over the ten named
			// in the test, and the loop stops as soon as the canvas appears.
			for (float end = Time.realtimeSinceStartup + 12f; Time.realtimeSinceStartup < end && GameObject.Find("ErrorCanvas(Clone)") == null; Thread.Sleep(15)) Host.Frame();
			Assert.True(GameObject.Find("ErrorCanvas(Clone)") != null);
		}
		finally { server.Stop(); }
	}
}
