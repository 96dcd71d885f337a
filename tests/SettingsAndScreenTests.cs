/*
 * Plays the settings tab and the screen around it: the four switches and sound, the language, tabs
 * and panels with the back key and exit, the rating prompt's timing and answers, and the link and
 * mail buttons. It also covers the music popup, the overlays, track order, the reaction to a
 * detected speed hack and the logging of script exceptions. Each test starts a fresh Play, and
 * several restart on the same save to see what lasted.
 */
using System.Collections.Generic;
using System.IO;
using CodeStage.AntiCheat.Detectors;
using UnityEngine;
using Xunit;

public class SettingsAndScreenTests
{
    [Fact]
    public void EachSwitchFlipsItsLabelGatesItsEffectAndStaysFlipped()
    {
        Play play = new Play();
        play.Do("press Tab_3");
        // All four switches start On, and each press flips only its own label.
        for (int k = 1; k <= 4; k++)
        {
            Assert.Equal("On", play.Label("Text_switch_" + k));
            play.Do("press setting" + k);
            Assert.Equal("Off", play.Label("Text_switch_" + k));
        }
        play.Do("press sound");
        Assert.Equal("Off", play.Label("Text_sound"));
        // Turning sound off drops the listener volume to 0.
        Assert.Equal(0f, AudioListener.volume);

        // With the gold text off, falling coins show no amount.
        play.Kill();
        Assert.Equal("", play.Label("TextMoney_1"));
        // The kill still pays its 1 gold, and only the amount over the coin is hidden.
        Assert.Equal("1", play.Label("Text_Gold"));

        play.Do("wait 3");
        // After the restart, the switches and sound read back Off from the save, and switch 3
        // being off shows as Settings.Switch_Monster false.
        play = play.Restart();
        Assert.Equal("Off", play.Label("Text_switch_3"));
        Assert.Equal("Off", play.Label("Text_sound"));
        Assert.False(Settings.Switch_Monster);
        Assert.Equal(0f, AudioListener.volume);
        play.Do("press Tab_3");
        // Turning switch 4 back on makes the next kill's coin show its amount again, so switch 4
        // is the one for the gold text.
        play.Do("press setting4");
        Assert.Equal("On", play.Label("Text_switch_4"));
        play.Kill();
        Assert.Equal("1", play.Label("TextMoney_1"));
        play.NoErrors();
    }

    [Fact]
    public void TheLanguageRewritesTheLabelsAndLasts()
    {
        // A start in Russian already shows Russian labels. Switching to English on the settings
        // tab rewrites them all, the switch labels included, and the choice lasts through a
        // restart.
        Play play = new Play(lang: "Russian");
        Assert.Equal("1 ур.", play.Label("LevelLocation"));
        Assert.Equal("Дпс: 0", play.Label("Text_Dps"));
        play.Do("press Tab_3");
        Assert.Equal("Вкл", play.Label("Text_switch_1"));
        play.Do("press lang_en");
        Assert.Equal("1 lvl.", play.Label("LevelLocation"));
        Assert.Equal("Dps: 0", play.Label("Text_Dps"));
        Assert.Equal("click damage: 1", play.Label("Text_Damage_Click"));
        Assert.Equal("0 crystals", play.Label("Restart_text_crystal"));
        Assert.Equal("On", play.Label("Text_switch_1"));
        play.Do("wait 3");
        play = play.Restart();
        Assert.Equal("1 lvl.", play.Label("LevelLocation"));
        play.NoErrors();
    }

    [Fact]
    public void TabsPanelsTheBackKeyAndExit()
    {
        Play play = new Play();
        play.Do("press Tab_2");
        // Tab 2 shows the skills panel and hides the other two.
        Assert.False(Scenes.Find("Turrets").activeSelf);
        Assert.True(Scenes.Find("Skills").activeSelf);
        Assert.False(Scenes.Find("Stats").activeSelf);
        // Coins still falling go under an open panel, and come back over the screen when it closes.
        while ((double)Control.Enemy.GetComponent<Enemy>().CurrentHP > 0) play.Do("tap");
        play.Do("press open_Panel_Info_About");
        // The about panel shows the Flurry id.
        Assert.Equal("id: " + Flurry.id_flurry, play.Label("Text_id"));
        GameObject coin = GameObject.FindGameObjectWithTag("Money");
        // While the panel is open, the falling coin is drawn at sorting order 0, under it, and a
        // tap reaches nothing, so the click count does not move.
        Assert.Equal(0, coin.renderer.sortingOrder);
        int clicks = Game_Statistic.Clicks;
        play.Do("tap");
        Assert.Equal(clicks, (int)Game_Statistic.Clicks);
        // Escape closes the open panel first, putting the coin back at order 5. The next escape on
        // the bare screen opens the exit panel, and the one after closes it.
        play.Do("key escape");
        Assert.False(Scenes.Find("Panel_Info_About").activeSelf);
        Assert.Equal(5, coin.renderer.sortingOrder);
        play.Do("key escape");
        Assert.True(Scenes.Find("Panel_Exit").activeSelf);
        play.Do("key escape");
        Assert.False(Scenes.Find("Panel_Exit").activeSelf);
        // After a fourth escape, the exit button quits the game and ends the session.
        play.Do("key escape");
        play.Do("tap 5");
        Assert.Contains("the game quit", play.Do("press exit"));
        Assert.True(play.Session.Ended);
        play.NoErrors();
    }

    [Fact]
    public void TheRatingPromptComesAfterTwentyMinutesAndItsAnswers()
    {
        Play play = new Play();
        play.Kill();
        // The kill plus 1195 s leave play just under twenty minutes, so the prompt is still
        // hidden. The loop then waits for it in 0.1 s steps, for at most 10 s.
        play.Do("wait 1195");
        Assert.False(Scenes.Find("Panel_Otziv").activeSelf);
        for (int i = 0; i < 100 && !Scenes.Find("Panel_Otziv").activeSelf; i++) play.Do("wait 0.1");
        Assert.True(Scenes.Find("Panel_Otziv").activeSelf);
        Assert.Equal("We destroyed the 1 tanks!", play.Label("Text_otziv"));
        // Just after the prompt opens its button has no collider, so the first press does nothing.
        // After 1.5 s, "later" closes it and puts the next prompt 43200 s (twelve hours) away.
        Assert.Contains("collider is off", play.Do("press rate_later"));
        play.Do("wait 1.5");
        play.Do("press rate_later");
        Assert.False(Scenes.Find("Panel_Otziv").activeSelf);
        Assert.Equal(43200f, (float)Game_Statistic.Time_otziv, 0);
        play.Do("wait 10");
        // That delay counts down with play time, 10 s less after waiting 10.
        Assert.Equal(43190f, (float)Game_Statistic.Time_otziv, 0);

        // Cutting the delay to 0.01 s brings the prompt back within 2 s. Rating now opens the
        // store page, and after a restart 1300 s of play bring no prompt.
        Game_Statistic.Time_otziv = 0.01f;
        play.Do("wait 2");
        Assert.True(Scenes.Find("Panel_Otziv").activeSelf);
        Assert.Contains("open market://details?id=", play.Do("press rate_now"));
        play.Do("wait 3");
        play = play.Restart();
        play.Do("wait 1300");
        Assert.False(Scenes.Find("Panel_Otziv").activeSelf);
        play.NoErrors();
    }

    [Fact]
    public void LinksAndTheSupportMailOpenTheirAddresses()
    {
        Play play = new Play();
        play.Do("press Tab_3");
        // Do returns what the game opened as an "open" line, so each link press can be checked by
        // its address.
        Assert.Contains("open https://www.facebook.com/example.group", play.Do("press link_group"));
        Assert.Contains("open http://vk.com/example_group", play.Do("press link_author"));
        string mail = play.Do("press mail");
        // The mail link is percent-encoded: spaces as %20, the colon as %3A, line breaks as %0D%0A
        // or %0A, with the Flurry id in the body, and no raw space appears anywhere after "open ".
        Assert.StartsWith("open mailto:help@support.example?subject=", mail);
        Assert.Contains("&body=Text%3A%20%0D%0A", mail);
        Assert.Contains("%20id%20" + Flurry.id_flurry + "%20%0A", mail);
        Assert.DoesNotContain(" ", mail.Trim().Substring("open ".Length));
    }

    [Fact]
    public void MusicPopupOverlaysLogAndTheSpeedHackCheck()
    {
        Play play = new Play();
        Assert.True(Scenes.Find("Popup").activeSelf);
        // The music popup shows at start and is gone a second later.
        play.Do("wait 1");
        Assert.False(Scenes.Find("Popup").activeSelf);
        play.Do("wait 1");
        string shown = play.Do("show");
        // Each step is 0.02 s of game time, so both overlays show 1 / 0.02 = 50 frames per second.
        Assert.Contains("overlay: FPS: 50.00", shown);
        Assert.Contains("overlay: 50.00", shown);

        // The tracks differ in length, so a track played twice in a row would outlast its length.
        AudioSource music = Scenes.Find("Music").audio;
        List<AudioClip> played = new List<AudioClip> { music.clip };
        float since = Time.realtimeSinceStartup;
        for (int i = 0; i < 700; i++)
        {
            play.Do("wait 1");
            if (music.clip != played[played.Count - 1])
            {
                played.Add(music.clip);
                since = Time.realtimeSinceStartup;
            }
            Assert.True(Time.realtimeSinceStartup - since <= music.clip.length + 1, music.clip.name + " played twice in a row");
        }
        // The first clip plus at least three changes within 700 s show that the music keeps moving
        // on.
        Assert.True(played.Count >= 4, "tracks played: " + played.Count);

        SpeedHackDetector detector = Scenes.Find("SpeedHackDetector").GetComponent<SpeedHackDetector>();
        ((System.Action)typeof(SpeedHackDetector).GetField("onDetection", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(detector))();
        Assert.True(PlayerLoop.QuitRequested);

        // A script's exception reaches the game's log: a save on location 0 has no enemy stats.
        play = new Play(save: "CurrentLocation=0");
        // Play goes on after the exception: PlayerLoop logs it, and it ends up in log.txt in the
        // save folder.
        Assert.Contains("IndexOutOfRangeException", File.ReadAllText(Path.Combine(play.Data, "log.txt")));
    }
}
