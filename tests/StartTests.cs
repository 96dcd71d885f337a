/*
 * Tests of the first minutes of play: taps and turret damage lowering the enemy's HP, the gold and
 * kill count after a kill, the scene that "play" loads for a given screen size, progress kept
 * across a Restart, and presses that reach no usable button. Play starts from an empty save unless
 * given one. Session runs a single command against a fresh start with the given screen size.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TappingKillsTheEnemyPaysItsGoldAndBringsTheNext()
    {
        Play play = new Play();
        // A fresh run starts on a 10 HP enemy, with ten kills needed for the location.
        Assert.Equal("10 HP", play.Label("Text_EnemyHp"));
        Assert.Equal("0 / 10", play.Label("NeedKill"));

        // Each tap does 1 damage: 10 - 4 = 6.
        play.Do("tap 4");
        Assert.Equal("6 HP", play.Label("Text_EnemyHp"));
        // Two fingers in one step: the first lands on the enemy, the second beside it.
        Input.TouchScreen(play.Control.Button.transform.position);
        Input.TouchScreen(Vector3.zero);
        // One step later only the touch on the enemy has counted: 6 → 5.
        play.Do("wait 0.02");
        Assert.Equal("5 HP", play.Label("Text_EnemyHp"));
        play.Kill();

        // The first enemy pays 1 gold, counts 1 of 10, and the next one starts at full HP.
        Assert.Equal("1", play.Label("Text_Gold"));
        Assert.Equal("1 / 10", play.Label("NeedKill"));
        Assert.Equal("10 HP", play.Label("Text_EnemyHp"));
        Assert.Equal(1, (int)Game_Statistic.MonsterKills);
        play.NoErrors();
    }

    [Fact]
    public void ABoughtTurretLowersTheEnemysHpWithNoTap()
    {
        Play play = new Play(save: "Gold=50;hide_2=0");
        play.Do("wait 1.5");
        Assert.Equal("10 HP", play.Label("Text_EnemyHp"));
        // Turret 2 takes all 50 gold. Its next price is 54, and its 5 damage per second is the
        // whole Dps.
        play.Do("press buy2");
        Assert.Equal("0", play.Label("Text_Gold"));
        Assert.Equal("54", play.Label("Text_Cost_2"));
        Assert.Equal("Dps: 5", play.Label("TextUnit_Dps_2"));
        Assert.Equal("Dps: 5", play.Label("Text_Dps"));
        play.Do("wait 1.5");
        // 1.5 s of turret fire takes the enemy from 10 HP down to 3 with no tap.
        Assert.Equal("3 HP", play.Label("Text_EnemyHp"));
        play.NoErrors();
    }

    [Fact]
    public void PlayLoadsTheSceneThatFitsTheScreenShape()
    {
        // A 1024x768 screen (ratio 1.33) loads scene 2, and a 480x320 screen (ratio 1.5) loads
        // scene 1.
        Assert.Equal("scene 2", new Session(Fresh.Start(), "1024x768", null).Execute("press play").Trim());
        Assert.Equal("scene 1", new Session(Fresh.Start(), "480x320", null).Execute("press play").Trim());
    }

    [Fact]
    public void ProgressSavedByOneRunIsRestoredByTheNext()
    {
        Play play = new Play();
        for (int i = 0; i < 3; i++) play.Kill();
        play.Do("wait 3");

        play = play.Restart();
        // Three kills paid 3 gold and counted 3 of 10; the reloaded run shows both, still at
        // location 1.
        Assert.Equal("3", play.Label("Text_Gold"));
        Assert.Equal("3 / 10", play.Label("NeedKill"));
        Assert.Equal("1 lvl.", play.Label("LevelLocation"));
        play.NoErrors();
    }

    [Fact]
    public void ACommandForNoButtonOrAnOffButtonChangesNothing()
    {
        Play play = new Play();
        // Each kind of failed press is named in the output: no such button, a hidden one, or one
        // whose collider is off. Gold stays at 0 throughout.
        Assert.Contains("no button named nothing", play.Do("press nothing"));
        Assert.Contains("not shown now", play.Do("press skill1"));
        play.Do("press Tab_2");
        Assert.Contains("collider is off", play.Do("press skill1"));
        Assert.Contains("not shown now", play.Do("press buy2"));
        Assert.Equal("0", play.Label("Text_Gold"));
    }
}
