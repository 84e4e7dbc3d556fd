using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine and drives the scenes that the host builds, with the host's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    static GameTest()
    {
        Scenes.register();
        Engine.echo = false;
    }

    protected GameTest()
    {
        Engine.reset();
        UnityEngine.Random.InitState(7);
    }

    public virtual void Dispose()
    {
        Assert.Empty(Engine.errors);
    }

    /// <summary>Runs host commands, one a line.</summary>
    protected static void run(params string[] lines)
    {
        foreach (var line in lines) Host.run(line);
    }

    protected static T find<T>(string name = null) where T : Component
    {
        return Engine.all().SelectMany(g => g.GetComponents<T>()).First(c => name == null || c.gameObject.name == name);
    }

    protected static string text(string name) { return find<Text>(name).text; }

    protected static bool active(string name) { return Engine.all().First(g => g.name == name).activeInHierarchy; }

    protected static bool logged(string line) { return Engine.log.Contains(line); }

    /// <summary>Starts a game server stand-in on a free loopback port and points the scenes at it.</summary>
    protected static WebApplication startServer(params string[] args)
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var app = GameServerApp.create(new[] { "--urls", url }.Concat(args).ToArray());
        app.StartAsync().Wait();
        Scenes.apiURL = url + "/";
        return app;
    }
}
