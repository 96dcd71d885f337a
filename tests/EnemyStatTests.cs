/*
 * Builds a one-level scene by hand, holding an EnemyStat and a tank Enemy wired to its animator
 * and two labels, then calls SelectMonster directly for several locations. Each call is checked
 * for the HP, money, boss flag, boss reward and name it takes from the stat tables.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class EnemyStatTests
{
    /// <summary>
    /// Resets statics first, then registers the builder for level 0. LoadLevel runs the builder
    /// with waking held off and only afterwards calls Awake on the active objects, so EnemyStat and
    /// Enemy wake with every field the builder set.
    /// </summary>
    static Enemy BuildScene()
    {
        Fresh.Start();
        Enemy enemy = null;
        PlayerLoop.RegisterLevel(0, () => {
            new GameObject("Stats").AddComponent<EnemyStat>();
            GameObject tank = new GameObject("Enemy");
            tank.AddComponent<Animator>();
            enemy = tank.AddComponent<Enemy>();
            enemy.anim = tank.GetComponent<Animator>();
            enemy.TextNameEnemy = new GameObject("Name").AddComponent<UILabel>();
            enemy.TextRewardForBoss = new GameObject("Reward").AddComponent<UILabel>();
            enemy.name_eng = "Tank";
        });
        PlayerLoop.LoadLevel(0);
        // Set after LoadLevel has woken the scripts, so this value holds for every SelectMonster
        // call in the test.
        Settings.Switch_Monster = true;
        return enemy;
    }

    [Fact]
    public void EnemyTablesFromAwakeFeedNormalBossAndGrownLocations()
    {
        Enemy enemy = BuildScene();

        Game_Statistic.CurrentLocation = 3;
        enemy.SelectMonster();
        Assert.Equal(46.0, (double)enemy.MaxHP);
        Assert.Equal(4.0, (double)enemy.Money);
        Assert.False(enemy.Boss);
        Assert.Equal("Tank", enemy.TextNameEnemy.text);

        Game_Statistic.CurrentLocation = 10;
        // Location 10 gives a boss whose HP is 7772 scaled by the float 0.9, compared to 6
        // decimals because 0.9f widened to double is not exactly 0.9.
        Game_Statistic.Talant_9_number = 0.9f;
        enemy.SelectMonster();
        Assert.True(enemy.Boss);
        Assert.Equal(7772 * (double)0.9f, (double)enemy.MaxHP, 6);
        Assert.Equal((double)enemy.MaxHP, (double)enemy.CurrentHP);
        Assert.Equal(0.0, (double)enemy.RewardBoss);

        // Index 12 and 13 come from the growth loop: 1870 × 1.565, then × 1.565 again.
        Game_Statistic.CurrentLocation = 14;
        enemy.SelectMonster();
        // 1.565000057220459 is the float 1.565 widened to double, and each step rounds up: 1870 ×
        // 1.565 gives 2927, then 4581, and money goes 125 to 197 to 310.
        double hp13 = Math.Ceiling(1870.0 * 1.565000057220459);
        Assert.Equal(Math.Ceiling(hp13 * 1.565000057220459), (double)enemy.MaxHP);
        Assert.Equal(Math.Ceiling(Math.Ceiling(125.0 * 1.5700000524520874) * 1.5700000524520874), (double)enemy.Money);
    }
}
