// The game's start: plays the engine's part on the console. The first scene is StartMenu, or the
// one named as the argument; then each line read is one command, and what a player would see is
// printed after it.
using System;
using System.Globalization;
using UnityEngine;

Game.Start(args.Length > 0 ? args[0] : "StartMenu");
Console.Write(Game.Printout());
string line;
while (!Engine.quitting && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    string argument = words.Length > 1 ? words[1].Trim() : null;
    try
    {
        switch (words[0])
        {
            case "wait": Game.Wait(float.Parse(argument, CultureInfo.InvariantCulture)); break;
            case "tap": Game.Tap(argument); break;
            case "hold": Game.Hold(argument); break;
            case "release": Game.Release(); break;
            case "key": Game.Key(Enum.Parse<KeyCode>(argument)); break;
            case "click": Game.Click(argument); break;
            case "drag": Game.Drag(float.Parse(argument, CultureInfo.InvariantCulture)); break;
            case "look": Console.WriteLine(Game.Look(argument)); break;
            default: Console.WriteLine("commands: wait S, tap [NAME], hold [NAME], release, key KEY, click LABEL, drag DX, look NAME"); break;
        }
    }
    catch (Exception e) when (e is FormatException || e is ArgumentException)
    {
        Console.WriteLine(e.Message);
    }
    Console.Write(Game.Printout());
}
