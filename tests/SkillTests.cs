/*
 * Tests that run the active skills through a Play session. Each session is built from a save
 * string of semicolon-separated key=value pairs. Text commands go through Do, and on-screen text
 * is read with Label. A press returns an empty string when it goes through, and a message
 * containing "collider is off" when the button is disabled. The asserts read the shared game state
 * in Game_Statistic, and one test also writes to it. Restart returns a new Play that shows what
 * the earlier run kept.
 */
using UnityEngine;
using Xunit;

public class SkillTests
{
    /// <summary>
    /// Save entries that mark nine skills as bought; three of the tests start from them.
    /// </summary>
    const string AllSkills = "BuySkill_2=1;BuySkill_3=1;BuySkill_10=1;BuySkill_14=1;BuySkill_16=1;BuySkill_18=1;BuySkill_21=1;BuySkill_23=1;BuySkill_24=1";

    [Fact]
    public void ASkillIsPressableOnceBoughtThenActsCountsDownAndComesBack()
    {
        // The save gives plenty of gold, shows turret 2 at level 125 and sets the location. Skill
        // 1 stays disabled until turret 2's sixth upgrade is bought below.
        Play play = new Play(save: "Gold=1e9;hide_2=0;Level_Unit_2=125;CurrentLocation=30;LocationComplete=29");
        play.Do("press Tab_2");
        Assert.Contains("collider is off", play.Do("press skill1"));
        play.Do("press Tab_1");
        play.Do("press unit2");
        play.Do("press upgrade6");
        Assert.Equal("", play.Do("press upgrade_buy"));
        play.Do("press close_Panel_Info_Unit");
        play.Do("press Tab_2");
        Assert.Equal("Ready", play.Label("TextTime_1"));

        int clicks = Game_Statistic.Clicks;
        play.Do("press skill1");
        play.Do("wait 1");
        // Skill 1 adds clicks by itself, so about one second of it gives 10 to 14 clicks; the
        // range leaves room for timing.
        Assert.InRange(Game_Statistic.Clicks - clicks, 10, 14);
        Assert.Equal("0:28", play.Label("TextTime_1"));
        Assert.Contains("collider is off", play.Do("press skill1"));

        // About 31 s after the press the effect is over. No more clicks are added, and the label
        // switches to a cooldown counted in minutes.
        play.Do("wait 30");
        Assert.False(Game_Statistic.Skill_Active_1);
        clicks = Game_Statistic.Clicks;
        play.Do("wait 1");
        Assert.Equal(clicks, (int)Game_Statistic.Clicks);
        Assert.StartsWith("9:", play.Label("TextTime_1"));

        // 570 more seconds, about 601 since the press, bring the label back to Ready so the skill
        // can be pressed again.
        play.Do("wait 570");
        Assert.Equal("Ready", play.Label("TextTime_1"));
        Assert.Equal("", play.Do("press skill1"));
        play.NoErrors();
    }

    [Fact]
    public void SkillTwoDoublesTurretDamageAndTheComboDoublesItAgain()
    {
        // Turret 2 at level 10 gives 50 damage per second, 5 per level, and the skill tab shows
        // that total.
        Play play = new Play(save: AllSkills + ";hide_2=0;Level_Unit_2=10");
        play.Do("press Tab_2");
        Assert.Equal("Dps: 50", play.Label("Text_Dps"));
        play.Do("press skill2");
        Assert.Equal("Dps: 100", play.Label("Text_Dps"));
        play.Do("wait 31");
        Assert.Equal("Dps: 50", play.Label("Text_Dps"));

        // Setting the timer to zero cuts skill 2's cooldown short. The one-second wait lets the
        // game see it before skill 8 and then skill 2 are pressed: 50 × 2 × 2 = 200.
        Game_Statistic.Current_Timer_Skill_2 = 0;
        play.Do("wait 1");
        play.Do("press skill8");
        play.Do("press skill2");
        Assert.Equal("Dps: 200", play.Label("Text_Dps"));
        // After use, skill 8 waits to be restored and its button is off.
        Assert.True(Game_Statistic.WaitRestoreSkill_8);
        Assert.Contains("collider is off", play.Do("press skill8"));
        play.NoErrors();
    }

    [Fact]
    public void SkillEffectsOnClicksGoldAndCrits()
    {
        Play play = new Play(save: AllSkills);
        play.Do("press Tab_2");
        play.Do("press skill7");
        Assert.Equal("click damage: 3", play.Label("Text_Damage_Click"));
        play.Do("press skill3");
        Assert.Equal(50, (int)Game_Statistic.Skill_3_Effect);
        play.Do("press skill4");
        play.Do("press skill5");
        // One tap of 3 on a 10 HP tank: skill 5 pays 1 % of its gold (x2 by skill 4) at once.
        double gold = Game_Statistic.Gold;
        play.Do("tap");
        Assert.Equal(gold + 0.02, (double)Game_Statistic.Gold, 6);
        play.Kill();
        Assert.True((double)Game_Statistic.Gold >= gold + 2, "a kill pays twice its gold");

        play.Do("press skill6");
        // Effects are compared after rounding to six decimals.
        Assert.Equal(1.05, (double)Game_Statistic.Skill_6_Effect, 6);
        play.Do("press skill9");
        // After skill 9, skill 6's timer reads 28800 - 3600, compared after rounding to whole
        // units.
        Assert.Equal(28800 - 3600, (float)Game_Statistic.Current_Timer_Skill_6, 0);
        play.Do("wait 3");
        // Skill 6's effect is still 1.05 after the reload.
        play = play.Restart();
        Assert.Equal(1.05, (double)Game_Statistic.Skill_6_Effect, 6);
        play.NoErrors();
    }

    [Fact]
    public void ACooldownGoesOnAfterAReload()
    {
        Play play = new Play(save: AllSkills);
        play.Do("press Tab_2");
        play.Do("press skill4");
        // Skill 4 is used, and five seconds pass before the reload.
        play.Do("wait 5");
        play = play.Restart();
        play.Do("press Tab_2");
        // After the reload skill 4 is still cooling down, so its button stays off until, 1800 s
        // later, the label reads Ready.
        Assert.Contains("collider is off", play.Do("press skill4"));
        Assert.True(Game_Statistic.WaitRestoreSkill_4);
        play.Do("wait 1800");
        Assert.Equal("Ready", play.Label("TextTime_4"));
        play.NoErrors();
    }
}
