using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// One run of the game: the engine's part (levels, steps, the save folder, the screen and the
/// system language) and the player's (touches, buttons, keys), one command at a time.
/// </summary>
public class Session
{
    /// <summary>The buttons of the scene now loaded, by the names the commands use.</summary>
    public readonly Dictionary<string, GameObject> Buttons = new Dictionary<string, GameObject>();
    public bool Ended { get; private set; }

    public Session(string data, string size, string lang)
    {
        CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Application.persistentDataPath = Path.GetFullPath(data);
        string[] wh = size.Split('x');
        Screen.width = int.Parse(wh[0]);
        Screen.height = int.Parse(wh[1]);
        if (lang != null) Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), lang);
        Scenes scenes = new Scenes(this);
        PlayerLoop.RegisterLevel(0, scenes.Loader);
        PlayerLoop.RegisterLevel(1, scenes.Game);
        PlayerLoop.RegisterLevel(2, scenes.Game);
        PlayerLoop.RegisterLevel(3, scenes.Game);
        PlayerLoop.LoadLevel(0);
    }

    /// <summary>Runs one command and returns what it printed.</summary>
    public string Execute(string line)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Run(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
        }
        catch (FormatException)
        {
            Console.WriteLine("missing or bad argument in: " + line);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    void Run(string[] words)
    {
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "tap":
                GameObject target = Game_Statistic.Camera != null ? Game_Statistic.Camera.GetComponent<Control>().Button : null;
                if (target == null) { Console.WriteLine("nothing to tap in this scene"); return; }
                int taps = words.Length > 1 ? int.Parse(words[1]) : 1;
                for (int i = 0; i < taps && !Ended; i++)
                {
                    Input.TouchScreen(target.transform.position);
                    Step();
                }
                break;
            case "wait":
                Wait(double.Parse(Arg(words, 1), CultureInfo.InvariantCulture));
                break;
            case "press":
            case "hold":
            case "drag":
                GameObject button = Usable(Arg(words, 1));
                if (button == null) return;
                button.SendMessage("OnPress", true);
                if (words[0] == "drag") button.SendMessage("OnDrag", new Vector2(0, 10));
                if (words[0] == "hold") Wait(double.Parse(Arg(words, 2), CultureInfo.InvariantCulture));
                button.SendMessage("OnPress", false);
                if (words[0] != "drag") button.SendMessage("OnClick");
                Step();
                break;
            case "key":
                if (Arg(words, 1) != "escape") { Console.WriteLine("only the escape key is read by the game"); return; }
                Input.ReleaseKey(KeyCode.Escape);
                Step();
                break;
            case "show":
                Show(words.Length > 1 ? words[1] : "");
                break;
            case "quit":
                // The OS closes the app: the scripts get OnApplicationPause, then the process ends.
                PlayerLoop.Broadcast("OnApplicationPause", true);
                Ended = true;
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    static string Arg(string[] words, int index)
    {
        if (index >= words.Length) throw new FormatException();
        return words[index];
    }

    void Wait(double seconds)
    {
        int steps = (int)Math.Round(seconds / PlayerLoop.StepSeconds);
        for (int i = 0; i < steps && !Ended; i++) Step();
    }

    /// <summary>One step; after a level loads, one more, so the new scene has started as its first frame shows.</summary>
    void Step()
    {
        GameObject first = PlayerLoop.SceneObjects[0];
        PlayerLoop.Step();
        if (PlayerLoop.SceneObjects[0] != first)
        {
            Console.WriteLine("scene " + Application.loadedLevel);
            PlayerLoop.Step();
        }
        if (PlayerLoop.QuitRequested && !Ended)
        {
            Ended = true;
            Console.WriteLine("the game quit");
        }
    }

    /// <summary>NGUI delivers a touch only to an active button whose collider is enabled, on the screen
    /// (a world point here is a screen point, as a tap's position is).</summary>
    GameObject Usable(string name)
    {
        GameObject button;
        if (!Buttons.TryGetValue(name, out button)) Console.WriteLine("no button named " + name + " in this scene");
        else if (!button.activeInHierarchy) Console.WriteLine(name + " is not shown now");
        else if (button.collider == null || !button.collider.enabled) Console.WriteLine(name + " cannot be pressed now (its collider is off)");
        else if (!OnScreen(button.transform.position)) Console.WriteLine(name + " is off the screen");
        else return button;
        return null;
    }

    static bool OnScreen(Vector3 point)
    {
        return point.x >= 0 && point.y >= 0 && point.x <= Screen.width && point.y <= Screen.height;
    }

    /// <summary>The text of every active label whose name starts with the prefix (an empty one shows nothing), and the overlays.</summary>
    void Show(string prefix)
    {
        StringBuilder text = new StringBuilder();
        foreach (UILabel label in Labels())
        {
            if (label.text != "" && label.name.StartsWith(prefix) && label.gameObject.activeInHierarchy && label.enabled)
            {
                text.AppendLine(label.name + ": " + label.text);
            }
        }
        if (prefix == "")
        {
            foreach (string overlay in GUI.Drawn) text.AppendLine("overlay: " + overlay);
        }
        Console.Write(text.ToString());
    }

    static IEnumerable<UILabel> Labels()
    {
        foreach (GameObject go in PlayerLoop.SceneObjects)
        {
            UILabel label = go.GetComponent<UILabel>();
            if (label != null) yield return label;
        }
    }

    /// <summary>The text of the label with this name, shown or not.</summary>
    public string Label(string name)
    {
        return Scenes.Find(name).GetComponent<UILabel>().text;
    }
}
