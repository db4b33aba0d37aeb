using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene as play/ builds it, in a fresh data folder, and gives it the player's commands;
/// what the scene prints is captured.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly string data = Directory.CreateTempSubdirectory().FullName;
    readonly StringWriter output = new StringWriter();
    readonly TextWriter stdout = Console.Out;

    protected SceneTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", data);
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(stdout);
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", null);
        Directory.Delete(data, true);
    }

    /// <summary>Loads the scene and returns what its first frame printed.</summary>
    protected string Load(string scene, int seed = 1) => Printed(() => Player.Load(scene, seed));

    /// <summary>Runs the commands and returns what they printed.</summary>
    protected string Run(params string[] lines) => Printed(() => Array.ForEach(lines, Player.Command));

    string Printed(Action action)
    {
        int start = output.GetStringBuilder().Length;
        action();
        return output.ToString().Substring(start);
    }

    protected static GameObject Obj(string name) => Engine.Objects.First(g => g.name == name);

    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();

    protected static object Field(object target, string name) =>
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

    protected static float X(string name) => Obj(name).transform.localPosition.x;
}
