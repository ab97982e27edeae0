// Unity's part: starts the game at scene 0, takes one typed command a line and prints the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Console.WriteLine(Start(0));
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Do(line));
    }

    public static string Start(int scene)
    {
        Host.Build = Scenes.Build;
        Host.Open(scene);
        Host.Frame();
        return Screen();
    }

    public static string Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return Screen();
        GameObject named = words.Length > 1 ? Host.Find(words[1]) : null;
        if (named == null && (words[0] == "show" || words[0] == "aim" || words[0] == "move")) return "no object " + words.ElementAtOrDefault(1);
        switch (words[0])
        {
            case "wait":
                for (int i = (int)Math.Round(Number(words[1]) / Host.Step); i > 0; i--) Frame();
                return Screen();
            case "show":
                return $"{named.name} {named.transform.position} {(named.activeInHierarchy ? "active" : "inactive")}"
                    + $" clip {named.GetComponent<Animation>()?.playing} speed {named.GetComponent<NavMeshAgent>()?.speed}";
            case "level":
                if (Host.Find("Level" + words[1])?.GetComponent<Button>() is Button button && button.interactable) button.onClick();
                break;
            case "aim":
                GameObject.FindGameObjectWithTag("Player").transform.LookAt(named.transform.position);
                break;
            case "move":
                named.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                break;
            case "ok":
                Host.Find("IntroCamera")?.GetComponent<camra>().okbtn();
                break;
            default:
                if (Application.loadedLevel == 1) MenuManager._instance.MainMenubtn(words[0]);
                if (Application.loadedLevel == 2) GameManager._instance.gamemanagerbtn(words[0]);
                break;
        }
        Frame();
        return Screen();
    }

    // A scene that opens runs its first frame before the next command, as no click comes sooner in Unity.
    static void Frame()
    {
        if (Host.Frame()) Host.Frame();
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // The scene index, the active objects under the Canvas and whether the music is muted.
    static string Screen()
    {
        var music = UnityEngine.Object.FindObjectOfType<AudioSource>();
        return $"[scene {Application.loadedLevel}] {string.Join(" | ", Shown(Host.Find("Canvas").transform))}"
            + (music == null ? "" : music.mute ? " [music muted]" : " [music on]");
    }

    static IEnumerable<string> Shown(Transform parent) =>
        Enumerable.Range(0, parent.childCount).Select(parent.GetChild).Where(t => t.gameObject.activeSelf)
            .SelectMany(t => Shown(t).Prepend(Describe(t.gameObject)));

    static string Describe(GameObject o) =>
        o.GetComponent<Text>() is Text t ? $"{o.name} {t.text}"
        : o.GetComponent<Button>() is Button b && !b.interactable ? o.name + " locked"
        : o.GetComponent<Image>() is Image i ? $"{o.name} {i.fillAmount:0.00}"
        : o.name;
}
