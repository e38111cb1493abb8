/*
 * Drives the game from standard input. It resets the engine, registers both scenes, requests scene
 * 0 and runs one frame, at whose start the requested load is built. It then reads one command per
 * line until input ends, quit is typed or Host.Quit is set. Each command maps to a Host call or to
 * a helper below that searches Host.Objects in creation order.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part that Unity plays: registers the build's scenes, loads the first one, runs its
/// frames and takes typed commands, one a line (see README).
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Reset("PlayerPrefs.prefs");
        Scenes.Register();
        SceneManager.LoadScene(0);
        Host.Frame();
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try
            {
                switch (words[0])
                {
                    // Parsed in the invariant culture, so 0.5 reads the same anywhere; Run rounds
                    // to whole frames, so 1 second gives 50 frames of 0.02.
                    case "wait": Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                    // Frame clears held keys at its end, so the key counts as held for exactly
                    // this one frame.
                    case "key": Host.Press(Enum.Parse<KeyCode>(words[1])); Host.Frame(); break;
                    case "click": Click(words[1], words.Skip(2).Select(int.Parse).Cast<object>().ToArray()); break;
                    case "enter": Enter(words[1]); break;
                    case "show": Show(); break;
                    case "quit": return;
                    default: Console.WriteLine("unknown command: " + words[0]); break;
                }
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                // Reached on a bad number or key name, or when words[1] is missing; such a command
                // is not run at all.
                Console.WriteLine("cannot read: " + line);
            }
        }
    }

    /// <summary>Calls a public method on the first active component that has it, as a UI button's OnClick does.</summary>
    static void Click(string method, object[] args)
    {
        foreach (GameObject root in Host.Objects.Where(o => o.transform.parent == null))
            foreach (MonoBehaviour c in root.transform.GetComponentsInChildren<MonoBehaviour>().Where(c => c.enabled))
            {
                // Matches by name and parameter count only; each int argument is then converted to
                // its parameter's type before the call.
                MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                try { m.Invoke(c, args.Select((a, i) => Convert.ChangeType(a, m.GetParameters()[i].ParameterType)).ToArray()); }
                catch (TargetInvocationException e) { Debug.Log("Exception in " + c.GetType().FullName + "." + method + ": " + e.InnerException); }
                // Stops at the first component found with the method, even when its call threw.
                return;
            }
        Console.WriteLine("no active component has " + method);
    }

    static void Enter(string name)
    {
        GameObject target = Host.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        GameObject car = Host.Objects.FirstOrDefault(o => o.tag == "Player" && o.activeInHierarchy);
        if (target == null || car == null) Console.WriteLine("no active " + (target == null ? name : "player car"));
        else Host.Contact(target, "OnTriggerEnter", car);
    }

    static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        // Lists only objects under a root that carries a Canvas, which includes SC_Manager's tree
        // in the menu scene.
        foreach (GameObject go in Host.Objects.Where(o => o.activeInHierarchy && o.transform.root.GetComponent<Canvas>() != null))
        {
            int depth = 0;
            // Counts ancestors: Txt_Task, under InGame under Canvas, has depth 2 and gets four
            // spaces.
            for (Transform t = go.transform.parent; t != null; t = t.parent) depth++;
            Text text = go.GetComponent<Text>();
            Button button = go.GetComponent<Button>();
            Console.WriteLine(new string(' ', 2 * depth) + go.name + (text != null ? ": \"" + text.text + "\"" : "")
                + (button != null && !button.interactable ? " (not interactable)" : ""));
        }
    }
}
