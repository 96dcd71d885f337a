using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// A run of the host as a player has it: a new process (fresh statics) on a save folder, the
/// commands of the README, and the labels the screen shows.
/// </summary>
class Play
{
    public readonly Session Session;
    public readonly string Data;

    /// <summary>Starts the host on a new save folder (or an earlier run's) and presses play. A save may be
    /// given as "Key=value;Key=value", written before the start as an earlier run would have.</summary>
    public Play(string data = null, string save = "", bool chests = false, string lang = null)
    {
        string fresh = Fresh.Start();
        Data = data ?? fresh;
        Application.persistentDataPath = Data;
        // No treasure chest may come by chance unless asked for, so every kill pays a known amount.
        if (!chests && data == null) save = "Talant_10_number=0;" + save;
        foreach (string pair in save.Split(';', StringSplitOptions.RemoveEmptyEntries))
        {
            PlayerPrefs.SetString(pair.Split('=')[0], pair.Split('=')[1]);
        }
        PlayerPrefs.Save();
        Session = new Session(Data, "480x320", lang);
        Do("press play");
    }

    public string Do(string command)
    {
        return Session.Execute(command);
    }

    public Control Control { get { return Game_Statistic.Camera.GetComponent<Control>(); } }

    public string Label(string name)
    {
        return Session.Label(name);
    }

    /// <summary>Taps until the enemy on screen dies, then waits for the coins and the next enemy.</summary>
    public void Kill()
    {
        Enemy enemy = Control.Enemy.GetComponent<Enemy>();
        for (int i = 0; i < 10000 && (double)enemy.CurrentHP > 0; i++) Do("tap");
        Do("wait 2");
    }

    /// <summary>The OS closes the app, and a new process starts on the same save folder.</summary>
    public Play Restart()
    {
        Do("quit");
        NoErrors();
        return new Play(Data);
    }

    /// <summary>The game's log (LogOutput writes it in the save folder) holds no error.</summary>
    public void NoErrors()
    {
        string log = Path.Combine(Data, "log.txt");
        Assert.False(File.Exists(log), File.Exists(log) ? File.ReadAllText(log) : "");
    }
}
