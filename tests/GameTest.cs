using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one scene per process: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test has its own PlayerPrefs file, no promotion server, and reads what the game prints.</summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
        Console.SetOut(output);
        PlayerLoop.Reset();
    }

    /// <summary>Builds the scene as the start does and runs the commands.</summary>
    protected void Launch(params string[] commands)
    {
        Scene.Build();
        Run(commands);
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    /// <summary>What was printed since the last call.</summary>
    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static string Text(string name) => Get<TextMesh>(name).text;

    public virtual void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
