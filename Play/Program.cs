/*
 * Runs the game without a display. It sets the data folder, builds the first scene's manager
 * objects, then loops at 30 frames a second until quit is requested. A background thread queues
 * console lines, and the loop drains that queue before each frame, so every command runs on the
 * loop thread between frames. click, press, release and type act on an active object found by name
 * or path, key presses a key, and show prints the open windows.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using TinyFrameWork;
using UnityEngine;

// The first scene and the engine's loop: creates the scene's objects with the project's own
// classes, runs 30 frames a second and, between frames, carries out the typed commands.
public static class Program
{
    public static int Main(string[] args)
    {
        string host = args.Length > 0 ? args[0] : "127.0.0.1";
        // The GAME_DATA environment variable chooses the data folder. Without it, a playdata
        // folder under the working directory is used.
        string data = Environment.GetEnvironmentVariable("GAME_DATA") ?? System.IO.Path.Combine(Directory.GetCurrentDirectory(), "playdata");
        Directory.CreateDirectory(data);
        Application.persistentDataPath = data;
        // Util's path carries a trailing slash, while Application's does not.
        Util.persistentDataPath = data + "/";
        CreateScene(host);

        var commands = new ConcurrentQueue<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                commands.Enqueue(line);
            }
            // End of input is turned into quit, so the loop ends when stdin closes.
            commands.Enqueue("quit");
        }) { IsBackground = true };
        reader.Start();

        var clock = Stopwatch.StartNew();
        long frame = 0;
        while (!Engine.QuitRequested)
        {
            // Every queued command runs before the next frame. A quit returns 0 at once, and any
            // commands after it are skipped.
            while (commands.TryDequeue(out string command))
            {
                if (!Run(command.Trim()))
                {
                    return 0;
                }
            }
            Engine.RunFrame(1f / 30f);
            frame++;
            // Waits are measured from the start time, not from the last frame, so delays do not
            // add up. Frame 3 is due at 100 ms: if 80 ms have passed it sleeps 20, and if it is
            // already late it goes straight on.
            long wait = frame * 1000 / 30 - clock.ElapsedMilliseconds;
            if (wait > 0)
            {
                Thread.Sleep((int)wait);
            }
        }
        return 0;
    }

    /// <summary>The objects the first scene holds.</summary>
    public static void CreateScene(string host)
    {
        var manager = new GameObject("MessageManager").AddComponent<MessageManager>();
        manager.ServerHost = host;
        new GameObject("ShareManager").AddComponent<ShareManager>();
        // The scene's quick-phrase list (ids name the phrase clips); its texts are not in the code.
        new GameObject("MusicManager").AddComponent<MusicManager>().StringChates = new[] { new StringChat("1", "快捷语1"), new StringChat("2", "快捷语2") };
        new GameObject("UmengManager").AddComponent<UmengManager>();
        UIManager.GetInstance();
        new GameObject("UIToast").AddComponent<UIToast>();
    }

    /// <summary>One typed command; false on quit.</summary>
    public static bool Run(string command)
    {
        if (command.Length == 0)
        {
            return true;
        }
        // Splits into at most three parts so the text given to type keeps its spaces. For example,
        // "type Input hello world" gives type, Input and "hello world".
        string[] parts = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        // The target is looked up before the switch, but only click, press, release and type use
        // it.
        GameObject target = parts.Length > 1 ? FindActive(parts[1]) : null;
        switch (parts[0])
        {
            case "quit":
                return false;
            case "show":
                Console.WriteLine(Show());
                return true;
            case "key":
                // The key name must match a KeyCode member with the same case, because this
                // TryParse overload is case-sensitive.
                if (parts.Length < 2 || !Enum.TryParse(parts[1], out KeyCode key))
                {
                    Console.WriteLine("no key named " + (parts.Length > 1 ? parts[1] : ""));
                    return true;
                }
                // Held down for the next frame only, as a key press is.
                Input.SetKeyDown(key);
                return true;
            case "click":
            case "press":
            case "release":
            case "type":
                if (target == null)
                {
                    Console.WriteLine("no active object named " + (parts.Length > 1 ? parts[1] : ""));
                    return true;
                }
                break;
            default:
                Console.WriteLine("commands: click NAME, press NAME, release NAME, type NAME TEXT, key NAME, show, quit");
                return true;
        }
        if (parts[0] == "click")
        {
            // DontRequireReceiver makes a click on an object with no OnClick handler do nothing
            // instead of logging an error.
            target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        }
        else if (parts[0] == "press" || parts[0] == "release")
        {
            // The bool passed to OnPress is true when the press starts and false when it ends.
            target.SendMessage("OnPress", parts[0] == "press", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            string text = parts.Length > 2 ? parts[2] : "";
            // GetComponents, not GetComponent: on a blank placeholder GetComponent adds what it lacks.
            UIInput input = target.GetComponents<UIInput>().FirstOrDefault();
            UILabel label = target.GetComponents<UILabel>().FirstOrDefault();
            // An input wins over a label on the same object, and an object with neither is left
            // unchanged.
            if (input != null)
            {
                input.value = text;
            }
            else if (label != null)
            {
                label.text = text;
            }
        }
        return true;
    }

    /// <summary>The active object of that name or path ("a/b"), newest windows first.</summary>
    public static GameObject FindActive(string name)
    {
        // Roots are searched from the last one back, so a match in a later root wins over the same
        // name in an earlier root.
        foreach (GameObject root in Engine.Roots.Reverse())
        {
            GameObject found = FindActive(root.transform, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    private static GameObject FindActive(Transform t, string name)
    {
        // An inactive object hides its whole subtree, because its children are never visited.
        if (!t.gameObject.activeSelf)
        {
            return null;
        }
        // Children are searched last first and before the node itself, so the deepest match is the
        // one returned.
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            GameObject found = FindActive(t.GetChild(i), name);
            if (found != null)
            {
                return found;
            }
        }
        // Matching the path ending after a slash lets "Button" or "Panel/Button" match
        // "/UIRoot/Panel/Button", but not "utton".
        return Path(t).EndsWith("/" + name) ? t.gameObject : null;
    }

    private static string Path(Transform t)
    {
        // Builds a path from the root down, for example "/UIRoot/Panel/Button".
        return t.parent == null ? "/" + t.name : Path(t.parent) + "/" + t.name;
    }

    /// <summary>Each open window with the text of its active labels and its sprite names, and the toast.</summary>
    public static string Show()
    {
        var lines = new List<string>();
        foreach (GameObject root in Engine.Roots)
        {
            foreach (UIBaseWindow window in root.GetComponentsInChildren<UIBaseWindow>())
            {
                // Skips any window whose own object or one of whose parents is inactive.
                if (!window.gameObject.activeInHierarchy)
                {
                    continue;
                }
                lines.Add("[" + window.GetType().Name + " " + window.windowID + "]");
                Collect(window.transform, "", lines);
            }
            foreach (UIToast toast in root.GetComponentsInChildren<UIToast>())
            {
                if (toast.label.gameObject.activeInHierarchy)
                {
                    lines.Add("[toast] " + toast.label.text);
                }
            }
        }
        return string.Join("\n", lines);
    }

    private static void Collect(Transform t, string path, List<string> lines)
    {
        foreach (Component c in t.gameObject.GetComponents<Component>())
        {
            if (c is UILabel label && !string.IsNullOrEmpty(label.text))
            {
                // Newlines are escaped so each label stays on one output line.
                lines.Add("  " + path + t.name + ": \"" + label.text.Replace("\n", "\\n") + "\"");
            }
            else if (c is UISprite sprite && !string.IsNullOrEmpty(sprite.spriteName))
            {
                lines.Add("  " + path + t.name + ": sprite " + sprite.spriteName);
            }
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            // Nested windows are not entered here, since GetComponentsInChildren already lists
            // each of them as its own entry.
            if (child.gameObject.activeSelf && !child.gameObject.GetComponents<UIBaseWindow>().Any())
            {
                Collect(child, path + t.name + "/", lines);
            }
        }
    }
}
