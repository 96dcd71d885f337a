/*
 * Tests of talents bought with stars, the count in Text_Crystal. They cover learning and raising a
 * talent, the level cap, holding the buy button, a reset with a partial refund, the prestige
 * restart that pays earned stars and keeps talents, and blessings that raise one turret. Pressing
 * a talent fills the shared talent panel, read through labels such as Talant_Panel_Cost, and
 * talent_buy buys for the talent now open. A first level costs the current slot price; further
 * levels cost that talent's own price. TurretTests.BuyUpgrade is reused to unlock the prestige.
 */
using UnityEngine;
using Xunit;

public class TalentTests
{
    [Fact]
    public void TheFirstStarsLearnATalentWhoseEffectShows()
    {
        Play play = new Play();
        // A fresh run has 10 stars, and the reset button is off while nothing is learned.
        Assert.Equal("10", play.Label("Text_Crystal"));
        Assert.False(Scenes.Find("reset_talants").collider.enabled);
        play.Do("press talent2");
        Assert.Equal("Explore", play.Label("Text_Open"));
        Assert.Equal("1", play.Label("Talant_Panel_Cost"));
        Assert.Equal("+20%", play.Label("Text_NextLevelPercent"));
        // Learning talent 2 costs 1 star. It shows level 1 at +20% with +40% next and raises click
        // damage from 1 to 2.
        play.Do("press talent_buy");
        Assert.Equal("9", play.Label("Text_Crystal"));
        Assert.Equal("1", play.Label("Talant_Level_2"));
        Assert.Equal("+20%", play.Label("Text_CurrentLevelPercent"));
        Assert.Equal("+40%", play.Label("Text_NextLevelPercent"));
        Assert.Equal("click damage: 2", play.Label("Text_Damage_Click"));
        Assert.True(Scenes.Find("reset_talants").collider.enabled);

        // The next slot costs twice as much; an upgrade costs the talent's own price.
        play.Do("press close_Panel_Talant");
        play.Do("press talent5");
        Assert.Equal("2", play.Label("Talant_Panel_Cost"));
        play.Do("press talent_buy");
        // 9 - 2 = 7 for the new slot, then 7 - 2 = 5 for talent 5's second level.
        Assert.Equal("7", play.Label("Text_Crystal"));
        play.Do("press talent_buy");
        Assert.Equal("5", play.Label("Text_Crystal"));
        Assert.Equal(2.0f, (float)Game_Statistic.Talant_5_number);

        play.Do("wait 3");
        play = play.Restart();
        Assert.Equal("2", play.Label("Talant_Level_5"));
        // Talent 5 is still at level 2 after the reload, and click damage is still 2.
        Assert.Equal("click damage: 2", play.Label("Text_Damage_Click"));
        play.NoErrors();
    }

    [Fact]
    public void ATalentAtItsCapHidesItsBuyButtonAndTalentTwelveIsBoughtWhileHeld()
    {
        // Talent 14 is saved at level 4 with the slot price at 2, so one more level reaches its
        // cap.
        Play play = new Play(save: "Crystal=100;Talant_Lvl_14=4;Talant_Cost_Slot=2");
        play.Do("press talent14");
        play.Do("press talent_buy");
        Assert.Equal("Max.", play.Label("Talant_Level_14"));
        Assert.False(Scenes.Find("talent_buy").activeSelf);
        // Talent 14 at its cap leaves 9 kills needed per location instead of 10.
        Assert.Equal(9, (int)Game_Statistic.NeedMonsterKill);
        play.Do("press close_Panel_Talant");

        play.Do("press talent12");
        // Holding the buy button for 0.6 s repeats the purchase, reaching at least level 5.
        play.Do("hold talent_buy 0.6");
        int level = Scenes.Find("talent12").GetComponent<Talants>().Level;
        Assert.True(level >= 5, "talent 12 levels: " + level);
        play.NoErrors();
    }

    [Fact]
    public void AResetGivesBackThreeQuartersAndPutsEveryTalentBack()
    {
        Play play = new Play();
        // Talents 1, 2 and 4 take slot prices 1, 2 and 4 in turn: 10 - 7 = 3 stars left.
        foreach (int n in new[] { 1, 2, 4 })
        {
            play.Do("press talent" + n);
            play.Do("press talent_buy");
            play.Do("press close_Panel_Talant");
        }
        Assert.Equal("3", play.Label("Text_Crystal"));
        play.Do("press Tab_3");
        play.Do("press reset_talants");
        // 7 stars spent: 5 come back.
        Assert.Equal("8", play.Label("Text_Crystal"));
        // Talent 2 goes back to no level: its label is blank, its multiplier is back to 1, and
        // click damage is 1 again.
        Assert.Equal("", play.Label("Talant_Level_2"));
        Assert.Equal(1f, (float)Game_Statistic.Talant_2_number);
        Assert.Equal("click damage: 1", play.Label("Text_Damage_Click"));
        // With nothing learned the reset button is off again, and a new talent costs the first
        // slot price of 1.
        Assert.Contains("collider is off", play.Do("press reset_talants"));
        play.Do("press Tab_1");
        play.Do("press talent3");
        Assert.Equal("1", play.Label("Talant_Panel_Cost"));
        play.NoErrors();
    }

    [Fact]
    public void APrestigePaysTheEarnedStarsAndStartsOverWithTalentsKept()
    {
        // The save has 7 earned stars, location 12, turret 2 at level 3 and turret 20 at level
        // 100, but not the upgrade that allows a restart.
        Play play = new Play(save: "Gold=1e30;Earned_Crystal=7;CurrentLocation=12;LocationComplete=11;FarmMode=0;hide_2=0;Level_Unit_2=3;hide_20=0;Level_Unit_20=100");
        play.Do("press open_Panel_Info_Restart");
        Assert.Equal("get 7 stars.", play.Label("Text_CrystalSoul"));
        string shown = play.Do("show");
        // Until that upgrade the show output lists Cannot_Restart_Text, and pressing restart
        // leaves the location at 12.
        Assert.Contains("Cannot_Restart_Text: ", shown);
        Assert.DoesNotContain("Info_Restart_Text: ", shown);
        play.Do("press restart");
        Assert.Equal("12 lvl.", play.Label("LevelLocation"));
        play.Do("press close_Panel_Info_Restart");

        play.Do("press talent13");
        // Talent 13 takes 1 of the 10 stars before the prestige.
        play.Do("press talent_buy");
        play.Do("press close_Panel_Talant");
        // Turret 20's fifth upgrade allows the restart.
        TurretTests.BuyUpgrade(play, 20, 5);
        play.Do("press open_Panel_Info_Restart");
        shown = play.Do("show");
        Assert.Contains("Info_Restart_Text: ", shown);
        Assert.DoesNotContain("Cannot_Restart_Text: ", shown);
        play.Do("press restart");
        // The restart loads level 3 and starts over at location 1, with 0 of 10 kills, 512 gold
        // and no restart allowed.
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal("1 lvl.", play.Label("LevelLocation"));
        Assert.Equal("0 / 10", play.Label("NeedKill"));
        Assert.Equal("512", play.Label("Text_Gold"));
        Assert.False(Game_Statistic.CanRestart);
        // Stars: 10 - 1 + 7 = 16. Talent 13 keeps level 1, while the slot price and turret 2's
        // level start over.
        Assert.Equal("16", play.Label("Text_Crystal"));
        Assert.Equal("1", play.Label("Talant_Level_13"));
        play.Do("press talent2");
        Assert.Equal("1", play.Label("Talant_Panel_Cost"));
        Assert.Equal("Lvl. 0", play.Label("TextUnitLevel_2"));
        Assert.Equal(1, (int)Game_Statistic.TotalRestart);
        play.NoErrors();
    }

    [Fact]
    public void ABlessingRaisesATurretAndTakingItBackCostsTwoStars()
    {
        string shown = "Free_Bless=1";
        // Turrets 2 to 26 are all shown, and the loop below finds which one the blessing raised.
        for (int n = 2; n <= 26; n++) shown += ";hide_" + n + "=0";
        Play play = new Play(save: shown);
        play.Do("press open_Panel_Info_Bless");
        Assert.Equal("1", play.Label("UnusedBless"));
        Assert.Equal(Color.green, Scenes.Find("Text_Buy_Bless").GetComponent<UILabel>().color);
        // Using the free blessing turns its text from green to red and puts one turret at bless
        // level 1.
        play.Do("press bless_use");
        Assert.Equal("0", play.Label("UnusedBless"));
        Assert.Equal(Color.red, Scenes.Find("Text_Buy_Bless").GetComponent<UILabel>().color);
        Units blessed = null;
        foreach (GameObject u in Game_Statistic.Camera.GetComponent<Game_Statistic>().AllUnits)
        {
            if (u.GetComponent<Units>().BlessLevel == 1) blessed = u.GetComponent<Units>();
        }
        Assert.NotNull(blessed);
        int n2 = blessed.Number;
        // The blessed turret shows +50% and its bless icon.
        Assert.Equal("+50%", play.Label("Text_BlessPercent_" + n2));
        Assert.True(blessed.BlessIcon.enabled);

        play.Do("press bless_icon" + n2);
        Assert.True(Scenes.Find("Panel_Info_Bless_Reset").activeSelf);
        // Taking the blessing back costs 2 stars (10 - 2 = 8), gives the free blessing back, hides
        // the icon and returns to Panel_Info_Bless.
        play.Do("press back_bless");
        Assert.Equal(0, (int)blessed.BlessLevel);
        Assert.Equal("8", play.Label("Text_Crystal"));
        Assert.Equal(1, (int)Game_Statistic.Free_Bless);
        Assert.False(blessed.BlessIcon.enabled);
        Assert.Equal(Scenes.Find("Panel_Info_Bless"), Game_Statistic.OpenPanel);
        // The game moved the reset panel off the screen: no touch reaches its button now.
        Assert.Contains("back_bless is off the screen", play.Do("press back_bless"));
        // The second press changes neither the bless level nor the stars.
        Assert.Equal(0, (int)blessed.BlessLevel);
        Assert.Equal("8", play.Label("Text_Crystal"));
        play.NoErrors();
    }
}
