// The example that does the Unity host's part: it builds a scene (Scenes), runs the frame loop and
// takes the player's input from stdin, one command a line, until EOF.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Accepts exactly one scene name, or a scene name followed by --seed and an integer. Anything
    /// else, such as two arguments or an unknown scene, prints the usage and returns 2. A normal
    /// run returns 0 once stdin closes.
    /// </summary>
    public static int Main(string[] args)
    {
        int seed = 0;
        // TryParse runs only when the first two checks pass, so for every other shape of arguments
        // seed stays 0 and seeded stays false.
        bool seeded = args.Length == 3 && args[1] == "--seed" && int.TryParse(args[2], out seed);
        if (args.Length == 0 || !Scenes.Names.Contains(args[0]) || (args.Length > 1 && !seeded))
        {
            Console.WriteLine("usage: play SCENE [--seed N], where SCENE is " + string.Join(", ", Scenes.Names));
            return 2;
        }
        // Without --seed the argument is null, so Random.InitState is not called.
        Load(args[0], seeded ? seed : (int?)null);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Command(line);
        }
        return 0;
    }

    /// <summary>Builds the scene and runs its first frame, as the engine does on loading it.</summary>
    public static void Load(string scene, int? seed)
    {
        // The engine is reset first. The seed is set before Build, so values drawn while building
        // or in the first frame follow it. Frame runs last, on the finished scene.
        Engine.Reset();
        if (seed.HasValue)
        {
            UnityEngine.Random.InitState(seed.Value);
        }
        Scenes.Build(scene);
        Engine.Frame();
    }

    public static void Command(string line)
    {
        // Splits into at most two parts: the command word and the rest of the line, both trimmed.
        // An empty or blank line leaves no words, so FirstOrDefault gives null and the default
        // case reports it.
        var words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        string arg = words.Length > 1 ? words[1] : "";
        // Each word of the argument becomes a float read with the invariant culture, or NaN when
        // it does not parse, so the guards below can reject it. For example, "mouse 10 x" gives
        // [10, NaN] and falls to the default case.
        var numbers = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).ToArray();
        switch (words.FirstOrDefault())
        {
            case "click":
                Click(arg);
                break;
            // A when guard that fails sends the line to the default case. Key names match KeyCode
            // ignoring case.
            case "key" when Enum.TryParse<KeyCode>(arg, true, out var key):
                Input.Press(key);
                break;
            case "mouse" when numbers.Length == 2 && !numbers.Any(float.IsNaN):
                Input.mousePosition = new Vector3(numbers[0], numbers[1], 0);
                break;
            // Negative or missing durations fall to the default case; wait 0 is accepted.
            case "wait" when numbers.Length == 1 && numbers[0] >= 0:
                Engine.Run(numbers[0]);
                break;
            case "look":
                Look(arg);
                break;
            case "screen":
                // Lists each enabled Text on an active object, in the order of Engine.Objects.
                foreach (var text in Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Text>()).Where(t => t != null && t.enabled))
                {
                    Console.WriteLine(text.name + ": " + text.text);
                }
                break;
            default:
                Console.WriteLine("no command: " + line);
                break;
        }
    }

    /// <summary>A tap: OnMouseDown and OnMouseUp to the object's scripts, then its Button if enabled.</summary>
    static void Click(string name)
    {
        // Find only reaches active objects, while Look below also sees inactive ones.
        var target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("no active object " + name);
            return;
        }
        // Both messages go to the object's scripts before the Button is checked, even when the
        // object has no Button.
        target.SendMessage("OnMouseDown");
        target.SendMessage("OnMouseUp");
        var button = target.GetComponent<Button>();
        if (button != null && button.enabled)
        {
            // An exception from a listener is logged through the engine instead of ending the
            // command loop.
            try
            {
                button.onClick.Invoke();
            }
            catch (Exception e)
            {
                Engine.LogException(e);
            }
        }
    }

    static void Look(string name)
    {
        // Matches the exact name over all engine objects, inactive ones included. With duplicate
        // names, the first match wins.
        var target = Engine.Objects.FirstOrDefault(g => g.name == name);
        if (target == null)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        var t = target.transform;
        var parts = new List<string> { target.activeInHierarchy ? "active" : "inactive", "position " + t.localPosition, "scale " + t.localScale, "rotation " + t.eulerAngles };
        var text = target.GetComponent<Text>();
        if (text != null)
        {
            parts.Add("text \"" + text.text + "\"");
        }
        // A Graphic's alpha is used first; a SpriteRenderer's only when there is no Graphic. With
        // neither, no alpha is shown.
        var alpha = target.GetComponent<Graphic>()?.color.a ?? target.GetComponent<SpriteRenderer>()?.color.a;
        if (alpha.HasValue)
        {
            // Prints two decimals with a dot, so 0.5 shows as alpha 0.50.
            parts.Add("alpha " + alpha.Value.ToString("0.00", CultureInfo.InvariantCulture));
        }
        var animator = target.GetComponent<Animator>();
        if (animator != null)
        {
            // An Animator with no state shows none.
            parts.Add("state " + (animator.state ?? "none"));
        }
        var particles = target.GetComponent<ParticleSystem>();
        if (particles != null)
        {
            parts.Add("particles " + particles.particleCount);
        }
        Console.WriteLine(name + ": " + string.Join(", ", parts));
    }
}
