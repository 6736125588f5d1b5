using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using com.sytelor;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scene with a store server stand-in on a free port for each test, and reads the console.
/// </summary>
public abstract class Scene : IDisposable
{
    protected static readonly string Cases = Path.Combine(AppContext.BaseDirectory, "../../../../example/goods_cases.json");
    private readonly StringWriter _console = new();
    private readonly TextWriter _out = Console.Out;
    protected readonly StoreServer Server;

    protected Scene()
    {
        Console.SetOut(_console);
        TcpListener probe = new(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Server = Program.Start(port);
    }

    protected string Output => _console.ToString();
    protected static void Run(params string[] commands) => Array.ForEach(commands, Program.Run);
    protected static T Get<T>(string name) where T : class => Program.Find(name)?.GetComponent<T>();
    protected static string Text(string name) => Get<UILabel>(name).text;

    protected static string Json(string json)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, json);
        return path;
    }

    public void Dispose()
    {
        ModelManager.Logout();
        foreach (Transform t in Object.FindObjectsOfType<Transform>()) if (t.parent == null) Object.Destroy(t.gameObject);
        Server.Dispose();
        Application.isMobilePlatform = false;
        Console.SetOut(_out);
    }
}
