/*
 * Boots the scenes from Scenes.BuildOrder, then reads commands from standard input one line at a
 * time and writes one text line back for each. Each command becomes one of three things: engine
 * frames stepped with keys held, a trigger or collision message to Player followed by one frame,
 * or a button click followed by one frame. Run parses every word up front, whatever the verb, and
 * picks its branch from the verb, whether the arguments parsed and whether a target was found. A
 * command that matches no branch returns an error text and steps no frame. Screen describes the
 * objects in the order Engine.Objects lists them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the scenes in build order and plays them from typed commands, one a line,
/// printing one screen line after each, until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Engine.Boot(Scenes.BuildOrder);
        string command;
        // Quitting is checked before each read, so once a click on Quit has run, no further line
        // is read. The loop also ends when ReadLine gives null at the end of the input.
        while (!Application.quitting && (command = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(command));
        }
    }

    /// <summary>
    /// Carries out one command and returns the screen line, or what was wrong with the command.
    /// </summary>
    public static string Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        string name = words.Length > 1 ? words[1] : "";
        // Key names parse without regard to case, so "press e" and "press E" both give KeyCode.E.
        bool isKey = Enum.TryParse(name, true, out KeyCode key);
        float seconds = 0;
        // A timed command ends in exactly one number: wait takes two words ("wait 1.5") and hold
        // takes three ("hold W 1"). The invariant culture keeps the point as the decimal
        // separator.
        bool timed = words.Length == (verb == "wait" ? 2 : 3) && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
        GameObject player = GameObject.Find("Player");
        // enter and leave look the target up by tag, and the other verbs look it up by name.
        // Either way, only objects active in the hierarchy are found.
        GameObject target = verb == "enter" || verb == "leave" ? GameObject.FindWithTag(name) : GameObject.Find(name);
        if (verb == "press" && isKey)
        {
            // The key is held for one frame and released on the next, so GetKeyDown is true in the
            // first frame and GetKeyUp in the second.
            Engine.Step(key);
            Engine.Step();
        }
        else if (verb == "hold" && isKey && timed)
        {
            Frames(seconds, key);
        }
        else if (verb == "wait" && timed)
        {
            Frames(seconds);
        }
        else if ((verb == "enter" || verb == "leave" || verb == "hit") && player != null && target != null)
        {
            // A hit passes a Collision wrapping the target, while the trigger messages pass the
            // target's Collider. A tagged target with no Collider passes null.
            object other = verb == "hit" ? new Collision(target) : target.GetComponent<Collider>();
            player.SendMessage(verb == "enter" ? "OnTriggerEnter" : verb == "leave" ? "OnTriggerExit" : "OnCollisionEnter", other);
            Engine.Step();
        }
        else if (verb == "click" && target?.GetComponent<Button>() != null)
        {
            // The handler runs between frames, and a scene it loads only replaces the current one
            // at the end of the next Step.
            target.GetComponent<Button>().onClick();
            Engine.Step();
        }
        else if (verb == "click")
        {
            return "no button showing: " + name;
        }
        else if (verb == "enter" || verb == "leave" || verb == "hit")
        {
            return "nothing here to " + verb + ": " + name;
        }
        else
        {
            return "unknown command: " + command;
        }
        return Screen();
    }

    private static void Frames(float seconds, params KeyCode[] keys)
    {
        // The frame count is the time divided by the 1/64 s frame, then rounded. For example, 1.5
        // s gives 96 frames, and a time under half a frame gives none.
        for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
        {
            Engine.Step(keys);
        }
    }

    /// <summary>
    /// The scene's name, its showing objects with their texts, tints, textures and animator states, the
    /// player's position and the clock's dial angle.
    /// </summary>
    private static string Screen()
    {
        List<string> parts = new List<string>();
        foreach (GameObject o in Engine.Objects)
        {
            if (o.activeInHierarchy)
            {
                string text = o.GetComponent<TextMeshProUGUI>()?.text;
                RawImage image = o.GetComponent<RawImage>();
                Animator animator = o.GetComponent<Animator>();
                parts.Add(o.name + (text != null ? "=\"" + text + "\"" : "")
                    + (image != null && image.color.r + image.color.g + image.color.b < 765 ? $"({image.color.r},{image.color.g},{image.color.b})" : "")
                    + (image?.texture != null ? "<" + image.texture.name + ">" : "")
                    + (animator != null ? "[" + animator.state + (animator.GetBool("walk") ? ", walk" : "") + "]" : ""));
            }
        }
        string line = SceneManager.GetActiveScene().name + " | " + string.Join(" ", parts);
        GameObject player = GameObject.Find("Player");
        GameObject clock = GameObject.Find("Clock");
        // Player and Clock are made only in MainGame, so in the other scenes the line ends after
        // the object list.
        if (player != null && clock != null)
        {
            Vector3 p = player.transform.position;
            line += FormattableString.Invariant($" | player ({p.x:0.##}, {p.y:0.##}, {p.z:0.##}) | dial {clock.transform.eulerAngles.z:0.##}");
        }
        return line;
    }
}
