// The example host: plays the engine's part. It loads `title`, runs frames of fixed length, and takes
// typed commands from standard input: tap NAME, slide NAME VALUE, wait SECONDS, show [NAME], quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    const string Usage = "commands: tap NAME, slide NAME VALUE, wait SECONDS, show [NAME], quit";

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Start();
        Console.WriteLine(Usage);
        while (true)
        {
            if (!Console.IsInputRedirected) Console.Write("> ");
            string line = Console.ReadLine();
            if (line == null || !Run(line)) break;
        }
    }

    /// <summary>Loads the title scene and runs its first frame.</summary>
    public static void Start()
    {
        SceneManager.LoadScene("title");
        Engine.Step();
        Engine.Step();
    }

    /// <summary>Carries out one typed command; false for quit.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float number = 0;
        bool hasNumber = words.Length > 1 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "quit": return false;
            case "tap" when words.Length == 2: Tap(words[1]); break;
            case "slide" when words.Length == 3 && hasNumber: Slide(words[1], number); break;
            case "wait" when words.Length == 2 && hasNumber: Wait(number); break;
            case "show" when words.Length <= 2: Show(words.Length == 2 ? words[1] : null); break;
            default: Console.WriteLine(Usage); break;
        }
        return true;
    }

    /// <summary>A click on every click handler of the active object NAME, then one frame.</summary>
    public static bool Tap(string name)
    {
        GameObject go = Active(name);
        if (go == null) return false;
        foreach (IPointerClickHandler handler in go.GetComponents<IPointerClickHandler>()) Engine.Guard(() => handler.OnPointerClick(new PointerEventData()));
        Engine.Step();
        return true;
    }

    /// <summary>Moves the slider NAME to value, which fires its event, then one frame.</summary>
    public static bool Slide(string name, float value)
    {
        Slider slider = Active(name)?.GetComponent<Slider>();
        if (slider == null) return false;
        Engine.Guard(() => slider.value = value);
        Engine.Step();
        return true;
    }

    /// <summary>That much game time, in fixed frames.</summary>
    public static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0; i--) Engine.Step();
    }

    /// <summary>The renderer's stand-in: the active objects under NAME, or all, with what they show.</summary>
    public static void Show(string name)
    {
        IEnumerable<GameObject> tops = name == null ? Engine.LoadedRoots : new[] { Active(name) }.Where(g => g != null);
        foreach (GameObject go in tops) Print(go, 0);
        if (name == null) foreach (object asset in Scenes.Assets) Console.WriteLine("asset " + asset);
    }

    static void Print(GameObject go, int depth)
    {
        if (!go.activeSelf) return;
        var parts = new List<string> { go.name };
        if (go.GetComponent<Image>() is Image image) parts.Add("image " + image.color + (image.fillAmount < 1f ? $" fill {image.fillAmount:0.##}" : ""));
        if (go.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text) parts.Add($"text \"{text.text}\" {text.color}");
        if (go.GetComponent<Toggle>() is Toggle toggle) parts.Add("toggle " + (toggle.isOn ? "on" : "off"));
        if (go.GetComponent<Slider>() is Slider slider) parts.Add($"slider {slider.value:0.##}");
        Console.WriteLine(new string(' ', depth * 2) + string.Join("  ", parts));
        for (int i = 0; i < go.transform.childCount; i++) Print(go.transform.GetChild(i).gameObject, depth + 1);
    }

    static GameObject Active(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) Console.WriteLine(name + " is not there or not active");
        return go;
    }
}
