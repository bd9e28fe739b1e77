/*
 * Builds the objects of each named scene, wires their script fields, and records in Clicks what
 * each button name should run. Start installs Build as Host.BuildScene before the first Host.Load.
 * Later loads come from SceneManager.LoadScene through Host.Frame, which calls Load and so Build
 * again. Each GameObject registers itself in Host.Objects when created, so building the objects is
 * what fills the scene. A name that Build does not know yields an empty scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene that the scripts name, as loading its scene file would, with each script's
/// fields wired as the editor's inspector would wire them. Clicks holds what each button's OnClick
/// list calls.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keyed by the button object's name, which Program.Run takes from the second word of a click
    /// line. MenuButton sets the "Menu" entry again in each scene that has one.
    /// </summary>
    public static readonly Dictionary<string, Action> Clicks = new Dictionary<string, Action>();

    /// <summary>Hands the builder to the host and loads the first scene.</summary>
    public static void Start(string sceneName)
    {
        // This must come before Load, because Load calls BuildScene at once.
        Host.BuildScene = Build;
        Host.Load(sceneName);
    }

    static void Build(string sceneName)
    {
        // Load has already dropped the old objects, so entries from the previous scene would call
        // into behaviours that are no longer in it.
        Clicks.Clear();
        if (sceneName == "Main_Menu")
        {
            MainMenu();
        }
        else if (sceneName == "Levels" || sceneName == "Levels_Hard")
        {
            Levels(sceneName == "Levels_Hard");
        }
        else if (sceneName == "Tutorial")
        {
            new GameObject("Tutorial").AddComponent<Tutorial>().go = new GameObject("TutorialPanel");
            new GameObject("Level1").AddComponent<Tilting>();
            MenuButton(null);
        }
        else if (sceneName == "Credits")
        {
            MenuButton(null);
        }
    }

    static void MainMenu()
    {
        var easy = new GameObject("Easy").AddComponent<Button>();
        var hard = new GameObject("Hard").AddComponent<Button>();
        var start = new GameObject("Start").AddComponent<Button>().gameObject.AddComponent<StartGame>();
        foreach (var name in new[] { "Play", "Tutorial", "Credits", "Quit" })
        {
            new GameObject(name).AddComponent<Button>();
        }
        (start.EasyText, start.HardText) = (easy, hard);
        var select = new GameObject("Difficulty").AddComponent<Easy_Hard_Select>();
        (select.StartGameButton, select.EasyText, select.HardText) = (start, easy, hard);
        var menu = new GameObject("Menu").AddComponent<Scene_Switch>();
        start.Errorsfx = new GameObject("ErrorSound").AddComponent<AudioSource>();
        Clicks["Easy"] = select.EasySelected;
        Clicks["Hard"] = select.HardSelected;
        Clicks["Start"] = start.LoadLevel;
        Clicks["Play"] = menu.GotoMainScene;
        Clicks["Tutorial"] = menu.GotoTutorialScene;
        Clicks["Credits"] = menu.GotoCreditScene;
        Clicks["Quit"] = menu.QuitGame;
    }

    /// <summary>Levels_Hard is Levels with Tilting_HardMode for Tilting and SpawnToBeginning_HARD on the border.</summary>
    static void Levels(bool hard)
    {
        // The template is taken out of Host.Objects at once, so it never runs Awake, Start or
        // Update and Find cannot see it, yet Instantiate can still copy it. Its behaviours keep
        // started false, and the field-by-field copies inherit that, so each clone starts fresh.
        var pivotPrefab = Tilt(new GameObject("PivotPrefab"), hard);
        Host.Objects.Remove(pivotPrefab);
        // The ball starts at world (0, 6.5, 0), half a unit above Spawn1, which is Level1's (0, 5,
        // 0) plus (0, 1, 0).
        var ball = Make("Ball", 0f, 6.5f, 0f, null);
        ball.tag = "Player";
        var body = ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        Make("Ball Center", 0f, 0f, 0f, ball);
        var playerCam = Make("PlayerCam", 0f, 12f, -10f, null);
        playerCam.transform.rotation = Quaternion.Euler(new Vector3(30f, 0f, 0f));
        playerCam.AddComponent<CameraFollow>().followBall = true;
        var levelCams = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // LevelCam1 to LevelCam3 sit at x 0, 20 and 40, the x of Level1, Level2 and Pivot3,
            // and all three start inactive.
            levelCams[i] = Make("LevelCam" + (i + 1), 20f * i, 15f, -8f, null);
            levelCams[i].SetActive(false);
        }
        var errorSound = new GameObject("ErrorSound").AddComponent<AudioSource>();
        var jumpSound = new GameObject("JumpSound").AddComponent<AudioSource>();
        var portalSound = new GameObject("PortalSound").AddComponent<AudioSource>();

        // Each portal sits under its level with a Facing child that is offset by facing and turned
        // by yaw, and every portal shares the ball and PortalSound. For example, PortalB's Facing
        // is at (20, 5, 0) + (3, 1, 0) + (-1, 0, 0) = (22, 6, 0) while Level2 is untilted.
        PortalScript Portal(string name, float x, float y, float z, GameObject level, Vector3 facing, float yaw, float thrust)
        {
            var portal = Make(name, x, y, z, level).AddComponent<PortalScript>();
            portal.Facing = Make(name + "Facing", facing.x, facing.y, facing.z, portal.gameObject);
            portal.Facing.transform.rotation = Quaternion.Euler(new Vector3(0f, yaw, 0f));
            (portal.Player, portal.portalsfx, portal.Thrust) = (ball, portalSound, thrust);
            return portal;
        }

        var level1 = Tilt(Make("Level1", 0f, 5f, 0f, null), hard);
        var spawn1 = Make("Spawn1", 0f, 1f, 0f, level1);
        // Spawn1b, at Level1's local (4, 1, 3), is world (4, 6, 3) while Level1 is untilted.
        var checkpoint = Make("Checkpoint", 4f, 1f, 2f, level1).AddComponent<ChangeSpawnPoint>();
        checkpoint.NewSpawnPoint = Make("Spawn1b", 4f, 1f, 3f, level1);
        var launchPad = Make("LaunchPad", -3f, 0.5f, 0f, level1).AddComponent<LaunchRev>();
        (launchPad.projectile, launchPad.thrust, launchPad.directionZ, launchPad.jumpsfx) = (body, 10f, 2f, jumpSound);
        var pusher = Make("Pusher", 2f, 1f, -3f, level1).AddComponent<PusherScript>();
        (pusher.MoveXAxis, pusher.EndingPos, pusher.Speed) = (true, new Vector3(3f, 0f, 0f), 1f);
        var portalA = Portal("PortalA", 0f, 1f, -4f, level1, new Vector3(0f, 0f, 1f), 0f, 5f);

        var level2 = Tilt(Make("Level2", 20f, 5f, 0f, null), hard);
        var spawn2 = Make("Spawn2", 0f, 1f, 0f, level2);
        var portalB = Portal("PortalB", 3f, 1f, 0f, level2, new Vector3(-1f, 0f, 0f), 270f, 4f);
        var badBall = Make("BadBall", -3f, 1f, 2f, level2);
        badBall.AddComponent<ParticleSystem>();
        var bad = badBall.AddComponent<BadBall>();
        (bad.myObject, bad.Bball, bad.NextPos, bad.ErrorSound) = (ball, badBall, spawn2.transform.position, errorSound);
        var portalC = Portal("PortalC", 0f, 1f, 4f, level2, new Vector3(0f, 0f, -1f), 180f, 3f);

        // The tilting script goes on Pivot3, and Level3 sits at its origin with no tilt script of
        // its own. Level3, not Pivot3, is the object handed to the other scripts.
        var level3 = Make("Level3", 0f, 0f, 0f, Tilt(Make("Pivot3", 40f, 5f, 0f, null), hard));
        var pivotHandler = level3.AddComponent<Level3PivotHandler>();
        (pivotHandler.PlayerBall, pivotHandler.parentPivotPrefab) = (ball, pivotPrefab);
        var spawn3 = Make("Spawn3", 0f, 1f, 0f, level3);
        var portalD = Portal("PortalD", 2f, 1f, 0f, level3, new Vector3(0f, 1f, 0f), 90f, 6f);
        Make("PivotSwitch", -2f, 1f, 0f, level3).AddComponent<ChangePivotOnCollision>().LevelObject = level3;
        Make("Goal", 0f, 1f, 4f, level3).AddComponent<End_Level>();
        // LevelSelect3 starts inactive, so StartFresh skips its BugTestLevelSelect until an
        // activate line turns it on. Its Awake and Start then run at the start of that same frame.
        var levelSelect = Make("LevelSelect3", 40f, 0f, 0f, null);
        levelSelect.SetActive(false);
        var bugTest = levelSelect.AddComponent<BugTestLevelSelect>();
        (bugTest.PlayerBall, bugTest.SpawnPoint, bugTest.levelcam) = (ball, spawn3, levelCams[2]);

        (portalA.otherPortal, portalA.NextLevelCamera, portalA.NextSpawnPoint) = (portalB, levelCams[1], spawn2);
        // Only PortalA and PortalC get a next camera and spawn; PortalB and PortalD name just
        // their partner.
        portalB.otherPortal = portalA;
        (portalC.otherPortal, portalC.NextLevelCamera, portalC.NextSpawnPoint, portalC.Level3LevelMakeup) = (portalD, levelCams[2], spawn3, level3);
        portalD.otherPortal = portalC;

        var customLevel = Make("Level4", 0f, 0f, 0f, Tilt(Make("Pivot4", 60f, 5f, 0f, null), hard)).AddComponent<CustomPivotingLEvel>();
        (customLevel.Player, customLevel.PivotPointPreFab) = (ball, pivotPrefab);

        var border = Make("Border", 0f, 0f, 0f, null);
        // dynamic lets the tuple assignments below set the same-named fields on whichever reset
        // script was added. The names are bound at run time, so a field missing from that script
        // fails only when this line runs.
        dynamic reset = hard ? border.AddComponent<SpawnToBeginning_HARD>() : (dynamic)border.AddComponent<SpawnToBeginning>();
        (reset.SpawnPoint, reset.myObject, reset.Errorsfx) = (spawn1, ball, errorSound);
        (reset.Level1LevelMakeup, reset.Level2LevelMakeup, reset.Level3LevelMakeup) = (level1, level2, level3);
        (checkpoint.BorderOfLevel, checkpoint.Player) = (border, ball);
        var fallCheck = ball.AddComponent<CheckYLevel>();
        (fallCheck.CurrentCheckPoint, fallCheck.Errorsfx) = (spawn1, errorSound);
        (fallCheck.Level1LevelMakeup, fallCheck.Level2LevelMakeup, fallCheck.Level3LevelMakeup) = (level1, level2, level3);
        var cameraSwitch = ball.AddComponent<SwitchCamera>();
        (cameraSwitch.PlayerCam, cameraSwitch.LevelCam) = (playerCam, levelCams[0]);

        // Controls is the parent of the Menu button made below, so that button can be found and
        // clicked only while Controls is active.
        var controls = new GameObject("Controls");
        new GameObject("Pause").AddComponent<Pause_StartX>().ControlsCanvas = controls;
        MenuButton(controls);
    }

    /// <summary>
    /// The parent is set first, while the new object is still at the origin, so the coordinates
    /// become local to the parent. For example, Spawn1's (0, 1, 0) under Level1 at (0, 5, 0) is
    /// world (0, 6, 0).
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, GameObject parent)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y, z);
        return made;
    }

    static GameObject Tilt(GameObject level, bool hard)
    {
        if (hard)
        {
            level.AddComponent<Tilting_HardMode>();
        }
        else
        {
            level.AddComponent<Tilting>();
        }
        return level;
    }

    static void MenuButton(GameObject parent)
    {
        var menu = Make("Menu", 0f, 0f, 0f, parent);
        menu.AddComponent<Button>();
        Clicks["Menu"] = menu.AddComponent<Scene_Switch>().GotoMenuScene;
    }
}
