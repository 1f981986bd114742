using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part and nothing more: builds the level, then reads lines of held names and a
/// frame count ("W Run 40"; a bare number waits), runs those frames and prints the player's status.
/// Lines starting with # are echoed.
/// </summary>
public static class Program
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var level = new Level();
        int frame = 0;
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || line.StartsWith("#"))
            {
                Console.WriteLine(line);
                continue;
            }
            int frames = int.Parse(words[^1]);
            for (int i = 0; i < frames; i++, frame++)
            {
                Engine.Step(words[..^1]);
            }
            Console.WriteLine(level.Status(frame));
        }
    }
}
