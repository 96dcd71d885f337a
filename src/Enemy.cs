/*
 * Sets up the enemy for the current location from the shared EnemyStat tables. SelectMonster picks
 * regular or boss stats, the localized name and any star reward, while TreasureSummon loads the
 * same table stats under a fixed box name. Both index the tables with the 1-based
 * Game_Statistic.CurrentLocation, so EnemyStat.Awake must have filled them first. Boss star rolls
 * and kill flags are kept in ObscuredPrefs under keys built from the location number.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public ObscuredDouble CurrentHP;
    [HideInInspector]
    public double Copy_CurrentHP_ForText;
    public ObscuredDouble MaxHP;
    public ObscuredBool Boss;
    public ObscuredBool Treasure;
    public ObscuredDouble Money;
    public ObscuredDouble RewardBoss;
    public UILabel TextNameEnemy;
    public string name_rus;
    public string name_eng;
    private ObscuredFloat chanse_treasure;
    public UILabel TextRewardForBoss;
    public Animator anim;

    public void SelectMonster()
    {
        if (Settings.Switch_Monster)
        {
            this.anim.enabled = true;
        }
        else
        {
            this.anim.enabled = false;
        }
        // Publishes this object's Animator through the static Control.animEnemy so other code can
        // drive it.
        Control.animEnemy = GetComponent<Animator>();
        // Location N reads index N-1, so a location of 0 or above 2200 throws
        // IndexOutOfRangeException.
        this.MaxHP = Convert.ToDouble((string) EnemyStat.HP[Game_Statistic.CurrentLocation - 1]);
        this.Copy_CurrentHP_ForText = this.MaxHP;
        this.Money = Convert.ToDouble((string) EnemyStat.Money[Game_Statistic.CurrentLocation - 1]);
        // Any language other than Russian falls back to the English name.
        if (Localization.language == "Russian")
        {
            this.TextNameEnemy.text = this.name_rus;
        }
        else
        {
            this.TextNameEnemy.text = this.name_eng;
        }
        // Every fifth location is a boss. Its table entry (indices 4, 9, 14...) is already the
        // enlarged boss value, and Talant_9_number scales it further.
        if (Game_Statistic.CurrentLocation % 5 == 0)
        {
            this.MaxHP = (double) this.MaxHP * (float) Game_Statistic.Talant_9_number;
            this.Boss = true;
            // Bosses below location 100 never give stars.
            if (Game_Statistic.CurrentLocation < 100)
            {
                this.RewardBoss = 0;
                this.TextRewardForBoss.text = string.Empty;
            }
            else if (Game_Statistic.CurrentLocation % 100 == 0)
            {
                if (!ObscuredPrefs.GetBool("Boss_Kill_lvl_" + Game_Statistic.CurrentLocation, false))
                {
                    // Example: NumberOfBoss 3 and Talant_3_number 1.5 give Math.Floor(4.5) = 4
                    // stars.
                    this.RewardBoss = Math.Floor((int) Game_Statistic.NumberOfBoss * (float) Game_Statistic.Talant_3_number);
                    if (Localization.language == "Russian")
                    {
                        this.TextRewardForBoss.text = this.RewardBoss + " звёзд";
                    }
                    else
                    {
                        this.TextRewardForBoss.text = this.RewardBoss + " stars";
                    }
                }
                else
                {
                    this.RewardBoss = 0;
                    this.TextRewardForBoss.text = string.Empty;
                }
            }
            else if (!ObscuredPrefs.GetBool("Boss_Kill_lvl_" + Game_Statistic.CurrentLocation, false))
            {
                if (ObscuredPrefs.GetInt("Boss_Crystal_lvl_" + Game_Statistic.CurrentLocation, 0) == 0)
                {
                    float roll = UnityEngine.Random.Range(0f, 100f);
                    // The chance is 25 percent plus Talant_17_number points; for example, a talent
                    // value of 10 wins on any roll below 35 in the 0 to 100 range.
                    if (roll < 25f + (float)Game_Statistic.Talant_17_number)
                    {
                        this.RewardBoss = Math.Floor((int) Game_Statistic.NumberOfBoss * (float) Game_Statistic.Talant_3_number);
                        if (Localization.language == "Russian")
                        {
                            this.TextRewardForBoss.text = this.RewardBoss + " звёзд";
                        }
                        else
                        {
                            this.TextRewardForBoss.text = this.RewardBoss + " stars";
                        }
                        ObscuredPrefs.SetInt("Boss_Crystal_lvl_" + Game_Statistic.CurrentLocation, 1);
                    }
                    else
                    {
                        this.RewardBoss = 0;
                        this.TextRewardForBoss.text = string.Empty;
                        ObscuredPrefs.SetInt("Boss_Crystal_lvl_" + Game_Statistic.CurrentLocation, 2);
                    }
                }
                else if (ObscuredPrefs.GetInt("Boss_Crystal_lvl_" + Game_Statistic.CurrentLocation, 0) == 1)
                {
                    this.RewardBoss = Math.Floor((int) Game_Statistic.NumberOfBoss * (float) Game_Statistic.Talant_3_number);
                    if (Localization.language == "Russian")
                    {
                        this.TextRewardForBoss.text = this.RewardBoss + " звёзд";
                    }
                    else
                    {
                        this.TextRewardForBoss.text = this.RewardBoss + " stars";
                    }
                }
                else if (ObscuredPrefs.GetInt("Boss_Crystal_lvl_" + Game_Statistic.CurrentLocation, 0) == 2)
                {
                    this.RewardBoss = 0;
                    this.TextRewardForBoss.text = string.Empty;
                }
            }
            else
            {
                // Boss already killed, so there is no further reward.
                this.RewardBoss = 0;
                this.TextRewardForBoss.text = string.Empty;
            }
        }
        else
        {
            // Clears Boss and the reward so values from an earlier call do not carry over to a
            // regular enemy.
            this.Boss = false;
            this.RewardBoss = 0;
            this.TextRewardForBoss.text = string.Empty;
        }
        // Full health is set last so it includes the boss multiplier.
        this.CurrentHP = this.MaxHP;
    }

    public void TreasureSummon()
    {
        // Uses the location's regular table HP and money with no boss scaling, and leaves Boss,
        // RewardBoss and the animator untouched.
        this.MaxHP = Convert.ToDouble((string) EnemyStat.HP[Game_Statistic.CurrentLocation - 1]);
        this.Copy_CurrentHP_ForText = this.MaxHP;
        this.Money = Convert.ToDouble((string) EnemyStat.Money[Game_Statistic.CurrentLocation - 1]);
        if (Localization.language == "Russian")
        {
            this.TextNameEnemy.text = "Ящик с боеприпасами";
        }
        else
        {
            this.TextNameEnemy.text = "Ammunition box";
        }
        this.CurrentHP = this.MaxHP;
    }
}
