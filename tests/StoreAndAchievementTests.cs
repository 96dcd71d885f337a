/*
 * Tests of the in-game store and the achievements. Store presses only report what was asked for.
 * The asserts check that no star or blessing is credited, even when Unibiller completes a
 * purchase. The achievement test taps until Game_Statistic.Clicks reaches 1000, then checks that
 * the first achievement unlocks, raises damage by 5% and stays through a language switch and a
 * Restart. The last test checks that the social service buttons sign in only once and report the
 * achievements the save qualifies for and a score.
 */
using UnityEngine;
using Xunit;

public class StoreAndAchievementTests
{
    [Fact]
    public void PacksShowTheirSizesButNoPurchaseIsCredited()
    {
        // Earned and used star counts that the crystal label shows as 10.
        Play play = new Play(save: "Earned_Crystal=100;UsedCrystal=50");
        play.Do("press open_Panel_BuyCrystal");
        Assert.Equal(" ШТ370", play.Label("Text_Crystal_Buy_1"));
        Assert.Equal(" ШТ9,880", play.Label("Text_Crystal_Buy_5"));
        // Pressing a pack only asks the store for it, and the star count stays 10.
        Assert.Contains("star_pack_2 asked for; not paid", play.Do("press crystal_pack2"));
        Assert.Equal("10", play.Label("Text_Crystal"));
        play.Do("press close_Panel_BuyCrystal");

        play.Do("press open_Panel_Info_Bless");
        play.Do("press open_Panel_BuyBless");
        // The product id is cut out below from after the "store: purchase of " prefix, up to the
        // first space.
        string asked = play.Do("press bless_pack1");
        Assert.Contains("modernization_10 asked for; not paid", asked);
        Assert.Equal(0, (int)Game_Statistic.Free_Bless);

        // Even a purchase the store completes goes through the receipt check, which refuses it.
        Unibiller.CompletePurchase(asked.Substring("store: purchase of ".Length).Split(' ')[0], "receipt");
        Assert.Equal(0, (int)Game_Statistic.Free_Bless);
        Assert.Equal(10, (int)Game_Statistic.Crystal);
        play.NoErrors();
    }

    [Fact]
    public void AThousandTapsUnlockTheFirstAchievementAndItsRewardStays()
    {
        // Turret 2 at level 10 gives Dps 50, and turret 1 at level 10 gives click damage 11.
        Play play = new Play(save: "hide_2=0;Level_Unit_2=10;Level_Unit_1=10;CurrentLocation=9;LocationComplete=8;FarmMode=0");
        Assert.Equal("Dps: 50", play.Label("Text_Dps"));
        Assert.Equal("click damage: 11", play.Label("Text_Damage_Click"));
        play.Do("press Tab_3");
        play.Do("press ach1");
        Assert.Equal("Achievement 1", play.Label("Text_Quest"));
        // A locked achievement's icon is drawn at half alpha.
        Assert.Equal(0.5f, Scenes.Find("Ach_Icon").GetComponent<UISprite>().color.a);
        play.Do("press close_Panel_Achievement");

        // Taps of 15 with 0.8 s pauses until the click count reaches 1000; the final wait gives
        // the game time to unlock the achievement.
        while (Game_Statistic.Clicks < 1000)
        {
            play.Do("tap 15");
            play.Do("wait 0.8");
        }
        play.Do("wait 2");
        Assert.True(Scenes.Find("ach1").GetComponent<Achievements>().open);
        Assert.False(Scenes.Find("ach2").GetComponent<Achievements>().open);
        Assert.Equal(Color.white, Scenes.Find("ach1").GetComponent<UISprite>().color);
        // The 5% bonus: 50 × 1.05 = 52.5 shows as 53, and 11 × 1.05 = 11.55 shows as 12.
        Assert.Equal("Dps: 53", play.Label("Text_Dps"));
        Assert.Equal("click damage: 12", play.Label("Text_Damage_Click"));

        play.Do("press lang_ru");
        play.Do("press ach1");
        // After lang_ru the quest text shows in Russian, and the icon of the unlocked achievement
        // is fully white.
        Assert.Equal("Достижение 1", play.Label("Text_Quest"));
        Assert.Equal(Color.white, Scenes.Find("Ach_Icon").GetComponent<UISprite>().color);

        play.Do("wait 3");
        play = play.Restart();
        // After the reload the 1.05 bonus is kept and the Dps label is still in Russian.
        Assert.Equal(1.05, (double)Game_Statistic.AchBonusDps, 6);
        Assert.Equal("Дпс: 53", play.Label("Text_Dps"));
        play.NoErrors();
    }

    [Fact]
    public void TheServiceButtonsSignInOnceAndReport()
    {
        // 20000 clicks and a max level of 3000 qualify for achievements 00 and 01 but not 02.
        Play play = new Play(save: "Clicks=20000;MaxLevel=3000");
        play.Do("press Tab_3");
        string shown = play.Do("press achievements");
        Assert.Contains("social: signed in", shown);
        Assert.Contains("ACHIEVEMENT_ID_00", shown);
        Assert.Contains("ACHIEVEMENT_ID_01", shown);
        Assert.DoesNotContain("ACHIEVEMENT_ID_02", shown);
        Assert.Contains("social: achievements screen", shown);
        shown = play.Do("press leaderboard");
        // The second button finds the session already signed in and reports a score of 2200.
        Assert.DoesNotContain("signed in", shown);
        Assert.Contains("social: score 2200 on", shown);
        Assert.Contains("social: leaderboard screen", shown);
        play.Do("wait 3");
        play = play.Restart();
        // The connected flag is still set after the reload.
        Assert.True(Game_Statistic.ServicesConnected);
        play.NoErrors();
    }
}
