/*
 * Each test starts from a named scene and plays command lines of the kind Program.Run accepts. It
 * then checks positions, rotations, velocities, active flags, button colours, the time scale and
 * what played. Timings count frames: in Host.Frame each frame is 1/60 s of real time and
 * timeScale/60 of game time. Host.Load clears objects and routines but not Time.timeScale,
 * Host.QuitRequested or UI.Deaths. The tests that check these values therefore either expect the
 * game to set them or read or reset them first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>One test for each thing the game does, run as the example runs it.</summary>
public class GameTests
{
    /// <summary>
    /// These are the objects that carry a tilting script: Level1 and Level2 themselves, and the
    /// pivots that Level3 and Level4 hang from.
    /// </summary>
    static readonly string[] Levels = { "Level1", "Level2", "Pivot3", "Pivot4" };

    static Color Colour(string button) => Get<Button>(button).colors.normalColor;

    [Fact]
    public void ChoosingADifficultyHighlightsItAndRestoresTheOther()
    {
        Scene("Main_Menu", "click Easy");
        // Easy is expected to set LevelSelect to 1 and Hard to 2, each turning the other button
        // back to white.
        Assert.Equal((Color.cyan, Color.white, 1), (Colour("Easy"), Colour("Hard"), Get<StartGame>("Start").LevelSelect));
        Do("click Hard");
        Assert.Equal((Color.white, Color.cyan, 2), (Colour("Easy"), Colour("Hard"), Get<StartGame>("Start").LevelSelect));
    }

    [Fact]
    public void StartingWithNothingChosenFlashesRedForHalfASecondThenEasyLoadsLevels()
    {
        Scene("Main_Menu", "click Start");
        Assert.Equal(("Main_Menu", Color.red, Color.red), (Host.SceneName, Colour("Easy"), Colour("Hard")));
        Sounded("ErrorSound", 0.85f, 1f);
        // 25 frames at 1/60 s are about 0.42 s, short of half a second, so Easy must still be red.
        // Five more frames make 30, exactly 0.5 s, by which point both buttons must be white
        // again.
        Do("wait 25");
        Assert.Equal(Color.red, Colour("Easy"));
        Do("wait 5");
        Assert.Equal((Color.white, Color.white), (Colour("Easy"), Colour("Hard")));
        Do("click Easy", "click Start");
        Assert.Equal("Levels", Host.SceneName);
    }

    [Fact]
    public void ScreensSwitchAndQuitEndsTheProgram()
    {
        Scene("Main_Menu", "click Play");
        Assert.Equal("Levels", Host.SceneName);
        // In Levels, the Menu button is a child of Controls, and Run clicks only what Find
        // returns. Escape is held first because the pause test expects it to show Controls.
        Do("hold Escape 1", "click Menu");
        Assert.Equal(("Main_Menu", 1f), (Host.SceneName, Time.timeScale));
        Do("click Tutorial");
        Assert.Equal("Tutorial", Host.SceneName);
        Do("click Menu", "click Credits");
        Assert.Equal("Credits", Host.SceneName);
        Do("click Menu");
        Assert.Equal(("Main_Menu", 1f), (Host.SceneName, Time.timeScale));
        // QuitRequested is static and survives scene loads, so it is cleared here to show that
        // this click is what sets it.
        Host.QuitRequested = false;
        Do("click Quit");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void HoldingATiltsEveryLevelToItsLimitAndREasesThemBack()
    {
        Scene("Levels", "hold A 30");
        Assert.All(Levels, level => Near(new Vector3(0f, 0f, 10.5f), Get(level).transform.eulerAngles));
        Do("hold R 1", "wait 60");
        // Here z is the quaternion's component, not an angle: the range ±0.02 allows about ±2.3
        // degrees about z, since 2·asin(0.02) ≈ 2.29°.
        Assert.All(Levels, level => Assert.InRange(Get(level).transform.rotation.z, -0.02f, 0.02f));
    }

    static void AssertRespawnedAt(Vector3 spawn)
    {
        Near(spawn, Get("Ball").transform.position);
        Near(Vector3.zero, Get<Rigidbody>("Ball").velocity);
        // Level3's world rotation includes Pivot3's tilt, so this also checks the pivot.
        Assert.All(new[] { "Level1", "Level2", "Level3" }, level => Near(Vector3.zero, Get(level).transform.eulerAngles));
        Sounded("ErrorSound", 0.85f, 1f);
    }

    [Fact]
    public void FallingOrGRespawnsAtTheCheckpointWithTheLevelsLevel()
    {
        Scene("Levels", "hold A 30");
        Get<Rigidbody>("Ball").velocity = new Vector3(1f, 2f, 3f);
        // The spawn is read while Level1 is still tilted, and the ball is expected there even
        // though the levels end up level.
        var tiltedSpawn = Get("Spawn1").transform.position;
        Do("move 0 -1 0");
        AssertRespawnedAt(tiltedSpawn);
        Do("hold S 10", "move 5 8 5");
        tiltedSpawn = Get("Spawn1").transform.position;
        Do("hold G 1");
        AssertRespawnedAt(tiltedSpawn);
    }

    [Fact]
    public void ACheckpointMovesBothTheBorderAndTheFallRespawn()
    {
        Scene("Levels", "touch Checkpoint", "hold A 30");
        var tiltedSpawn = Get("Spawn1b").transform.position;
        Do("touch Border");
        AssertRespawnedAt(tiltedSpawn);
        Do("move 0 -1 0");
        // (4, 6, 3) is Level1's (0, 5, 0) plus Spawn1b's local (4, 1, 3), read with the level
        // untilted after the previous respawn.
        AssertRespawnedAt(new Vector3(4f, 6f, 3f));
    }

    [Fact]
    public void TheLaunchPadGivesExactlyItsImpulse()
    {
        Scene("Levels");
        Get<Rigidbody>("Ball").velocity = new Vector3(5f, -5f, 5f);
        Do("touch LaunchPad");
        // The earlier (5, -5, 5) is expected to vanish entirely. With the default mass of 1,
        // thrust 10 and directionZ 2 pass through AddForce unchanged.
        Assert.Equal(new Vector3(0f, 10f, 2f), Get<Rigidbody>("Ball").velocity);
        Sounded("JumpSound", 1.85f, 2f);
    }

    [Fact]
    public void PortalsSendTheBallToThePartnersFacingAndLaunchIt()
    {
        Scene("Levels", "touch PortalA");
        var ball = Get("Ball");
        // This is PortalB's Facing: (20, 5, 0) + (3, 1, 0) + (-1, 0, 0).
        Near(new Vector3(22f, 6f, 0f), ball.transform.position);
        Near(new Vector3(0f, 270f, 0f), ball.transform.eulerAngles);
        // PortalB's thrust of 4 acts along a yaw of 270 degrees, which turns +z to -x. PortalA's
        // own thrust of 5 plays no part.
        Near(new Vector3(-4f, 0f, 0f), ball.GetComponent<Rigidbody>().velocity);
        Assert.Equal((Get("LevelCam2"), Get("Spawn2")), (ball.GetComponent<SwitchCamera>().LevelCam, ball.GetComponent<CheckYLevel>().CurrentCheckPoint));
        Sounded("PortalSound", 1f, 1f);
        Do("touch PortalB");
        Near(new Vector3(22f, 6f, 0f), ball.transform.position);
        // PortalB has no next spawn, so it is expected to move nothing and play nothing.
        Assert.Empty(Host.Played);
        Do("hold W 10", "touch PortalC");
        var pivot = Get("Level3").transform.parent;
        Assert.Equal("PivotPrefab(Clone)", pivot.gameObject.name);
        Assert.DoesNotContain(Host.Objects, o => o.name == "Pivot3");
        // Nothing integrates velocity, so the ball is still at (22, 6, 0), and the new pivot is
        // expected there.
        Near(new Vector3(22f, 6f, 0f), pivot.position);
        Near(Vector3.zero, pivot.eulerAngles);
        Near(Get("PortalDFacing").transform.position, ball.transform.position);
        Near(new Vector3(-4f, 6f, 0f), ball.GetComponent<Rigidbody>().velocity);
        Assert.Equal((Get("LevelCam3"), Get("Spawn3")), (ball.GetComponent<SwitchCamera>().LevelCam, ball.GetComponent<CheckYLevel>().CurrentCheckPoint));
    }

    [Fact]
    public void ThePusherGoesToItsEndAndComesBack()
    {
        Scene("Levels", "hold A 30", "wait 30");
        Near(new Vector3(3f, 1f, -3f), Get("Pusher").transform.localPosition, 0.03f);
        Do("wait 60");
        Near(new Vector3(2f, 1f, -3f), Get("Pusher").transform.localPosition, 0.03f);
        // A GameObject made here registers in Host.Objects itself, and its script gets Awake and
        // Start at the start of the next frame.
        var reversed = new GameObject("Reversed").AddComponent<PusherScript>();
        (reversed.MoveXAxis, reversed.EndingPos, reversed.Speed) = (true, new Vector3(1f, 0f, 0f), -1f);
        Do("wait 90");
        Near(new Vector3(0.5f, 0f, 0f), reversed.transform.localPosition, 0.1f);
    }

    [Fact]
    public void SpaceSwapsCamerasAndANewLevelCameraShowsAtOnce()
    {
        Scene("Levels", "hold Space 1");
        Assert.Equal((true, false), (Get("LevelCam1").activeSelf, Get("PlayerCam").activeSelf));
        Do("touch PortalA");
        // The portal is expected to switch the shown level camera while the level view is on.
        Assert.Equal((false, true), (Get("LevelCam1").activeSelf, Get("LevelCam2").activeSelf));
        Do("hold Space 1");
        Assert.Equal((false, true), (Get("LevelCam2").activeSelf, Get("PlayerCam").activeSelf));
    }

    static void AssertLooksAtTheBall()
    {
        var camera = Get("PlayerCam").transform;
        // The camera's forward vector is its rotation applied to +z, compared against the unit
        // vector toward Ball Center.
        var forward = camera.rotation * new Vector3(0f, 0f, 1f);
        var toBall = System.Numerics.Vector3.Normalize(new System.Numerics.Vector3(
            Get("Ball Center").transform.position.x - camera.position.x,
            Get("Ball Center").transform.position.y - camera.position.y,
            Get("Ball Center").transform.position.z - camera.position.z));
        Near(new Vector3(toBall.X, toBall.Y, toBall.Z), forward);
    }

    [Fact]
    public void TheCameraFollowsTheBallUntilF()
    {
        Scene("Levels", "move 3 1 4", "wait 1");
        AssertLooksAtTheBall();
        Do("hold F 1");
        // (30, 0, 0) is the pitch that Scenes gives PlayerCam when it builds the scene.
        Near(new Vector3(30f, 0f, 0f), Get("PlayerCam").transform.eulerAngles);
        Do("hold F 1", "move -6 2 1");
        AssertLooksAtTheBall();
    }

    [Fact]
    public void EscapePausesWithoutTiltAndResumes()
    {
        Scene("Levels", "hold Escape 1");
        Assert.Equal((true, 0f), (Get("Controls").activeSelf, Time.timeScale));
        Do("hold A 10");
        Near(Vector3.zero, Get("Level1").transform.eulerAngles);
        Do("hold Escape 1");
        Assert.Equal((false, 1f), (Get("Controls").activeSelf, Time.timeScale));
    }

    [Fact]
    public void TheTutorialFreezesUntilEnterIsReleased()
    {
        Scene("Tutorial", "hold A 10");
        Assert.Equal((true, 0f), (Get("TutorialPanel").activeSelf, Time.timeScale));
        Near(Vector3.zero, Get("Level1").transform.eulerAngles);
        Do("hold Return 1");
        Assert.Equal((false, 1f), (Get("TutorialPanel").activeSelf, Time.timeScale));
        Do("hold A 10");
        Near(new Vector3(0f, 0f, 5f), Get("Level1").transform.eulerAngles);
        // The time scale is frozen by hand, and a later Return is expected to leave it frozen.
        Time.timeScale = 0f;
        Do("hold Return 1");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void TheGoalReturnsToTheMenuUnfrozen()
    {
        Scene("Levels", "hold Escape 1", "touch Goal");
        Assert.Equal(("Main_Menu", 1f), (Host.SceneName, Time.timeScale));
    }

    [Fact]
    public void TheBadBallHidesTheBallForOneRealSecond()
    {
        // UI.Deaths is static and keeps counts from earlier tests, so it is read first.
        int deaths = UI.Deaths;
        Scene("Levels", "touch BadBall");
        Assert.Equal(new[] { "ErrorSound", "BadBall" }, Host.Played.Select(p => p.Source.gameObject.name));
        // The sound comes first, and entry 1 is BadBall's particle system.
        Assert.IsType<ParticleSystem>(Host.Played[1].Source);
        Do("wait 30");
        // At time scale 0 the game clock stops, while real time still advances 1/60 s per frame.
        // After 30 frames, 0.5 s has passed and the ball is still hidden.
        Assert.Equal((false, 0f), (Get("Ball").activeSelf, Time.timeScale));
        Do("wait 40");
        // 70 frames are about 1.17 s of real time, past the one real second.
        Assert.Equal((true, 1f, deaths + 1), (Get("Ball").activeSelf, Time.timeScale, UI.Deaths));
        // This is Level2's (20, 5, 0) plus Spawn2's (0, 1, 0), the NextPos that Scenes wires.
        Near(new Vector3(20f, 6f, 0f), Get("Ball").transform.position);
    }

    [Fact]
    public void ThePivotSwitchTurnsLevel3AboutTheBall()
    {
        Scene("Levels", "hold W 10", "move 40 6.5 0", "touch PivotSwitch");
        var pivot = Get("Level3").transform.parent;
        Assert.Equal("PivotPrefab(Clone)", pivot.gameObject.name);
        Assert.DoesNotContain(Host.Objects, o => o.name == "Pivot3");
        // The new pivot is expected to keep the 5 degrees that hold W 10 gave Pivot3.
        Near(new Vector3(5f, 0f, 0f), pivot.eulerAngles);
        Do("hold A 10");
        Near(new Vector3(40f, 6.5f, 0f), pivot.position);
        Near(new Vector3(5f, 0f, 5f), Get("Level3").transform.eulerAngles);
    }

    [Fact]
    public void AfterFiveSecondsLevel4IsRepivotedAboutTheBallEveryFrame()
    {
        // 290 frames are about 4.83 s, under five seconds; the 20 more make 310 frames, about 5.17
        // s.
        Scene("Levels", "wait 290");
        Assert.Equal("Pivot4", Get("Level4").transform.parent.gameObject.name);
        Do("wait 20");
        var pivot = Get("Level4").transform.parent;
        Assert.Equal("PivotPrefab(Clone)", pivot.gameObject.name);
        // (0, 6.5, 0) is the ball's starting point, since nothing moves it.
        Near(new Vector3(0f, 6.5f, 0f), pivot.position);
        Do("move 61 6 1");
        Assert.NotSame(pivot, Get("Level4").transform.parent);
        Near(new Vector3(61f, 6f, 1f), Get("Level4").transform.parent.position);
        // Destroy removes the old clone at the end of the frame, so only one clone remains.
        Assert.Single(Host.Objects, o => o.name == "PivotPrefab(Clone)");
    }

    [Fact]
    public void TheLevelSelectPutsTheBallAtLevel3()
    {
        Scene("Levels");
        Get<Rigidbody>("Ball").velocity = new Vector3(1f, 2f, 3f);
        // LevelSelect3 is inactive, so only activate can reach it.
        Do("activate LevelSelect3");
        // This is Pivot3's (40, 5, 0) plus Level3's (0, 0, 0) plus Spawn3's (0, 1, 0).
        Near(new Vector3(40f, 6f, 0f), Get("Ball").transform.position);
        Near(Vector3.zero, Get<Rigidbody>("Ball").velocity);
        Assert.Equal((Get("LevelCam3"), Get("Spawn3")), (Get<SwitchCamera>("Ball").LevelCam, Get<CheckYLevel>("Ball").CurrentCheckPoint));
    }
}
