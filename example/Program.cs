/*
 * Runs the game from standard input. It registers the scenes, starts the host and steps one frame,
 * then reads one command per line until the input ends or the host reports a quit request. Each
 * line splits into a command word and the rest as its argument. Run carries it out through Host or
 * Application and reports whether it was understood, and only understood lines step a frame.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: does Unity's part. Builds the scene list, loads the first scene, then runs the
/// typed commands of standard input, letting a frame pass after each, until the input ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.Start();
        Host.Step();
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // A line splits into at most two parts. For example, "touch SAVE ME" gives the command
            // touch and the argument SAVE ME, so names with spaces reach Host.Touch whole.
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            // An unknown command or a bad argument prints the usage and skips the frame step.
            if (!Run(words[0], words.Length > 1 ? words[1].Trim() : ""))
            {
                Console.WriteLine("? " + line.Trim() + " (touch NAME, swipe left|right|up|down, key NAME, wait SECONDS, pause, resume, screen, play SCENARIO, quit)");
                continue;
            }
            Host.Step();
        }
    }

    static bool Run(string command, string argument)
    {
        switch (command)
        {
            case "touch":
                // A touch that finds nothing still counts as understood, so a frame still passes.
                if (!Host.Touch(argument))
                {
                    Console.WriteLine("nothing to touch named \"" + argument + "\"");
                }
                return true;
            case "swipe":
                if (argument != "left" && argument != "right" && argument != "up" && argument != "down")
                {
                    return false;
                }
                Host.Swipe(argument);
                return true;
            case "key":
                KeyCode key;
                // Case is ignored, so "key escape" gives KeyCode.Escape.
                if (!Enum.TryParse(argument, true, out key))
                {
                    return false;
                }
                Host.Key(key);
                return true;
            case "wait":
                float seconds;
                // The invariant culture keeps "0.5" valid whatever the system's decimal separator.
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    return false;
                }
                Host.Run(seconds);
                return true;
            case "pause":
            case "resume":
                Host.Pause(command == "pause");
                return true;
            case "screen":
                Console.Write(Host.Screen());
                return true;
            case "play":
                Level.ScenarioType scenario;
                if (!Enum.TryParse(argument, true, out scenario))
                {
                    return false;
                }
                // The scenario is set before scene 1 is loaded.
                LevelsManager.currentLevel.scenario = scenario;
                Application.LoadLevel(1);
                return true;
            case "quit":
                Application.Quit();
                return true;
        }
        return false;
    }
}
