using System;
using System.Linq;
using System.Threading;
using Promo;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene and runs the frame loop on commands read from standard input, one a
/// line, until the input ends or the game quits. With --promo FOLDER [PORT] it is the promotion
/// server instead.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 1 && args[0] == "--promo")
        {
            using var server = new PromoServer(args[1], args.Length > 2 ? int.Parse(args[2]) : 0);
            Console.WriteLine($"serving {args[1]} at http://127.0.0.1:{server.Port}/promote/");
            Thread.Sleep(Timeout.Infinite);
        }
        Scene.Build();
        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null) Run(line);
        // The engine saves PlayerPrefs when the game ends.
        if (!Application.isQuitting) PlayerPrefs.Save();
    }

    /// <summary>
    /// click NAME, tap left|right, escape, wait N or show.
    /// </summary>
    public static void Run(string command)
    {
        string[] words = command.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        string argument = words.Length > 1 ? words[1] : "";
        if (words.Length == 0) return;
        if (words[0] == "click") Click(argument);
        else if (words[0] == "tap" && (argument == "left" || argument == "right"))
            PlayerLoop.Click(new Vector3(Screen.width * (argument == "left" ? 0.25f : 0.75f), Screen.height / 2f, 0), null);
        else if (words[0] == "escape") PlayerLoop.Escape();
        else if (words[0] == "wait" && int.TryParse(argument, out int frames))
            for (int i = 0; i < frames && !Application.isQuitting; i++) PlayerLoop.Frame();
        else if (words[0] == "show") Show();
        else Console.WriteLine("unknown command: " + command);
    }

    /// <summary>A press on the active object of that name, released a frame later; it must have a collider.</summary>
    static void Click(string name)
    {
        GameObject target = GameObject.Find(name);
        if (target == null || target.GetComponent<Collider2D>() == null)
            Console.WriteLine("nothing to click named " + name);
        else
            PlayerLoop.Click(Camera.main.WorldToScreenPoint(target.transform.position), target);
    }

    /// <summary>The active top objects (screens, Back, Wave, Background...), then every active text with its object's and its parent's names.</summary>
    static void Show()
    {
        Console.WriteLine("active: " + string.Join(", ", PlayerLoop.roots.Select(t => t.gameObject)
            .Where(g => g.activeSelf).Select(g => g.name)));
        foreach (GameObject g in PlayerLoop.Active())
        {
            string text = g.GetComponent<TextMesh>()?.text ?? (g.GetComponent<Text>() is Text t && t.enabled ? t.text : null);
            if (text != null) Console.WriteLine($"  {g.transform.parent?.name}/{g.name}: {text.Replace("\n", " ")}");
        }
    }
}
