using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads scenes through the host's registrations and drives them with the host's commands.
/// </summary>
public abstract class Frames
{
    protected Frames()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Application.quitRequested = false;
        Scenes.Register();
    }

    protected static void Load(string scene)
    {
        Engine.Load(scene);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static T[] All<T>()
    {
        return Engine.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
    }

    // The object's own label, or its child's.
    protected static string Label(string name)
    {
        return Find(name).GetComponentInChildren<TextMeshProUGUI>().text;
    }

    protected static bool On(string button)
    {
        return Find(button).GetComponent<Button>().interactable;
    }
}
