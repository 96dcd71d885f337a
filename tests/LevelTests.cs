/*
 * Drives the whole game through Play sessions, each on a fresh save folder, and checks the level
 * screen. It covers kills per level, unlocking, farm mode, level slots and arrows, boss timers,
 * boss rewards from level 100 and treasure chests. A save written as Key=value text sets the
 * starting state, and most tests end by checking that the game's log holds no error.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void TenKillsUnlockTheNextLevelAndFarmModeMovesThere()
    {
        Play play = new Play();
        play.Do("press farm");
        // With farm mode pressed on, ten kills fill the counter but leave the player on level 1,
        // and the slot that shows level 2 appears.
        for (int i = 0; i < 10; i++) play.Kill();
        Assert.Equal("10 / 10", play.Label("NeedKill"));
        Assert.False(Scenes.Find("BLock_LocScroll").activeSelf);
        Assert.Equal("1 lvl.", play.Label("LevelLocation"));
        Assert.Equal("2", play.Label("Text_Level_4"));
        // Choosing the slot that shows 2 moves there and restarts the kill counter. A second later
        // the level-2 enemy shows 28 HP.
        play.Do("press slot4");
        Assert.Equal("2 lvl.", play.Label("LevelLocation"));
        Assert.Equal("0 / 10", play.Label("NeedKill"));
        play.Do("wait 1");
        Assert.Equal("28 HP", play.Label("Text_EnemyHp"));
        play.Do("wait 3");
        // The restart is a new process on the same save folder, and farm mode comes back off with
        // its button gray.
        play = play.Restart();
        Assert.False(Game_Statistic.FarmMode);
        Assert.Equal(Color.gray, Scenes.Find("farm").GetComponent<UISprite>().color);

        // A new Play gets a new empty save. Without farm mode, ten kills move on to level 2 by
        // themselves and count one completed location.
        play = new Play();
        for (int i = 0; i < 10; i++) play.Kill();
        Assert.Equal("2 lvl.", play.Label("LevelLocation"));
        Assert.Equal(1, (int)Game_Statistic.LocationComplete);
        play.NoErrors();
    }

    [Fact]
    public void SlotsAndArrowsChooseTheLevelAndTheScreenFollows()
    {
        // With level 13 current, the five slots are centred on it, so slot 1 shows 11. Slot 5 is
        // drawn red.
        Play play = new Play(save: "CurrentLocation=13;LocationComplete=12;FarmMode=0");
        Assert.Equal("11", play.Label("Text_Level_1"));
        Assert.Equal(Color.red, Scenes.Find("Text_Level_5").GetComponent<UILabel>().color);
        Assert.True(Scenes.Find("Background_2").activeSelf);
        // Each arrow shifts the slots by one level without changing the current level, so two
        // presses put 11 in slot 3 while 13 stays current.
        play.Do("press arrow_left");
        play.Do("press arrow_left");
        Assert.Equal("11", play.Label("Text_Level_3"));
        Assert.Equal("13 lvl.", play.Label("LevelLocation"));
        // Slot 2 now holds 10, and choosing it switches the background and starts a boss level,
        // with its timer shown and one kill needed.
        play.Do("press slot2");
        Assert.Equal("10 lvl.", play.Label("LevelLocation"));
        Assert.True(Scenes.Find("Background_1").activeSelf);
        Assert.True(Scenes.Find("Timer").activeSelf);
        Assert.Equal(1, (int)Game_Statistic.NeedMonsterKill);
        // Choosing 10 recentres the slots on it, so two presses right show 12 in slot 3 and 13 in
        // slot 4.
        play.Do("press arrow_right");
        play.Do("press arrow_right");
        Assert.Equal("12", play.Label("Text_Level_3"));
        Assert.Equal("13", play.Label("Text_Level_4"));
        play.Do("press slot4");
        Assert.Equal("13 lvl.", play.Label("LevelLocation"));
        Assert.False(Scenes.Find("Timer").activeSelf);
        play.NoErrors();
    }

    [Fact]
    public void ABossNotKilledInTimeSendsAFarmerBackOrHealsItself()
    {
        // The ninth kill is saved, so one more kill completes level 4 and brings the boss of level
        // 5.
        Play play = new Play(save: "CurrentLocation=4;LocationComplete=3;CurrentMonsterKill=9");
        play.Kill();
        Assert.Equal("5 lvl.", play.Label("LevelLocation"));
        Assert.True(Scenes.Find("Timer").activeSelf);
        Assert.Equal("0 / 1", play.Label("NeedKill"));
        play.Do("wait 10");
        // The 30 s boss timer has run through part of Kill's two-second wait and these ten
        // seconds, leaving 18 to 19 s, shown with one decimal.
        Assert.InRange(play.Control.timerBoss, 18f, 19f);
        Assert.Equal(string.Format("{0:#0.0} sec", play.Control.timerBoss), play.Label("TimerBoss"));
        // When the timer runs out, play goes back to level 4 and farm mode ends.
        play.Do("wait 21");
        Assert.Equal("4 lvl.", play.Label("LevelLocation"));
        Assert.False(Game_Statistic.FarmMode);
        Assert.Equal(Color.gray, Scenes.Find("farm").GetComponent<UISprite>().color);

        // With 4 current, slot 4 shows 5, so pressing it returns to the boss.
        play.Do("press slot4");
        Assert.Equal("5 lvl.", play.Label("LevelLocation"));
        play.Do("wait 1");
        // Five taps of damage 1 take the boss to 1,051 HP. When its time runs out on a level
        // chosen this way, it stays and heals back to 1,056.
        play.Do("tap 5");
        Assert.Equal("1,051 HP", play.Label("Text_EnemyHp"));
        play.Do("wait 31");
        Assert.Equal("5 lvl.", play.Label("LevelLocation"));
        Assert.Equal("1,056 HP", play.Label("Text_EnemyHp"));
        play.NoErrors();
    }

    [Fact]
    public void AStartOnASavedBossLevelKeepsTheBossWhileItsTimeRuns()
    {
        Play play = new Play(save: "CurrentLocation=5;LocationComplete=4;Level_Unit_1=100");
        Assert.Equal("5 lvl.", play.Label("LevelLocation"));
        Assert.Equal("30.0 sec", play.Label("TimerBoss"));
        // Waiting 29 of the 30 seconds leaves the boss in place, so the kill that follows still
        // counts and moves on to level 6.
        play.Do("wait 29");
        Assert.Equal("5 lvl.", play.Label("LevelLocation"));
        Assert.True(Game_Statistic.FarmMode);
        play.Kill();
        Assert.Equal("6 lvl.", play.Label("LevelLocation"));
        play.NoErrors();
    }

    [Fact]
    public void BossesFromLevelHundredPayStarsOnceAndEveryTenthABlessing()
    {
        Play play = new Play(save: "CurrentLocation=100;LocationComplete=99;FarmMode=0;hide_26=0;Level_Unit_26=1");
        Assert.Equal("1 stars", play.Label("TextRewardForBoss"));
        // Within 0.1 s, with no tap, the boss of level 100 is killed and pays one star and one
        // free blessing. Both counts stay at 1 two seconds later, so each is paid once, and the
        // reward label clears.
        play.Do("wait 0.1");
        Assert.Equal(1, (int)Game_Statistic.Earned_Crystal);
        Assert.Equal(1, (int)Game_Statistic.Free_Bless);
        Assert.Equal(2, (int)Game_Statistic.NumberOfBoss);
        Assert.True(Game_Statistic.BossKilled >= 1);
        play.Do("wait 2");
        Assert.Equal(1, (int)Game_Statistic.Earned_Crystal);
        Assert.Equal(1, (int)Game_Statistic.Free_Bless);
        Assert.Equal("", play.Label("TextRewardForBoss"));
        play.NoErrors();
    }

    [Fact]
    public void ATreasureChestPaysNineAndAHalfTimesTheGoldAndCountsApart()
    {
        // Play puts Talant_10_number=0 ahead of the given save, and later pairs overwrite earlier
        // ones, so 100 wins here and a chest may come.
        Play play = new Play(save: "Talant_10_number=100;Talant_5_number=2");
        // The first enemy of a scene is never a chest.
        play.Kill();
        Assert.Equal("Ammunition box", play.Label("Text_EnemyName"));
        play.Kill();
        // The first kill paid 1 gold and the chest 19, which is 9.5 × 2. The chest counts as a
        // chest kill, not as a monster kill.
        Assert.Equal(1 + 19.0, (double)Game_Statistic.Gold, 6);
        Assert.Equal(1, (int)Game_Statistic.TreasureChestKills);
        Assert.Equal(1, (int)Game_Statistic.MonsterKills);
        play.NoErrors();
    }
}
