// Stand-in for NGUI's localization: UILocalize and Localization. The texts come from
// Resources/Localization.csv (KEY,English,Russian); the language is kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UILocalize : MonoBehaviour
{
    public string key;

    public void OnLocalize()
    {
        GetComponent<UILabel>().text = Localization.Get(key);
    }
}

public static class Localization
{
    static string[] languages;
    static Dictionary<string, string[]> texts;

    static void Load()
    {
        if (texts != null) return;
        texts = new Dictionary<string, string[]>();
        string[] lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv"));
        languages = lines[0].Split(',');
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cells = lines[i].Split(',');
            if (cells.Length == languages.Length) texts[cells[0]] = cells;
        }
    }

    /// <summary>The first language of the table until one is chosen; a change relabels every UILocalize.</summary>
    public static string language
    {
        get
        {
            Load();
            return PlayerPrefs.GetString("Language", languages[1]);
        }
        set
        {
            PlayerPrefs.SetString("Language", value);
            PlayerLoop.Broadcast("OnLocalize", null);
        }
    }

    public static string Get(string key)
    {
        Load();
        string[] cells;
        int column = Array.IndexOf(languages, language);
        return texts.TryGetValue(key, out cells) && column > 0 ? cells[column] : key;
    }
}
