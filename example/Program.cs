// The host's part: starts the game at the menu and plays it from typed commands (see README),
// turning them into mouse and button input and frames.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Registers the scene builders and loads scene 0, then answers each line from standard input
    /// until input ends or a script calls Application.Quit, which raises quitting and stops the
    /// loop before the next read.
    /// </summary>
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Scenes.Register();
        Engine.Load(0);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(Command(line));
        }
    }

    // Carries out one typed command and returns what it prints.
    public static string Command(string line)
    {
        // RemoveEmptyEntries lets words be separated by several spaces; a blank line gives no
        // words, so FirstOrDefault yields null and the default case prints nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "press":
                return Press(words[1]);
            case "mouse":
                // These are screen coordinates, but the stub camera's ScreenToWorldPoint returns
                // them unchanged, so they are also world positions.
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                return "";
            case "down":
            case "up":
                // Only the button's state is stored; a click reaches OnMouseDown in the next frame
                // that sees the button newly down.
                Input.leftButton = words[0] == "down";
                return "";
            case "wait":
                // Each frame counts as 0.02 s whatever Time.timeScale is, so wait 1 runs 50 frames
                // and wait 1.46 runs 73.
                for (int frame = (int)Math.Round(Number(words[1]) / 0.02f); frame > 0; frame--)
                {
                    Engine.Frame();
                }
                return "";
            case "show":
                return Show();
            default:
                return "";
        }
    }

    /// <summary>
    /// Invariant culture keeps 0.5 readable on machines whose decimal separator is a comma.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // As a UI button would: the public method of the scene's script that has one.
    static string Press(string name)
    {
        // The list is copied before invoking, so a pressed method that creates objects cannot
        // disturb the enumeration; only the first script in object order that declares a public
        // parameterless method of that name is called.
        foreach (MonoBehaviour script in Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList())
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method != null)
            {
                method.Invoke(script, null);
                return "";
            }
        }
        return $"no button {name}\n";
    }

    static string Show()
    {
        StringBuilder shown = new StringBuilder($"scene {Engine.scene} timeScale {Time.timeScale} cursor {(Cursor.visible ? "visible" : "hidden")}\n");
        foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy))
        {
            shown.Append(FormattableString.Invariant($"{Engine.Path(g)} {g.transform.position.x:0.00} {g.transform.position.y:0.00}"));
            if (g.GetComponent<Text>() is Text text)
            {
                shown.Append(" text=" + text.text);
            }
            if (g.GetComponent<CanvasGroup>() is CanvasGroup group)
            {
                shown.Append(FormattableString.Invariant($" alpha={group.alpha}"));
            }
            if (g.GetComponent<RectTransform>() is RectTransform rect)
            {
                shown.Append(FormattableString.Invariant($" size={rect.sizeDelta.x}x{rect.sizeDelta.y}"));
            }
            shown.Append('\n');
        }
        shown.Append("played: " + string.Join(", ", AudioSource.played) + "\n");
        // Clearing here makes each show report only the sounds played since the one before.
        AudioSource.played.Clear();
        return shown.ToString();
    }
}
