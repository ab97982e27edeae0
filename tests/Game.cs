using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the example program does: a fresh scene, typed commands, the screen and what was printed.
public abstract class Game
{
    readonly StringWriter printed = new StringWriter();

    protected Game()
    {
        Console.SetOut(printed);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
    }

    protected string Printed => printed.ToString();

    protected static string Start(int scene) => Program.Start(scene);

    // Enters the hunt as the menu leaves it: the chosen level and the saved gun.
    protected static string Hunt(int level, int gun = 0)
    {
        MenuManager.levelselectionnumber = level;
        PlayerPrefs.SetInt("Usecar", gun);
        return Start(2);
    }

    // Runs the commands and returns the last screen.
    protected static string Do(params string[] commands)
    {
        string screen = null;
        foreach (var c in commands) screen = Program.Do(c);
        return screen;
    }

    // Skips the instructions and waits until the gun is out and the countdown runs.
    protected static string Armed() => Do("Skip1", "wait 9");

    protected static GameObject Find(string name) => Host.Find(name);
}
