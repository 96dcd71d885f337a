/*
 * Tests of buying and upgrading turrets: prices and levels, holding and dragging the buy button,
 * turrets appearing as gold grows, damage milestones, and the upgrade slots in a turret's info
 * panel with the stat each one raises. Unit finds a turret's Units component by number. BuyUpgrade
 * opens a turret's panel, selects a slot, asserts the purchase went through and closes the panel;
 * TalentTests calls it too. Saves set gold and turret levels, and hide_n=0 so that turret n starts
 * shown.
 */
using UnityEngine;
using Xunit;

public class TurretTests
{
    static Units Unit(int n)
    {
        return Scenes.Find("Unit_" + n).GetComponent<Units>();
    }

    [Fact]
    public void BuyingTurretsTakesTheirPriceAndRaisesLevelPriceAndDamage()
    {
        Play play = new Play();
        while ((double)Game_Statistic.Gold < 5) play.Kill();
        double gold = Game_Statistic.Gold;
        play.Do("press buy1");
        // Turret 1 costs 5 and its next price is 6; its first level raises click damage from 1 to
        // 2.
        Assert.Equal(gold - 5, (double)Game_Statistic.Gold);
        Assert.Equal("Lvl. 1", play.Label("TextUnitLevel_1"));
        Assert.Equal("6", play.Label("Text_Cost_1"));
        Assert.Equal("click damage: 2", play.Label("Text_Damage_Click"));

        // Short of gold, a press changes nothing.
        gold = Game_Statistic.Gold;
        play.Do("press buy1");
        Assert.Equal(gold, (double)Game_Statistic.Gold);
        Assert.Equal("Lvl. 1", play.Label("TextUnitLevel_1"));
        play.NoErrors();
    }

    [Fact]
    public void AHoldBuysOnEveryStepAndADragCancelsIt()
    {
        Play play = new Play(save: "Gold=1000");
        // A drag on the button buys nothing, even a second later.
        play.Do("drag buy1");
        play.Do("wait 1");
        Assert.Equal(0, (int)Unit(1).Level);
        // Holding for 0.7 s buys at least five levels, and the level label matches the count.
        play.Do("hold buy1 0.7");
        int held = Unit(1).Level;
        Assert.True(held >= 5, "levels bought by the hold: " + held);
        Assert.Equal("Lvl. " + held, play.Label("TextUnitLevel_1"));
        play.NoErrors();
    }

    [Fact]
    public void TheNextTurretShowsOnceGoldReachesThisOnesBasePriceAndStaysShown()
    {
        Play play = new Play();
        Assert.False(Scenes.Find("Unit_2").activeSelf);
        while ((double)Game_Statistic.Gold < 5) play.Kill();
        play.Do("wait 1");
        Assert.True(Scenes.Find("Unit_2").activeSelf);
        Assert.False(Scenes.Find("Unit_3").activeSelf);
        while ((double)Game_Statistic.Gold < 50) play.Kill();
        play.Do("wait 1");
        Assert.True(Scenes.Find("Unit_3").activeSelf);
        Assert.False(Scenes.Find("Unit_4").activeSelf);

        // Buying turret 2 spends the gold, yet turret 3 is still shown after the reload and turret
        // 4 still is not.
        play.Do("press buy2");
        play.Do("wait 3");
        play = play.Restart();
        Assert.True(Scenes.Find("Unit_3").activeSelf);
        Assert.False(Scenes.Find("Unit_4").activeSelf);
    }

    [Fact]
    public void EveryTwentyFifthLevelFromTwoHundredMultipliesDamageByFour()
    {
        // Turret 2 at level 199 does 5 × 199 = 995, and its panel announces x4 at level 200.
        Play play = new Play(save: "Gold=1e15;hide_2=0;Level_Unit_2=199");
        Assert.Equal(5.0 * 199, (double)Unit(2).TotalUnitDps);
        play.Do("press unit2");
        Assert.Equal("4x", play.Label("DPS_Restart_X_Numberm"));
        Assert.Equal("damage at 200 level", play.Label("DPS_Restart_Level_Number"));
        play.Do("press close_Panel_Info_Unit");

        // Level 200 multiplies damage by 4: 5 × 200 × 4 = 4000, and the next milestone shown is
        // 225.
        play.Do("press buy2");
        Assert.Equal(5.0 * 200 * 4, (double)Unit(2).TotalUnitDps);
        play.Do("press unit2");
        Assert.Equal("damage at 225 level", play.Label("DPS_Restart_Level_Number"));
        play.NoErrors();

        // The milestone at level 2000 gives the x10 its hint announces (the one at 1000 gave x10 too).
        play = new Play(save: "Gold=1e300;hide_2=0;Level_Unit_2=1999;Higher_level_2=72");
        play.Do("press unit2");
        Assert.Equal("10x", play.Label("DPS_Restart_X_Numberm"));
        Assert.Equal("damage at 2000 level", play.Label("DPS_Restart_Level_Number"));
        play.Do("press close_Panel_Info_Unit");
        double before = Unit(2).TotalUnitDps;
        play.Do("press buy2");
        // Damage per level times 2000 levels times 10, within a relative tolerance of 1e-9.
        Assert.Equal(before / 1999 * 2000 * 10, (double)Unit(2).TotalUnitDps, 1e-9 * before);
    }

    [Fact]
    public void TheInfoPanelSellsUpgradesTheTurretLevelAndGoldAllow()
    {
        Play play = new Play(save: "Gold=100000");
        while (Unit(1).Level < 10) play.Do("press buy1");
        play.Do("press unit1");
        Assert.False(Scenes.Find("Upgrade_Block_1").activeSelf);
        Assert.True(Scenes.Find("Upgrade_Block_2").activeSelf);
        Assert.Equal("50", play.Label("Upgrade_Cost"));
        string before = play.Label("Text_Damage_Click");
        double gold = Game_Statistic.Gold;
        play.Do("press upgrade_buy");
        Assert.Equal(gold - 50, (double)Game_Statistic.Gold);
        Assert.NotEqual(before, play.Label("Text_Damage_Click"));
        // Once an upgrade is bought, its buy button is off.
        Assert.Contains("collider is off", play.Do("press upgrade_buy"));

        // The second needs turret level 25.
        play.Do("press upgrade2");
        // The second slot names the turret level it needs, and its buy button stays off.
        Assert.Equal("requires 25 level of turret", play.Label("Text_info"));
        Assert.Contains("collider is off", play.Do("press upgrade_buy"));

        play.Do("wait 3");
        play = play.Restart();
        // The upgrade is still complete after the reload, with the click damage upgrade at 2.
        Assert.True((bool)Unit(1).Upgrade_1_Complete);
        Assert.Equal(2.0, (double)Game_Statistic.UpgradeClickDamage);
        play.NoErrors();
    }

    /// <summary>
    /// Buys upgrade slot slot of turret unit through its info panel, failing the test unless the
    /// buy press returns an empty string.
    /// </summary>
    internal static void BuyUpgrade(Play play, int unit, int slot)
    {
        play.Do("press unit" + unit);
        play.Do("press upgrade" + slot);
        Assert.Equal("", play.Do("press upgrade_buy"));
        play.Do("press close_Panel_Info_Unit");
    }

    [Fact]
    public void EachUpgradeTypeRaisesItsStat()
    {
        Play play = new Play(save: "Gold=1e30;Level_Unit_1=150;hide_2=0;Level_Unit_2=100;hide_3=0;Level_Unit_3=10");
        // Turret 1's slots are types 1, 3, 1, 4, 7, 1, 6; turret 2's are 2, 2, 5, 6, 2.
        BuyUpgrade(play, 1, 2);
        Assert.Equal("2", play.Label("Stat_ChanceCrit"));
        BuyUpgrade(play, 1, 4);
        Assert.Equal("x15", play.Label("Stat_CritDamage"));
        BuyUpgrade(play, 1, 5);
        Assert.Equal(0.01, (double)Game_Statistic.PercentClickDamage, 6);
        BuyUpgrade(play, 1, 7);
        Assert.Equal(1.1, (double)Game_Statistic.UpgradeMoney, 6);

        double turret3 = Unit(3).TotalUnitDps;
        BuyUpgrade(play, 2, 1);
        // Turret 2's first slot doubles its damage: 5 × 100 × 2 = 1000.
        Assert.Equal(5.0 * 100 * 2, (double)Unit(2).TotalUnitDps);
        BuyUpgrade(play, 2, 3);
        Assert.Equal(1.1, (double)Game_Statistic.UpgradeDPSForAll, 6);
        // The all-turrets 1.1 reaches turret 3 too, rounded up.
        Assert.Equal(System.Math.Ceiling(turret3 * 1.1), (double)Unit(3).TotalUnitDps);

        play.Do("wait 3");
        double kept = Unit(2).TotalUnitDps;
        play = play.Restart();
        // Turret 2's damage and the all-turrets bonus are unchanged after the reload.
        Assert.Equal(kept, (double)Unit(2).TotalUnitDps);
        Assert.Equal(1.1, (double)Game_Statistic.UpgradeDPSForAll, 6);
        play.NoErrors();
    }

    [Fact]
    public void TheBuyButtonFollowsGoldWhileTheUpgradeIsSelected()
    {
        // 40 gold is short of the 50-gold upgrade, so its buy button starts off; waiting lets the
        // turrets' fire earn the rest.
        Play play = new Play(save: "Gold=40;Level_Unit_1=10;hide_2=0;Level_Unit_2=10");
        play.Do("press unit1");
        Assert.Contains("collider is off", play.Do("press upgrade_buy"));
        while ((double)Game_Statistic.Gold < 50) play.Do("wait 1");
        // Once gold reaches 50 the buy text turns green and the purchase goes through.
        Assert.Equal(Color.green, Scenes.Find("BuyButton_Text").GetComponent<UILabel>().color);
        Assert.Equal("", play.Do("press upgrade_buy"));
        Assert.True((bool)Unit(1).Upgrade_1_Complete);
        play.NoErrors();
    }
}
