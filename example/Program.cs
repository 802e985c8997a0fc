// The start: a console host that does the engine's part. It starts the engine stand-in on the main
// menu, reads one command a line from standard input, runs frames after each and prints what a
// player would see. Sounds, opened pages, ads and loaded scenes are printed as they happen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs 30 frames per command, because FramesPerSecond is 60. At Time.timeScale 1, each frame adds
/// 1/60 to Time.time, so a command spans 0.5 seconds of game time, just past FadeManager's default
/// fadeTime of 0.4.
/// </summary>
public static class Program
{
    /// <summary>Half a second, long enough for a menu fade.</summary>
    public const int FramesPerCommand = Engine.FramesPerSecond / 2;

    public static void Main()
    {
        // The copy happens before Engine.Start reloads PlayerPrefs. The first GetInt therefore
        // reads the copied starting values. Once a file exists at the path, it is kept, so saved
        // progress carries over to the next run.
        if (!File.Exists(PlayerPrefs.path))
        {
            File.Copy(Path.Combine(AppContext.BaseDirectory, "NewGame.prefs"), PlayerPrefs.path);
        }
        Engine.Start(Scenes.Build, 0);
        // Start methods only run inside a frame, so these frames make the first description show
        // the menu after its scripts have started.
        Engine.Frames(FramesPerCommand);
        Console.WriteLine(Describe());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Errors in parsing, or from a missing object, are printed here and the loop goes on.
            // An exception thrown before Engine.Frames means that line runs no frames. Exceptions
            // inside scripts are already caught and printed by Engine.Call.
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            Console.WriteLine(Describe());
        }
    }

    /// <summary>One command, then its frames.</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless and a blank line gives an
        // empty array.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = FramesPerCommand;
        switch (words.FirstOrDefault())
        {
            // A blank line runs no frames and changes nothing.
            case null: return;
            case "press": // a UI button: the public method it names, with its number if it takes one
                // Example: "press Canvas Foo 3" sends the boxed int 3 to every component's Foo.
                // Without a fourth word the value is null, and Engine.Call passes it only to a
                // method that takes a parameter.
                Named(words[1]).SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
                break;
            // The key counts as down only during the first of this command's frames, because Frame
            // clears pressed keys at its end.
            case "key": Input.PressKey(Enum.Parse<KeyCode>(words[1], true)); break;
            // Uses invariant culture so "0.5" parses in any locale. The axis keeps the value, so
            // "axis 0" is needed to stop.
            case "axis": Input.SetAxis("Horizontal", float.Parse(words[1], CultureInfo.InvariantCulture)); break;
            case "frames": frames = int.Parse(words[1]); break;
            case "touch": Named("Player").SendMessage("OnCollisionEnter", new Collision(Named(words[1]))); break;
            case "leave": Named("Player").SendMessage("OnCollisionExit", new Collision(Named(words[1]))); break;
            case "enter": Named(words[1]).SendMessage("OnTriggerEnter", Named("Player").GetComponent<CapsuleCollider>()); break;
            // Only queues the load, which is carried out at the end of this command's first frame.
            case "load": SceneManager.LoadScene(int.Parse(words[1])); break;
            default: throw new ArgumentException("no command " + words[0]);
        }
        Engine.Frames(frames);
    }

    /// <summary>
    /// GameObject.Find skips inactive objects, so a hidden object counts as missing here.
    /// </summary>
    static GameObject Named(string name) => GameObject.Find(name) ?? throw new ArgumentException("nothing named " + name + " shows");

    /// <summary>
    /// Gives null when no active object has that name or it lacks the component.
    /// </summary>
    static T Find<T>(string name) where T : Component => GameObject.Find(name)?.GetComponent<T>();

    /// <summary>What shows: panels, popups and their texts in the menu; the level, stars, player and
    /// panels in the game.</summary>
    public static string Describe()
    {
        List<string> shown = new List<string> { "scene " + Scenes.Current };
        // The implicit bool of Object drops null and destroyed objects, and the second test drops
        // hidden ones.
        void Add(GameObject obj, string what)
        {
            if (obj && obj.activeInHierarchy)
            {
                shown.Add(what);
            }
        }
        Add(Find<FadeManager>("FadeManager")?.fadeOverlay, "fading");
        MainMenuUIManager menu = Find<MainMenuUIManager>("Canvas");
        if (menu)
        {
            Add(menu.mainMenu, "main menu");
            Add(Find<CrossPromotion>("CrossPromotion").cpIcon, "cross-promotion icon");
            Add(menu.selectScene, "scene choice");
            // Buttons are numbered from 1. For example, with buttons 1 to 5 shown, lock 3 active
            // and only the right arrow shown, this reads "level choice: 1 2 3 (locked) 4 5 >".
            Add(menu.selectLevel, "level choice: " + string.Join(" ", Enumerable.Range(0, Scenes.Levels)
                .Where(i => menu.Levels[i].activeInHierarchy)
                .Select(i => (i + 1) + (menu.levelLocks[i].activeInHierarchy ? " (locked)" : "")))
                + (menu.LeftArrow.activeInHierarchy ? " <" : "") + (menu.RightArrow.activeInHierarchy ? " >" : ""));
            PopUpManager popUps = Find<PopUpManager>("PopupCanvas");
            Add(popUps.messagePopUp, "popup: " + popUps.popUpHeadingText.text + ": " + popUps.popUpMessageText.text);
            Add(popUps.applicationQuitPopUp, "quit popup");
        }
        GameObject manager = GameObject.Find("GameManager");
        if (manager)
        {
            GameLogic logic = manager.GetComponent<GameLogic>();
            PlayerController player = manager.GetComponent<PlayerController>();
            MainGameUIManager ui = manager.GetComponent<MainGameUIManager>();
            // FindIndex gives -1 when nothing is active, which prints as 0.
            shown.Add("level " + (Array.FindIndex(logic.levels, l => l.activeInHierarchy) + 1)
                + " in surroundings " + (Array.FindIndex(logic.sceneSurroundings, s => s.activeInHierarchy) + 1));
            shown.Add("stars " + ui.starCountText.text);
            Transform body = logic.player.transform;
            // Checked in this order, so a disabled controller reads as ragdoll and sliding wins
            // over jumping.
            string state = !player.enabled ? "ragdoll" : player.isSliding ? "sliding" : player.isJumping ? "jumping"
                : player.isFalling ? "falling" : player.isRunning ? "running" : player.isWalking ? "walking" : "idle";
            // The position prints with two decimals through Vector3.ToString and the yaw is
            // rounded. Once Animation.Stop has run, the clip reads "none".
            shown.Add(FormattableString.Invariant($"player at {body.position} facing {body.localEulerAngles.y:0}, {state}, clip {logic.player.GetComponent<Animation>().playing ?? "none"}, {logic.player.GetComponent<CapsuleCollider>().height:0.0} high"));
            Add(ui.levelFailedPanel, "level failed");
            Add(ui.watchVideoButton, "watch video button");
            Add(logic.levelCompletePanel, "level complete");
        }
        return string.Join(" | ", shown);
    }
}
