/*
 * Builds the main menu through Scenes.Start and prints its state. It then reads standard input one
 * line at a time, runs each line as frames on Host, and prints either Run's complaint or the new
 * state. Host.QuitRequested is checked before each read, so a Quit click ends the loop without
 * waiting for another line. State empties Host.Played, so each printout lists only what played
 * since the previous one. A rejected line prints no state, which leaves its sounds for the next
 * printout.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The example: does the host's part for the scripts. It builds the scenes (Scenes.cs), runs frames
/// on the stand-in and plays the commands typed on standard input, one a line, printing the state
/// after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Start("Main_Menu");
        Console.WriteLine(State());
        for (string line; !Host.QuitRequested && (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Run(line) ?? State());
        }
        Console.WriteLine("quits");
    }

    /// <summary>Plays one command; returns what is wrong with it, or null once it has run.</summary>
    public static string Run(string line)
    {
        // Repeated spaces give no empty words. A blank line leaves words empty, so FirstOrDefault
        // is null, no case matches and the line is rejected.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var ball = GameObject.Find("Ball");
        // Find returns only objects active in the hierarchy, so touch and click cannot reach
        // inactive ones. For that reason activate searches Host.Objects itself.
        var target = words.Length == 2 ? GameObject.Find(words[1]) : null;
        // Words that are not numbers become NaN, which move rejects: "move 1 x 2" gives [1, NaN,
        // 2]. The invariant culture reads "1.5" the same in every locale.
        var numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var n) ? n : float.NaN).ToArray();
        switch (words.FirstOrDefault())
        {
            // The key is held for the given number of frames and then released for one more frame.
            // GetKeyDown is true on the first frame and GetKeyUp on the last, so "hold A 30" runs
            // 31 frames.
            case "hold" when words.Length == 3 && Enum.TryParse(words[1], out KeyCode key) && int.TryParse(words[2], out var frames):
                Host.Held.Add(key);
                Frames(frames);
                Host.Held.Remove(key);
                Host.Frame();
                return null;
            case "wait" when words.Length == 2 && int.TryParse(words[1], out var frames):
                Frames(frames);
                return null;
            case "touch" when target != null && ball != null:
                // The trigger is delivered inside a frame, so the target's behaviours get
                // OnTriggerEnter with the ball's collider before that frame's Update.
                Host.Frame(() => Host.Touch(target, ball.GetComponent<Collider>()));
                return null;
            // Both checks must pass: an active object with that name, and an entry for the name in
            // Scenes.Clicks.
            case "click" when target != null && Scenes.Clicks.TryGetValue(words[1], out var click):
                Host.Frame(click);
                return null;
            case "move" when words.Length == 4 && ball != null && !numbers.Any(float.IsNaN):
                ball.transform.position = new Vector3(numbers[0], numbers[1], numbers[2]);
                Host.Frame();
                return null;
            case "activate" when words.Length == 2 && Host.Objects.Any(o => o.name == words[1]):
                Host.Objects.First(o => o.name == words[1]).SetActive(true);
                Host.Frame();
                return null;
        }
        return "unknown command or name: " + line;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame();
        }
    }

    /// <summary>The scene, its objects, and what played since the last call.</summary>
    public static string State()
    {
        var lines = new List<string> { $"scene {Host.SceneName}, time scale {Time.timeScale}, UI.Deaths {UI.Deaths}" };
        foreach (var o in Host.Objects)
        {
            var line = $"  {o.name}: {(o.activeSelf ? "active" : "inactive")}, at {Show(o.transform.position)}, turned {Show(o.transform.eulerAngles)}";
            if (o.GetComponent<Rigidbody>() is Rigidbody body)
            {
                line += ", velocity " + Show(body.velocity);
            }
            if (o.GetComponent<Button>() is Button button)
            {
                var c = button.colors.normalColor;
                line += FormattableString.Invariant($", colour ({c.r}, {c.g}, {c.b}, {c.a})");
            }
            lines.Add(line);
        }
        foreach (var (source, pitch) in Host.Played)
        {
            lines.Add(source is AudioSource ? FormattableString.Invariant($"  played {source.gameObject.name} at pitch {pitch:F3}") : $"  particles of {source.gameObject.name} played");
        }
        Host.Played.Clear();
        return string.Join(Environment.NewLine, lines);
    }

    static string Show(Vector3 v) => FormattableString.Invariant($"({v.x:F2}, {v.y:F2}, {v.z:F2})");
}
