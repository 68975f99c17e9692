using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The example host: does the engine's part for the game scripts. It registers the three scenes,
// loads "MainMenu", then runs frames and feeds keys, mouse and touch from commands, one a line.
public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Contains("--android")) Application.platform = RuntimePlatform.Android;
        Scenes.Register();
        Engine.LoadScene("MainMenu");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            try { Run(line); }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) { Console.WriteLine("Bad command: " + line); }
        }
    }

    // wait S, click X Y, key K, hold K S, touch X Y S (pixels from the top-left), screen.
    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float N(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w.FirstOrDefault())
        {
            case null: break;
            case "wait": Frames(N(1)); break;
            case "click":
                Engine.MousePosition = new Vector3(N(1), Screen.height - N(2), 0);
                Engine.MouseDown = true;
                Frames(0);
                Engine.MouseDown = false;
                break;
            case "key":
            case "hold":
                KeyCode key = Enum.Parse<KeyCode>(w[1]);
                float held = w[0] == "key" ? 0 : N(2);
                Engine.Keys.Add(key);
                Frames(held);
                Engine.Keys.Remove(key);
                break;
            case "touch":
                float touched = N(3);
                Engine.Touches = new[] { new Touch { position = new Vector2(N(1), Screen.height - N(2)) } };
                Frames(touched);
                Engine.Touches = new Touch[0];
                break;
            case "screen": PrintScreen(); break;
            default: Console.WriteLine("Unknown command: " + line); break;
        }
    }

    // At least one frame.
    static void Frames(float seconds)
    {
        int count = Math.Max(1, (int)Math.Round(seconds / Engine.FrameStep));
        for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Step();
    }

    static void PrintScreen()
    {
        Console.WriteLine($"-- {Engine.LoadedScene} at {Time.time:0.00} s, GUI back to front:");
        foreach (Draw draw in Engine.Draws) Console.WriteLine("  " + draw);
        Console.WriteLine("-- active objects:");
        foreach (GameObject o in Engine.ActiveObjects)
            Console.WriteLine($"  {o.name} {o.transform.position}" + (o.renderer?.material.mainTexture is Texture t ? " " + t.name : ""));
    }
}
