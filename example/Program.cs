using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game as the player would and runs the steps given as arguments, or one per line on
/// standard input: wait S, click NAME, call TYPE.METHOD [ARG], key KEY, touch X Y, release, show.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Host.Start();
        IEnumerable<string> steps = args.Length > 0 ? args : ReadLines();
        int errors = 0;
        foreach (string step in steps)
        {
            if (Engine.QuitRequested) break;
            Console.Write(Host.Run(step));
            foreach (var e in Engine.Errors.Skip(errors).GroupBy(e => e)) Console.WriteLine("error: " + e.Key + (e.Count() > 1 ? " (" + e.Count() + " times)" : ""));
            errors = Engine.Errors.Count;
        }
        PlayerPrefs.Save();
        return 0;
    }

    static IEnumerable<string> ReadLines()
    {
        string line;
        while ((line = Console.ReadLine()) != null) yield return line;
    }
}
