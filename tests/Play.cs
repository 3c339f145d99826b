using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the example does: its scenes, its commands, from a known state.
static class Play
{
    // Engine, saved preferences and the scripts' static state as on a first start; no scene yet.
    public static void Fresh()
    {
        Host.Reset();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
        PlayerPrefs.DeleteAll();
        MainMenu.currentlevel = 1;
        MainMenu.rifle_code = 0;
        MainMenu.currentCash = 0;
        MainMenu.sounOnOff = false;
        GameManager.isLevelSelection = false;
    }

    public static MainMenu Menu()
    {
        Fresh();
        Commands.Start();
        return Find<MainMenu>();
    }

    // From a fresh menu with level N open: the weapon (Rifle1 or Sniper), then level N, until
    // Gameplay has started.
    public static GameManager Level(int level, string weapon = "Rifle1")
    {
        Fresh();
        PlayerPrefs.SetInt("Levels", level - 1);
        Commands.Start();
        Run("click Play");
        if (weapon == "Sniper")
        {
            Run("click Sniper");
        }
        else
        {
            Run("click Rifle");
            Run("click " + weapon);
            Run("click Select");
        }
        Run("level " + level);
        while (Host.loadedLevel != 2)
        {
            Run("wait 0.1");
        }
        return Find<GameManager>();
    }

    public static void Run(string command)
    {
        Commands.Run(command);
    }

    public static void Shoot(string tag)
    {
        Run("aim " + tag);
        Run("fire");
    }

    public static T Find<T>() where T : class
    {
        return Commands.Find<T>();
    }

    public static GameObject Tagged(string tag)
    {
        return GameObject.FindGameObjectWithTag(tag);
    }

    public static GameObject Panel(string name)
    {
        return Commands.Canvas().Find(name).gameObject;
    }

    public static string Text(string panel, string name)
    {
        Transform t = Panel(panel).transform;
        foreach (string part in name.Split('/'))
        {
            t = t.Find(part);
        }
        return t.GetComponent<Text>().text;
    }
}
