using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the engine stand-in on the example's scenes and reads what it printed.</summary>
public abstract class SceneTest
{
    readonly StringWriter output = new StringWriter();

    protected SceneTest() => Console.SetOut(output);

    protected string Output => output.ToString();

    /// <summary>Starts on the scene with these saved values ("key=value") and nothing else saved.</summary>
    protected static void Start(int scene, params string[] saved)
    {
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, saved);
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
        Engine.Start(Scenes.Build, scene);
    }

    protected static void Seconds(float seconds) => Engine.Frames((int)(seconds * Engine.FramesPerSecond) + 1);

    protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    protected static bool Saved(string value) => Array.IndexOf(File.ReadAllLines(PlayerPrefs.path), value) >= 0;

    protected static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }
}
