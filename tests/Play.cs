using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example does: its scenes and its typed commands.</summary>
static class Play
{
    public static void Scene(string sceneName, params string[] commands)
    {
        Time.timeScale = 1f;
        Host.Played.Clear();
        Scenes.Start(sceneName);
        Do(commands);
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Assert.Null(Program.Run(command));
        }
    }

    public static GameObject Get(string name) => Host.Objects.First(o => o.name == name);

    public static T Get<T>(string name) => Get(name).GetComponent<T>();

    public static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
    {
        Assert.True(System.Math.Abs(expected.x - actual.x) <= tolerance && System.Math.Abs(expected.y - actual.y) <= tolerance
            && System.Math.Abs(expected.z - actual.z) <= tolerance,
            $"expected ({expected.x}, {expected.y}, {expected.z}), got ({actual.x}, {actual.y}, {actual.z})");
    }

    /// <summary>The one sound played, and its pitch within the range.</summary>
    public static void Sounded(string source, float lowest, float highest)
    {
        var (played, pitch) = Assert.Single(Host.Played, p => p.Source is AudioSource);
        Assert.Equal(source, played.gameObject.name);
        Assert.InRange(pitch, lowest, highest);
        Host.Played.Clear();
    }
}
