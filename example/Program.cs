// Does the engine's part for the race scene: loads "Race", builds it with the car at the origin and
// a checkpoint at each argument's x,y,z, sends Awake and Start, then turns each line read into what
// the player does and prints one status line after it.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Program
{
    public static string[] positions;
    public static VehicleController2017 car;
    public static CheckpointManager cm;
    public static GameManager gm;
    static Toggle toggle = new Toggle { isOn = StaticVariables.soundOn };
    static Text label = new Text();

    static void Main(string[] args)
    {
        // Build reads the checkpoint positions from here, so they must be set before it runs.
        positions = args;
        SceneManager.LoadScene("Race");
        Run(Build);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ');
            // Each line prints exactly one status line, even when its command throws.
            Run(() => Do(words));
            // Lines after "home" are never read.
            if (words[0] == "home")
                return;
        }
    }

    public static void Build()
    {
        car = new GameObject { tag = "Player" }.AddComponent<VehicleController2017>();
        cm = new GameObject().AddComponent<CheckpointManager>();
        // Each argument is "x,y,z", e.g. "0,0,150" gives (0, 0, 150). Extra parts are ignored, and
        // fewer than three throws.
        cm.checkpoints = positions.Select(p => p.Split(',').Select(float.Parse).ToArray())
            .Select(p => new GameObject { transform = { position = new Vector3(p[0], p[1], p[2]) } }).ToArray();
        gm = new GameObject().AddComponent<GameManager>();
        // The scene keeps its panels hidden.
        gm.pausePanel = new GameObject(); gm.failPanel = new GameObject(); gm.finishPanel = new GameObject(); gm.loading = new GameObject();
        // The panels are hidden before Awake and Start run, so the scripts start from that state.
        foreach (GameObject panel in new[] { gm.pausePanel, gm.failPanel, gm.finishPanel, gm.loading })
            panel.SetActive(false);
        gm.pauseBtn = new GameObject();
        gm.sceneName = "Menu";
        // Every Awake runs before any Start, as in the engine.
        Send(gm, "Awake");
        Send(cm, "Start");
        Send(gm, "Start");
    }

    public static void Send(MonoBehaviour script, string message)
    {
        // Only non-public instance methods are found. A public one gives null here, and the call
        // then throws.
        object result = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
        // A Start that returns an enumerator runs as a coroutine.
        if (result is IEnumerator routine)
            script.StartCoroutine(routine);
    }

    static void Do(string[] words)
    {
        switch (words[0])
        {
            case "checkpoint": cm.CalculateTime(); break;
            case "skip": cm.NextCheckpoint(); break;
            case "pause": gm.PauseGame(); break;
            case "sound": gm.SoundToggle(toggle); gm.SoundToggle(label); break;
            // The scene objects are built again after the retry, since it drops them.
            case "retry": gm.Retry(); Build(); break;
            case "home": gm.GoHome(); break;
            case "wait":
                // Each frame is 0.1 s and the count is rounded to even, e.g. "wait 0.25" gives 2
                // frames.
                for (int frame = 0; frame < Math.Round(float.Parse(words[1]) * 10); frame++)
                {
                    // While paused, timeScale is 0, so frames pass no game time.
                    Time.deltaTime = 0.1f * Time.timeScale;
                    Send(cm, "Update");
                    Send(gm, "Update");
                }
                break;
            default: throw new ArgumentException("unknown command " + words[0]);
        }
    }

    // As the engine does, an exception thrown by a script is printed and the run goes on.
    static void Run(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            // Unwraps the reflection wrapper so that the script's own message prints.
            Console.WriteLine("exception: " + e.GetBaseException().Message);
        }
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, time {StaticVariables.timeCount:0.0}, timeScale {Time.timeScale}, checkpoints "
            + string.Concat(cm.checkpoints.Select(c => c.activeSelf ? 1 : 0)) + $", control {car.canControll}, pause {gm.pausePanel.activeSelf}, fail {gm.failPanel.activeSelf}, "
            + $"finish {gm.finishPanel.activeSelf}, loading {gm.loading.activeSelf}, pauseBtn {gm.pauseBtn.activeSelf}, sound {toggle.isOn} \"{label.text}\"");
    }
}
