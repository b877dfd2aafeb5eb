// The start: a console host that does the Unity engine's part for the game's scripts. It builds each
// scene in code (Scenes.cs), loads MainMenu and runs frames of 1/60 s on typed commands.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Scenes.Register();
        Engine.Load("MainMenu");
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Run(line);
        }
    }

    /// <summary>
    /// Runs one command, then its frames: at least one.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', 3);
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        Button button = target?.GetComponent<Button>();
        float x, y;
        int frames = 1;
        if (words[0] == "click" && button != null)
        {
            if (button.interactable)
            {
                button.onClick.Invoke();
            }
            else
            {
                Console.WriteLine(words[1] + " is off");
            }
        }
        else if (words[0] == "tap" && Number(words, 1, out x) && Number(words, 2, out y))
        {
            Input.Tap(x, y);
        }
        else if (words[0] == "type" && target?.GetComponent<Text>() != null)
        {
            target.GetComponent<Text>().text = words.Length > 2 ? words[2] : "";
        }
        else if (words[0] == "wait" && Number(words, 1, out x))
        {
            frames = Math.Max(1, (int)Math.Round(x * 60));
        }
        else if (words[0] == "show")
        {
            Show();
        }
        else
        {
            Console.WriteLine("commands: click NAME, tap X Y, type NAME TEXT, wait S, show (NAME: an active object)");
        }
        for (int i = 0; i < frames && !Application.quitRequested; i++)
        {
            Engine.Frame(1 / 60f);
        }
    }

    static bool Number(string[] words, int i, out float value)
    {
        return float.TryParse(words.Length > i ? words[i] : "", NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    // The loaded scene, then each active object: name, position, text, and "off" for a button that is not interactable.
    static void Show()
    {
        Console.WriteLine(Engine.scene);
        foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy))
        {
            string text = g.GetComponent<Text>()?.text ?? g.GetComponent<TextMeshProUGUI>()?.text;
            Button button = g.GetComponent<Button>();
            Console.WriteLine(g.name + " " + g.transform.position
                + (text != null ? " \"" + text.Replace("\n", " ") + "\"" : "")
                + (button != null && !button.interactable ? " off" : ""));
        }
    }
}
