// The host's part: loads scene 0, then reads one command a line from standard input:
// click PATH (a tap on that object), back (the back key), wait SECONDS, show. End of input ends the run.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Reads commands until Engine.quit turns true or input ends; Start has to run first.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    public static void Start()
    {
        // The provider must be set before LoadScene; Scenes.Get gives null for indexes other than
        // 0 to 3.
        Engine.Scenes = Scenes.Get;
        Engine.LoadScene(0);
    }

    public static void Run(string command)
    {
        // At most two parts, so a PATH with spaces stays whole as the argument.
        var words = command.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # are skipped.
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        var argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click":
                var target = GameObject.Find(argument);
                if (target == null) Engine.Print("no active object " + argument);
                else Engine.Click(target);
                break;
            case "back": Engine.Back(); break;
            case "wait":
                // Invariant culture, so 0.5 parses with a dot in any locale.
                if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Engine.Wait(seconds);
                else Engine.Print("wait takes seconds, e.g. wait 0.5");
                break;
            case "show": Show(); break;
            default: Engine.Print("unknown command: " + command + " (click PATH, back, wait SECONDS, show)"); break;
        }
    }

    /// <summary>The active objects of the scene, with their sprite and renderer state, and the labels drawn.</summary>
    static void Show()
    {
        Engine.Print($"scene {Engine.scene} at {Engine.time:0.00} s; screen {Screen.width}x{Screen.height} {Screen.orientation}, " +
            $"sleep timeout {Screen.sleepTimeout}, camera aspect {Camera.main?.aspect}");
        // Roots only; Show(GameObject, int) walks their children.
        foreach (var root in Engine.Objects.Where(o => o.transform.parent == null)) Show(root, 1);
        foreach (var label in Engine.Labels) Engine.Print("  label: " + label.Replace("\n", "\\n"));
    }

    static void Show(GameObject g, int depth)
    {
        // An inactive object hides its whole subtree, as its children are never visited.
        if (!g.activeSelf) return;
        var text = new string(' ', 2 * depth) + g.name;
        var renderer = g.GetComponent<SpriteRenderer>();
        if (renderer != null)
            text += (renderer.sprite != null ? " sprite " + renderer.sprite.name : " no sprite")
                + (renderer.enabled ? "" : " hidden") + (renderer.color == Color.white ? "" : " " + renderer.color);
        var animator = g.GetComponent<Animator>();
        if (animator != null && animator.enabled) text += " animating";
        var collider = g.GetComponent<Collider2D>();
        // Objects with a collider, the tappable ones, also show their world position; untouchable
        // marks a disabled collider.
        if (collider != null) text += (collider.enabled ? "" : " untouchable") + " at " + g.transform.position;
        Engine.Print(text);
        for (int i = 0; i < g.transform.childCount; i++) Show(g.transform.GetChild(i).gameObject, depth + 1);
    }
}
