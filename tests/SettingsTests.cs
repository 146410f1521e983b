/*
 * Runs the game's ad-settings download against a real service and against a port where nothing
 * listens. The first test starts AdsSettings.dll on a free loopback port, waits for its first
 * output line, points WWW_HOST at it, and kills the process whatever the outcome.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
    [Fact]
    public void TheFirstSceneFillsTheAdSettingsFromTheService()
    {
        // Binding to port 0 lets the system pick a free port, which is read and then released for
        // the service to take.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        string service = Path.Combine(AppContext.BaseDirectory, "AdsSettings.dll");
        using var process = Process.Start(new ProcessStartInfo("dotnet", $"\"{service}\" {port}") { RedirectStandardOutput = true });
        try
        {
            // Reading one line blocks until the service writes, which counts as ready before the
            // scene requests the settings.
            process.StandardOutput.ReadLine();
            Environment.SetEnvironmentVariable("WWW_HOST", "127.0.0.1:" + port);
            Game.Start("StartMenu");
            Game.Wait(0.1f);
            Assert.Equal("admob unity", Adds.intMap["interstetial1"]);
            Assert.Equal("chartboost startapp", Adds.intMap["interstetial3"]);
            Assert.True(Logged("interstetial3"));
        }
        finally
        {
            process.Kill();
        }
    }

    [Fact]
    public void WithNothingListeningTheErrorIsLoggedAndTheSettingsStay()
    {
        Adds.intMap["interstetial1"] = "admob";
        // WWW_HOST still names the closed port set by GameTest, so the download fails and is
        // logged, and the preset interstetial1 stays the only entry.
        Game.Start("StartMenu");
        Game.Wait(0.1f);
        Assert.True(Logged("WWW Error: "));
        Assert.Equal("admob", Assert.Single(Adds.intMap).Value);

        // Main and the menu start with the default network where a setting is missing.
        Game.Tap("StartBTN");
        Assert.Equal(2, Engine.Log.Count(line => line == "AdMob: interstitial shown"));
        Game.Start("StartSceneAnimation");
        Assert.False(Logged("KeyNotFoundException"));
    }
}
