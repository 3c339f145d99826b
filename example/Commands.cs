// A player's touches, typed as commands: each calls what the button or drag calls in the game,
// then runs frames of the stand-in engine.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// Each frame advances the clock by this many seconds, times Time.timeScale; Wait divides by
    /// it, so "wait 1.5" runs 15 frames.
    /// </summary>
    public const float FrameLength = 0.1f;

    public const string Help = "commands: click NAME | level N | wait SECONDS | aim TAG | fire | reload | switch";

    // Loads the menu scene and runs its first frame.
    public static void Start()
    {
        // Register must come first, because Host builds a requested scene by looking up its
        // builder at the end of a frame.
        Scenes.Register();
        Application.LoadLevel(1);
        // The first frame carries out the load at its end, and the second runs the menu's Start
        // and Update calls.
        Host.Frame(FrameLength);
        Host.Frame(FrameLength);
    }

    /// <summary>
    /// Returns the first component of type T in scene-object order, active or not, else null; Run
    /// uses the result unchecked, so a command meant for the other scene throws and Program prints
    /// "not on this screen".
    /// </summary>
    public static T Find<T>() where T : class
    {
        foreach (GameObject go in Host.SceneObjects)
        {
            T found = go.GetComponent<T>();
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public static void Wait(float seconds)
    {
        // Rounds to whole frames: 1.5 s gives 15 frames and 0.04 s gives none; the extra frame
        // after a scene load is not counted.
        for (int i = 0; i < Math.Round(seconds / FrameLength) && !Host.quit; i++)
        {
            Frame();
        }
    }

    // One frame, and one more when it loaded a scene, so that the new scene has started.
    static void Frame()
    {
        // Host.loads counts the loads carried out, so a change means this frame built a new scene.
        int loads = Host.loads;
        Host.Frame(FrameLength);
        if (Host.loads != loads)
        {
            Host.Frame(FrameLength);
        }
    }

    public static void Run(string line)
    {
        // Splits into at most two parts, so an argument keeps its spaces; a blank line gives no
        // words and falls through to the help text.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        Switch_Weapon weapons = Find<Switch_Weapon>();
        // In the menu, weapons is null and rifle is false, so fire, reload and switch throw there;
        // in Gameplay, the rifle set's activeness picks the weapon.
        bool rifle = weapons != null && weapons.weapon1.activeInHierarchy;
        switch (words.Length > 0 ? words[0] : "")
        {
            case "click":
                if (Host.loadedLevel == 1)
                {
                    Find<MainMenu>().butonsarg(argument);
                }
                else
                {
                    Find<GameManager>().butonarg(argument);
                }
                break;
            case "level":
                MainMenu menu = Find<MainMenu>();
                // N counts from 1, so "level 3" checks levels[2]; a non-number or a value outside
                // 1 to 20 throws, and a locked level returns without running a frame.
                if (!menu.levels[int.Parse(argument) - 1].GetComponent<Button>().interactable)
                {
                    Console.WriteLine("level " + argument + " is locked");
                    return;
                }
                menu.levelSelect(int.Parse(argument));
                break;
            case "wait":
                // Invariant culture makes "0.5" parse the same on any locale; Wait has already run
                // the frames, hence the return.
                Wait(float.Parse(argument, System.Globalization.CultureInfo.InvariantCulture));
                return;
            case "aim":
                // Only active objects are found, so an enemy in a hidden level gives the message
                // below.
                GameObject target = GameObject.FindGameObjectWithTag(argument);
                if (target == null)
                {
                    Console.WriteLine("nothing tagged " + argument + " on screen");
                    return;
                }
                GameObject.FindGameObjectWithTag("Player1").transform.LookAt(target.transform);
                break;
            case "fire":
                if (rifle)
                {
                    Raycast_Shooting gun = weapons.weapon1.GetComponent<Raycast_Shooting>();
                    gun.PointerDown();
                    gun.FiringMethod();
                    gun.PointerUp();
                }
                else
                {
                    weapons.weapon2.GetComponent<SniperShooting>().FiringMethod();
                    weapons.weapon2.GetComponent<Gun_Animation>().PlayAnimation();
                }
                break;
            case "reload":
                if (rifle)
                {
                    weapons.weapon1.GetComponent<Raycast_Shooting>().Reload();
                }
                else
                {
                    weapons.weapon2.GetComponent<SniperShooting>().Reload();
                }
                break;
            case "switch":
                weapons.SwitchWeapon();
                break;
            default:
                Console.WriteLine(Help);
                return;
        }
        // Commands that reach here run one frame, or two after a scene load, so the following
        // PrintScreen shows their effect.
        Frame();
    }

    // The loaded scene's canvas, whose direct children are the panels.
    public static Transform Canvas()
    {
        foreach (GameObject go in Host.SceneObjects)
        {
            // Only a root object named Canvas counts, and Scenes builds one per scene.
            if (go.name == "Canvas" && go.transform.parent == null)
            {
                return go.transform;
            }
        }
        return null;
    }

    // The active panels and every active Text under them.
    public static void PrintScreen()
    {
        Transform canvas = Canvas();
        for (int i = 0; canvas != null && i < canvas.childCount; i++)
        {
            GameObject panel = canvas.GetChild(i).gameObject;
            if (panel.activeInHierarchy)
            {
                Console.WriteLine("[" + panel.name + "]");
                PrintTexts(panel.transform, "  ");
            }
        }
    }

    static void PrintTexts(Transform parent, string indent)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            // Skipping an inactive child also skips its whole subtree.
            if (!child.activeInHierarchy)
            {
                continue;
            }
            Text text = child.GetComponent<Text>();
            if (text != null)
            {
                Console.WriteLine(indent + PathOf(child.transform) + ": " + text.text);
            }
            PrintTexts(child.transform, indent);
        }
    }

    static string PathOf(Transform t)
    {
        // Builds the path below the panel: recursion stops where the grandparent is Canvas, so
        // GameplayPanel/RifleAmmo/Magazine prints as "RifleAmmo/Magazine" and
        // RifleSelectionPanel/Price as "Price".
        return t.parent == null || t.parent.parent == null || t.parent.parent.gameObject.name == "Canvas" ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
    }
}
