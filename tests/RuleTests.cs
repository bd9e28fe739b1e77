/*
 * Checks the tilt limits and easing back, the time-scale gate, hard-mode respawn, the portal
 * cooldown, the pusher's turns and closing the tutorial. Each test starts a scene through Play,
 * sends typed commands, then reads object state from Host.
 */
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules and branches that the game rests on.</summary>
public class RuleTests
{
    [Theory]
    [InlineData("A", 0f, 10.5f)]
    [InlineData("D", 0f, 350.5f)]
    [InlineData("W", 15.5f, 0f)]
    [InlineData("S", 350.5f, 0f)]
    public void EachTiltKeyStopsAtItsLimitAndREaseBackStopsWithin002(string key, float x, float z)
    {
        // Forty holds go past the limit, so the angles read back are the stop angles; D's z of
        // 350.5 is -9.5 degrees.
        Scene("Levels", $"hold {key} 40");
        Near(new Vector3(x, 0f, z), Get("Level1").transform.eulerAngles);
        Do("hold R 1", "wait 60");
        var rotation = Get("Level1").transform.rotation;
        // These are quaternion components, so the leftover tilt after easing back must lie in this
        // narrow band.
        Assert.InRange(System.Math.Abs(rotation.x + rotation.z), 0.015f, 0.02f);
    }

    [Fact]
    public void NothingTiltsWhileTheTimeScaleIsNotOne()
    {
        Scene("Levels");
        // This is set after Scene, which resets the time scale to 1.
        Time.timeScale = 0.5f;
        Do("hold A 10");
        Near(Vector3.zero, Get("Level1").transform.eulerAngles);
    }

    [Fact]
    public void HardModeRespawnsThroughItsOwnComponents()
    {
        Scene("Main_Menu", "click Hard", "click Start", "touch Checkpoint", "hold A 30");
        Assert.Equal("Levels_Hard", Host.SceneName);
        // The hard level has no Tilting component, yet it still tilts and resets below.
        Assert.Null(Get<Tilting>("Level1"));
        var spawn = Get("Spawn1b").transform.position;
        Do("touch Border");
        Near(spawn, Get("Ball").transform.position);
        Near(Vector3.zero, Get("Level1").transform.eulerAngles);
        Do("hold D 10");
        // The spawn is read again after the D hold, so the comparison uses its current position.
        spawn = Get("Spawn1b").transform.position;
        Do("hold G 1");
        Near(spawn, Get("Ball").transform.position);
        Near(Vector3.zero, Get("Level2").transform.eulerAngles);
    }

    [Fact]
    public void APortalIgnoresTheBallForOneSecondAfterItArrives()
    {
        // The touch at 55 falls inside the cooldown and moves nothing; at 60 it teleports.
        Scene("Levels", "touch PortalA", "wait 55", "touch PortalB");
        Near(new Vector3(22f, 6f, 0f), Get("Ball").transform.position);
        Do("wait 5", "touch PortalB");
        Near(new Vector3(0f, 6f, -3f), Get("Ball").transform.position);
        Near(new Vector3(-4f, 0f, 5f), Get<Rigidbody>("Ball").velocity);
    }

    [Theory]
    [InlineData(true, 3f, 2.5f, -3f)]
    [InlineData(false, -4f, 2f, -3.5f)]
    public void ThePusherTurnsAtBothEndsOnEitherAxis(bool alongX, float end, float middleX, float middleZ)
    {
        Scene("Levels");
        var pusher = Get<PusherScript>("Pusher");
        (pusher.MoveXAxis, pusher.EndingPos) = (alongX, new Vector3(end, 0f, end));
        Do("wait 90");
        // The pusher reads the same middle position at 90 and at 150, so it has turned back at an
        // end.
        Near(new Vector3(middleX, 1f, middleZ), pusher.transform.localPosition, 0.1f);
        Do("wait 60");
        Near(new Vector3(middleX, 1f, middleZ), pusher.transform.localPosition, 0.1f);
    }

    [Fact]
    public void KeypadEnterAlsoEndsTheTutorial()
    {
        Scene("Tutorial", "hold KeypadEnter 1");
        Assert.Equal((false, 1f), (Get("TutorialPanel").activeSelf, Time.timeScale));
    }
}
