/*
 * Holds the game's shared progress as static fields: gold, crystals, location, talent values,
 * skill timers and lifetime statistics. Awake loads them from ObscuredPrefs, and Save writes part
 * of them back about every three seconds, on application pause and on exit. FixedUpdate drives
 * every timer: active time and cooldown for nine skills, the review prompt, the two idle talent
 * bonuses, the once-a-second unit hide check and the play-time counter. LevelCheck, ArrowLeft,
 * ArrowRight and FarmNewLevel keep a five-slot location strip centred on CurrentLocation. Restart
 * wipes run progress and reloads scene 3, and the Google Play Games sign-in goes through Unity's
 * Social API.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using Prime31;
using GooglePlayGames;
using CodeStage.AntiCheat.ObscuredTypes;
using CodeStage.AntiCheat.Detectors;

public class Game_Statistic : MonoBehaviour
{

    private GameCenter gameCenter;

    /// <summary>
    /// Static reference to the GameObject this component sits on. It is set in Awake, and the
    /// Control component CC is read from it.
    /// </summary>
    public static GameObject Camera;

    public GameObject BLock_LocScroll;
    public GameObject CurrentLoc_Light;

    public GameObject Panel_info_otziv;
    public GameObject Otziv_Now;
    public GameObject Otziv_Later;
    public GameObject Otziv_Never;

    public GameObject Panel_after_resetBless;

    public GameObject ResetTalantsButton;

    /// <summary>
    /// Panel currently shown. FixedUpdate points it at the review panel; BackBless moves it to
    /// (1600, 1000, 0) and replaces it with Panel_after_resetBless.
    /// </summary>
    public static GameObject OpenPanel;

    public Tab TabStatPanel;
    public Tab TabSkillPanel;

    /// <summary>
    /// Five location slots indexed 0 to 4. Slot 2 is the centre and, after a non-arrow LevelCheck,
    /// shows CurrentLocation, with neighbours CurrentLocation-2 to CurrentLocation+2.
    /// </summary>
    public GameObject[] Loc_Scene;
    /// <summary>
    /// DpsCheck sums TotalUnitDps over these objects, and FixedUpdate calls CheckHide on each once
    /// per second.
    /// </summary>
    public GameObject[] AllUnits;
    public UIAtlas atlas_1;
    public UIAtlas atlas_2;

    /// <summary>
    /// Click unit. Its Dps multiplied by its Level is the core of click damage in DpsCheck.
    /// </summary>
    public Units Unit_1;

    public GameObject Tab_1;

    public GameObject ButtonLeader;
    public GameObject ServiceConnect;

    public GameObject AllButton;

    /// <summary>
    /// Kills required on the current location: 1 on every fifth location, otherwise
    /// Talant_14_number (10 by default).
    /// </summary>
    public static ObscuredInt NeedMonsterKill;
    public static ObscuredInt CurrentMonsterKill;

    /// <summary>
    /// One-based location index. Multiples of 5 are boss locations with a timer.
    /// </summary>
    public static ObscuredInt CurrentLocation = 1;
    public static ObscuredInt positionCurrentLoc_Light;
    /// <summary>
    /// Number of completed locations. The strip can scroll right only up to LocationComplete+1, and
    /// the slot showing LocationComplete+2 carries the scroll block.
    /// </summary>
    public static ObscuredInt LocationComplete;
    public static ObscuredInt MaxLevel;

    public static ObscuredBool ReadyToNextLoc;
    public static ObscuredBool BlockScrollActive;

    public static ObscuredDouble Gold;
     public static ObscuredInt Crystal;
    public static ObscuredInt UsedCrystal;
    public static ObscuredInt Earned_Crystal;

    public static double Dps_CopyForText;

    /// <summary>
    /// Skill effect fields start at the values Restart resets them to. Skill_7_Effect is an integer
    /// factor on TotalClickDamage, and Skill_8_Effect equal to 1 halves skill 1's auto-hit
    /// interval.
    /// </summary>
    public static ObscuredInt fingerTouch = 1;
    public static Color BlessColorUnit = new Color(0.4f, 0.63f, 0.69f);

    public static ObscuredDouble Dps = 0;
    public static ObscuredDouble BasicClickDamage = 1;
    public static ObscuredDouble AchBonusDps = 1;
    public static ObscuredInt Skill_2_Effect = 1;
    public static ObscuredInt Skill_3_Effect = 0;
    public static ObscuredInt Skill_4_Effect = 1;
    public static ObscuredInt Skill_7_Effect = 1;
    public static ObscuredInt Skill_8_Effect = 0;
    public static ObscuredDouble UpgradeMoney;
    public static ObscuredDouble TotalClickDamage;
    public static ObscuredDouble UpgradeClickDamage;
    public static ObscuredDouble PercentClickDamage;
    public static ObscuredDouble UpgradeDPSForAll;
    public static ObscuredDouble ChanceCrit;
    public static ObscuredDouble CritDamage;

    public static ObscuredInt TotalRestart;
    public static ObscuredInt MonsterBuy;
    public static ObscuredInt Free_Bless;

    /// <summary>
    /// One-shot 60-second countdowns. When each runs out, FixedUpdate switches its idle bonus from
    /// 1 to the matching talent value.
    /// </summary>
    public static ObscuredFloat TimerTalantGold = 60;
    public static ObscuredFloat TimerTalantDPS = 60;
    /// <summary>
    /// Seconds until the review panel appears: 1200 s is 20 minutes. The countdown only runs while
    /// Timer_Otziv is 1.
    /// </summary>
    public static ObscuredFloat Time_otziv = 1200;
    public static ObscuredDouble Skill_6_Effect;
    public static ObscuredFloat Chanse_treasure;
    public static GameObject UnitForResetBless;

    public static ObscuredBool Music;

    public static ObscuredBool CanRestart;
    public static ObscuredBool CanResetTalants;

    public static ObscuredBool FarmMode;

    public static ObscuredInt Clicks;
    public static ObscuredInt Talant_Cost_Slot;
    public static ObscuredInt MonsterKills;
    public static ObscuredInt BossKilled;
    public static ObscuredInt NumberOfBoss;
    public static ObscuredInt TreasureChestKills;
    public static ObscuredInt BuyUnits;
    public static ObscuredInt LastSkill;
    public static ObscuredInt PrelastSkill;
    /// <summary>
    /// Counts down in FixedUpdate. When it drops below zero, Save runs and sets it back to
    /// Default_Timer_Save, so prefs are written roughly every 3 seconds.
    /// </summary>
    private ObscuredFloat Timer_Save = 3.0f;
    private ObscuredFloat Default_Timer_Save = 3.0f;



    public static ObscuredBool timerBossActive;

    public static ObscuredBool ServicesConnected;

    //без обфускации
    public static Color defaultgraySkillBack = new Color(0.47f, 0.47f, 0.47f);

    public UILabel Stat_Clicks;
    public UILabel Stat_MonsterKills;
    public UILabel Stat_BossKilled;
    public UILabel Stat_TreasureChest;

    public UILabel Stat_BuyUnits;

    public UILabel Text_Dps;

    public UILabel Text_Damage_Click;
    public UILabel Stat_CritDamage;
    public UILabel Stat_ChanceCrit;

    public UILabel Stat_MaxLevel;
    public UILabel Stat_Restart;
    public UILabel Stat_Time_in_Game;
    public UILabel Stat_Monster_Buy;

    public UILabel Text_Crystal;
    public UILabel Service_Text;

    public UILabel Restart_text_crystal;

    public UILabel UnusedBless;
    public UILabel RootUnusedBless;
    public UILabel Text_Cost_Reset_Bless;

    public UILabel Text_Reset_Talants;

    public UILabel Text_Buy_Bless;

    public UILabel Text_Crystal_Buy_1;
    public UILabel Text_Crystal_Buy_2;
    public UILabel Text_Crystal_Buy_3;
    public UILabel Text_Crystal_Buy_4;
    public UILabel Text_Crystal_Buy_5;
    public UILabel TextRewardForBoss;
    public UILabel Text_otziv;

    public static ObscuredBool LanguageSelected;
    public static ObscuredBool HideMoney;

    public static ObscuredBool Talant_idle_gold;
    public static ObscuredBool Talant_idle_dps;

    public static ObscuredBool CanCreateTreasure;

    public static ObscuredInt Timer_Otziv;

    public static ObscuredFloat Skill_1Hit_Time;

    public static ObscuredFloat Talant_1_number;
    public static ObscuredFloat Talant_2_number;
    public static ObscuredFloat Talant_3_number;
    public static ObscuredFloat Talant_4_number;
    public static ObscuredFloat Talant_5_number;
    public static ObscuredFloat Talant_6_number;
    public static ObscuredFloat Talant_7_number;
    public static ObscuredFloat Talant_8_number;
    public static ObscuredFloat Talant_9_number;
    public static ObscuredFloat Talant_10_number;
    public static ObscuredFloat Talant_11_number;
    public static ObscuredFloat Talant_12_number;
    public static ObscuredFloat Talant_13_number;
    public static ObscuredFloat Talant_14_number;
    public static ObscuredFloat Talant_15_number;
    public static ObscuredFloat Talant_16_number;
    public static ObscuredFloat Talant_17_number;
    public static ObscuredFloat Talant_18_number;
    public static ObscuredFloat Talant_19_number;
    public static ObscuredFloat Talant_20_number;
    public static ObscuredFloat Talant_21_number;
    public static ObscuredFloat Talant_22_number;
    public static ObscuredFloat Talant_23_number;
    public static ObscuredFloat Talant_24_number;
    public static ObscuredFloat Talant4_BonusGoldIdle;
    public static ObscuredFloat Talant_11_BonusDPSIdle;
    /// <summary>
    /// Remaining time until the next CheckHide pass over all units. FixedUpdate sets it to 1 after
    /// each pass.
    /// </summary>
    public static ObscuredFloat timerCheckUnit;


     /// <summary>
     /// Cooldown lengths in seconds, assigned in Awake.
     /// </summary>
     public static ObscuredFloat Default_Reload_Skill_1;
     public static ObscuredFloat Default_Reload_Skill_2;
     public static ObscuredFloat Default_Reload_Skill_3;
     public static ObscuredFloat Default_Reload_Skill_4;
     public static ObscuredFloat Default_Reload_Skill_5;
     public static ObscuredFloat Default_Reload_Skill_6;
     public static ObscuredFloat Default_Reload_Skill_7;
     public static ObscuredFloat Default_Reload_Skill_8;
     public static ObscuredFloat Default_Reload_Skill_9;

     public static ObscuredFloat UseSkill_Default_1;
     public static ObscuredFloat UseSkill_Default_2;
     public static ObscuredFloat UseSkill_Default_3;
     public static ObscuredFloat UseSkill_Default_4;
     public static ObscuredFloat UseSkill_Default_5;
     public static ObscuredFloat UseSkill_Default_6;
     public static ObscuredFloat UseSkill_Default_7;
     public static ObscuredFloat UseSkill_Default_8;
     public static ObscuredFloat UseSkill_Default_9;

     /// <summary>
     /// Plain float copies of the obscured timers, used to build the minutes:seconds labels.
     /// </summary>
     public float t_UseSkill_Current_1;
     public float t_UseSkill_Current_2;
     public float t_UseSkill_Current_3;
     public float t_UseSkill_Current_4;
     public float t_UseSkill_Current_5;
     public float t_UseSkill_Current_6;
     public float t_UseSkill_Current_7;
     public float t_UseSkill_Current_8;
     public float t_UseSkill_Current_9;

     /// <summary>
     /// Remaining active time of each skill. It counts down only while the matching Skill_Active
     /// flag is set.
     /// </summary>
     public static ObscuredFloat UseSkill_Current_1;
     public static ObscuredFloat UseSkill_Current_2;
     public static ObscuredFloat UseSkill_Current_3;
     public static ObscuredFloat UseSkill_Current_4;
     public static ObscuredFloat UseSkill_Current_5;
     public static ObscuredFloat UseSkill_Current_6;
     public static ObscuredFloat UseSkill_Current_7;
     public static ObscuredFloat UseSkill_Current_8;
     public static ObscuredFloat UseSkill_Current_9;

     /// <summary>
     /// Remaining cooldown of each skill, persisted by Save so that a cooldown resumes after a
     /// relaunch. For skills 1 to 5 and 7 it also ticks during the active phase.
     /// </summary>
     public static ObscuredFloat Current_Timer_Skill_1;
     public static ObscuredFloat Current_Timer_Skill_2;
     public static ObscuredFloat Current_Timer_Skill_3;
     public static ObscuredFloat Current_Timer_Skill_4;
     public static ObscuredFloat Current_Timer_Skill_5;
     public static ObscuredFloat Current_Timer_Skill_6;
     public static ObscuredFloat Current_Timer_Skill_7;
     public static ObscuredFloat Current_Timer_Skill_8;
     public static ObscuredFloat Current_Timer_Skill_9;

    public float t_Current_Timer_Skill_1;
    public float t_Current_Timer_Skill_2;
    public float t_Current_Timer_Skill_3;
    public float t_Current_Timer_Skill_4;
    public float t_Current_Timer_Skill_5;
    public float t_Current_Timer_Skill_6;
    public float t_Current_Timer_Skill_7;
    public float t_Current_Timer_Skill_8;
    public float t_Current_Timer_Skill_9;

    /// <summary>
    /// Skill 8 has no active flag here; FixedUpdate only runs its cooldown phase.
    /// </summary>
    public static ObscuredBool Skill_Active_1;
    public static ObscuredBool Skill_Active_2;
    public static ObscuredBool Skill_Active_3;
    public static ObscuredBool Skill_Active_4;
    public static ObscuredBool Skill_Active_5;
    public static ObscuredBool Skill_Active_6;
    public static ObscuredBool Skill_Active_7;
    public static ObscuredBool Skill_Active_9;

    /// <summary>
    /// Set when a skill's active time ends. While set and the skill is not active, the cooldown
    /// counts down and then ReadyToUse is called.
    /// </summary>
    public static ObscuredBool WaitRestoreSkill_1;
    public static ObscuredBool WaitRestoreSkill_2;
    public static ObscuredBool WaitRestoreSkill_3;
    public static ObscuredBool WaitRestoreSkill_4;
    public static ObscuredBool WaitRestoreSkill_5;
    public static ObscuredBool WaitRestoreSkill_6;
    public static ObscuredBool WaitRestoreSkill_7;
    public static ObscuredBool WaitRestoreSkill_8;
    public static ObscuredBool WaitRestoreSkill_9;

    public UISprite PanelLevelSize;
    public UISprite FarmSprite;

    /// <summary>
    /// Click unit's damage before the base click damage and the talent and skill multipliers are
    /// applied.
    /// </summary>
    private double Damage;
    /// <summary>
    /// Double copies of the counters, used only for the "#,###0" formatting of the statistics
    /// labels.
    /// </summary>
    private double S_Clicks;
    private double S_MonsterKills;
    private double S_BossKilled;
    private double S_TreasureChest;
    private string SaveGold;

    public SkillUse SU_1;
    public SkillUse SU_2;
    public SkillUse SU_3;
    public SkillUse SU_4;
    public SkillUse SU_5;
    public SkillUse SU_6;
    public SkillUse SU_7;
    public SkillUse SU_8;
    public SkillUse SU_9;

    public Control CC;

    /// <summary>
    /// Total play time as carried counters (seconds up to 60, minutes up to 60, hours up to 24,
    /// then days), persisted by Save.
    /// </summary>
    public static ObscuredFloat time_in_sec;
    public static ObscuredFloat time_in_min;
    public static ObscuredFloat time_in_hour;
    public static ObscuredFloat time_in_day;

    void Awake()
    {

         // Cooldowns in seconds. The label prints whole minutes with no hour field, so 600 shows
         // as "10:00" and 28800 as "480:00".
         Default_Reload_Skill_1 = 600;
         Default_Reload_Skill_2 = 600;
         Default_Reload_Skill_3 = 1800;
         Default_Reload_Skill_4 = 1800;
         Default_Reload_Skill_5 = 3600;
         Default_Reload_Skill_6 = 28800;
         Default_Reload_Skill_7 = 3600;
         Default_Reload_Skill_8 = 3600;
         Default_Reload_Skill_9 = 3600;



        gameCenter = new GameCenter();

        // A sign-in that succeeded before is remembered under "ServicesConnect", and Awake then
        // repeats the connection with mode 0 (no UI).
        ServicesConnected = ObscuredPrefs.GetBool("ServicesConnect", false);

        // Starts the anti-cheat speed-hack detector. When it reports, OnSpeedHackDetected quits
        // the application.
        SpeedHackDetector.StartDetection(OnSpeedHackDetected, 1f, 5);

        // The service button gets the Google Play sprite and label whatever the connection state.
        ServiceConnect.GetComponent<UISprite>().spriteName = "googleplay";
        Service_Text.text = "Google play";
        if (ServicesConnected)
        {
            ConnectGameCenter(0);
        }
        ServiceConnect.GetComponent<UISprite>().MarkAsChanged();

        ReadyToNextLoc = false;

        Camera = gameObject;
        CC = Camera.GetComponent<Control>();

        // A missing key yields "0", so a new game starts with 0 gold.
        string d = "" + ObscuredPrefs.GetString("Gold", "0");
        Gold = Convert.ToDouble(d);
        CC.Text_Gold.text = DoubleToText.CheckNumber(Gold);

        // "{0:#,###0}" groups thousands and always prints at least one digit, so 0 shows as "0"
        // and 1234 as "1,234" under a culture that uses a comma.
        Free_Bless = ObscuredPrefs.GetInt("Free_Bless", 0);
        int Bless = (int)Free_Bless;
        RootUnusedBless.text = " ШТ" + string.Format("{0:#,###0}", Bless);

        NumberOfBoss = ObscuredPrefs.GetInt("NumberOfBoss", 1);

        Music = ObscuredPrefs.GetBool("Music", true);
        // Timer_Otziv equal to 1 lets FixedUpdate count down to the review panel; 0 stops the
        // countdown.
        Timer_Otziv = ObscuredPrefs.GetInt("Otziv", 1);

        CanRestart = ObscuredPrefs.GetBool("CanRestart", false);
        CanResetTalants = ObscuredPrefs.GetBool("CanResetTalants", false);
        // The talent reset button is clickable, with a white label, only while CanResetTalants is
        // set; otherwise its collider is off and the label is red.
        if (CanResetTalants)
        {
            ResetTalantsButton.collider.enabled = true;
            Text_Reset_Talants.color = Color.white;
        }
        else
        {
            ResetTalantsButton.collider.enabled = false;
            Text_Reset_Talants.color = Color.red;
        }

        Talant_Cost_Slot = ObscuredPrefs.GetInt("Talant_Cost_Slot", 1);

        Crystal = ObscuredPrefs.GetInt("Crystal", 0);

        LastSkill = ObscuredPrefs.GetInt("LastSkill", 0);

        // Restores the cooldowns Save stored, so a skill resumes from its remaining seconds rather
        // than the full reload time.
        Current_Timer_Skill_1 = ObscuredPrefs.GetFloat("Current_Timer_Skill_1", 0); //востановление 
        Current_Timer_Skill_2 = ObscuredPrefs.GetFloat("Current_Timer_Skill_2", 0); //востановление 
        Current_Timer_Skill_3 = ObscuredPrefs.GetFloat("Current_Timer_Skill_3", 0); //востановление 
        Current_Timer_Skill_4 = ObscuredPrefs.GetFloat("Current_Timer_Skill_4", 0); //востановление 
        Current_Timer_Skill_5 = ObscuredPrefs.GetFloat("Current_Timer_Skill_5", 0); //востановление 
        Current_Timer_Skill_6 = ObscuredPrefs.GetFloat("Current_Timer_Skill_6", 0); //востановление 
        Current_Timer_Skill_7 = ObscuredPrefs.GetFloat("Current_Timer_Skill_7", 0); //востановление 
        Current_Timer_Skill_8 = ObscuredPrefs.GetFloat("Current_Timer_Skill_8", 0); //востановление 
        Current_Timer_Skill_9 = ObscuredPrefs.GetFloat("Current_Timer_Skill_9", 0); //востановление 

        Skill_6_Effect = ObscuredPrefs.GetDouble("Skill_6_Effect", 1);

        Earned_Crystal = ObscuredPrefs.GetInt("Earned_Crystal", 0);
        UsedCrystal = ObscuredPrefs.GetInt("UsedCrystal", 0);
        int c = (int)Crystal;
        Text_Crystal.text = "" + string.Format("{0:#,###0}", c);

        TotalRestart = ObscuredPrefs.GetInt("TotalRestart", 0);
        MaxLevel = ObscuredPrefs.GetInt("MaxLevel", 0);
        MonsterBuy = ObscuredPrefs.GetInt("MonsterBuy", 0);

        // These defaults equal the values Restart writes back, so a fresh save and a restarted run
        // begin from the same multipliers.
        CritDamage = ObscuredPrefs.GetDouble("CritDamage", 10);
        ChanceCrit = ObscuredPrefs.GetDouble("ChanceCrit", 0);

        UpgradeMoney = ObscuredPrefs.GetDouble("UpgradeMoney", 1);

        PercentClickDamage = ObscuredPrefs.GetDouble("PercentClickDamage", 0);
        UpgradeDPSForAll = ObscuredPrefs.GetDouble("UpgradeDPSForAll", 1);
        UpgradeClickDamage = ObscuredPrefs.GetDouble("UpgradeClickDamage", 1);

        CurrentMonsterKill = ObscuredPrefs.GetInt("CurrentMonsterKill", 0);

        Clicks = ObscuredPrefs.GetInt("Clicks", 0);
        MonsterKills = ObscuredPrefs.GetInt("MonsterKills", 0);
        BossKilled = ObscuredPrefs.GetInt("BossKilled", 0);
        TreasureChestKills = ObscuredPrefs.GetInt("TreasureChestKills", 0);

        LocationComplete = ObscuredPrefs.GetInt("LocationComplete", 0);
        CurrentLocation = ObscuredPrefs.GetInt("CurrentLocation", 1);

        BuyUnits = ObscuredPrefs.GetInt("BuyUnits", 0);

        time_in_sec = ObscuredPrefs.GetFloat("Time_sec", 0);
        time_in_min = ObscuredPrefs.GetFloat("Time_min", 0);
        time_in_hour = ObscuredPrefs.GetFloat("Time_hour", 0);
        time_in_day = ObscuredPrefs.GetFloat("Time_day", 0);

        int BUnits = (int)BuyUnits;
        Stat_BuyUnits.text = "" + string.Format("{0:#,###0}", BUnits);

        int Monster_Buy = (int)MonsterBuy;
        Stat_Monster_Buy.text ="" + string.Format("{0:#,###0}", Monster_Buy);

        int EarnCrystal = (int)Earned_Crystal;
        // Labels are chosen by comparing Localization.language to "Russian"; every other language
        // gets the English text.
        if (Localization.language == "Russian")
        {
            Restart_text_crystal.text = "" + string.Format("{0:#,###0}", EarnCrystal)+ " кристаллов";
        }
        else
        {
            Restart_text_crystal.text = "" + string.Format("{0:#,###0}", EarnCrystal) + " crystals";
        }

        // Farm mode defaults to on. The farm sprite is white when it is on and gray when it is
        // off.
        FarmMode = ObscuredPrefs.GetBool("FarmMode", true);
        if ((bool)FarmMode)
        {
            FarmSprite.color = Color.white;
        }
        else
        {
             FarmSprite.color = Color.gray;
        }


        // Talents whose default is 1 act as multipliers and talents whose default is 0 as
        // additions. Talant_14_number defaults to 10 and sets the kill count of ordinary
        // locations.
        Talant_1_number = ObscuredPrefs.GetFloat("Talant_1_number", 1);
        Talant_2_number = ObscuredPrefs.GetFloat("Talant_2_number", 1);
        Talant_3_number = ObscuredPrefs.GetFloat("Talant_3_number", 1);
        Talant_4_number = ObscuredPrefs.GetFloat("Talant_4_number", 1);
        Talant_5_number = ObscuredPrefs.GetFloat("Talant_5_number", 1);
        Talant_6_number = ObscuredPrefs.GetFloat("Talant_6_number", 0);
        Talant_7_number = ObscuredPrefs.GetFloat("Talant_7_number", 0);
        Talant_8_number = ObscuredPrefs.GetFloat("Talant_8_number", 0);
        Talant_9_number = ObscuredPrefs.GetFloat("Talant_9_number", 1);
        Talant_10_number = ObscuredPrefs.GetFloat("Talant_10_number", 1f);
        Talant_11_number = ObscuredPrefs.GetFloat("Talant_11_number", 1);
        Talant_12_number = ObscuredPrefs.GetFloat("Talant_12_number", 1);
        Talant_13_number = ObscuredPrefs.GetFloat("Talant_13_number", 0);
        Talant_14_number = ObscuredPrefs.GetFloat("Talant_14_number", 10f);
        Talant_15_number = ObscuredPrefs.GetFloat("Talant_15_number", 1);
        Talant_16_number = ObscuredPrefs.GetFloat("Talant_16_number", 1);
        Talant_17_number = ObscuredPrefs.GetFloat("Talant_17_number", 0);
        Talant_18_number = ObscuredPrefs.GetFloat("Talant_18_number", 1);
        Talant_19_number = ObscuredPrefs.GetFloat("Talant_19_number", 0);
        Talant_20_number = ObscuredPrefs.GetFloat("Talant_20_number", 0);
        Talant_21_number = ObscuredPrefs.GetFloat("Talant_21_number", 0);
        Talant_22_number = ObscuredPrefs.GetFloat("Talant_22_number", 0);
        Talant_23_number = ObscuredPrefs.GetFloat("Talant_23_number", 0);
        Talant_24_number = ObscuredPrefs.GetFloat("Talant_24_number", 0);

        Stat_ChanceCrit.text = "" + ChanceCrit;
        // Shows the crit multiplier scaled by talent 16. For example, CritDamage 10 with
        // Talant_16_number 1.5 displays "x15".
        Stat_CritDamage.text = "x" + string.Format("{0:#,###0}", (double)CritDamage * (float)Talant_16_number);

        Stat_MaxLevel.text = "" + string.Format("{0:#,###0}", MaxLevel);
        Stat_Restart.text = "" + string.Format("{0:#,###0}", TotalRestart);

        Chanse_treasure = Talant_10_number;

        // Both idle bonuses start neutral and only take their talent values after the 60-second
        // timers in FixedUpdate run out.
        Talant4_BonusGoldIdle = 1;
        Talant_11_BonusDPSIdle = 1;



        // Every fifth location is a boss. Location 10 gives 10 % 5 == 0, so one kill is needed and
        // the boss timer flag is set; location 7 needs Talant_14_number kills.
        if (CurrentLocation % 5 == 0)
        {
            timerBossActive = true;
            NeedMonsterKill = 1;
        }
        else
        {
            NeedMonsterKill = (int)Talant_14_number;
        }

        // Builds the location strip from the freshly loaded CurrentLocation and LocationComplete.
        LevelCheck(false, false);




        // Crystal pack labels depend on Earned_Crystal and UsedCrystal, so they are filled only
        // after both are loaded.
        CheckCrystalBuyText();

    }

    void Start()
    {

        // One-time gift of 10 crystals. The balance and the "FreeGift_" flag are written together
        // so the gift is granted once per save data.
        if (!(ObscuredPrefs.GetBool("FreeGift_", false)))
        {
            Crystal = Crystal + 10;
            ObscuredPrefs.SetInt("Crystal", Crystal);
            ObscuredPrefs.SetBool("FreeGift_", true);

            int C = (int)Crystal;
            Text_Crystal.text = "" + string.Format("{0:#,###0}", C);
        }

    }

    /// <summary>
    /// Time.deltaTime inside FixedUpdate returns the fixed step, so each timer decreases by the
    /// physics step per call.
    /// </summary>
    void FixedUpdate()
    {


        if (Skill_Active_1)
        {


            // While skill 1 is active, it auto-clicks every 0.08 s, or every 0.04 s when
            // Skill_8_Effect is 1, by calling ClickButton(false). That is 12.5 or 25 clicks per
            // second.
            Skill_1Hit_Time = Skill_1Hit_Time - Time.deltaTime;
            if (Skill_1Hit_Time < 0)
            {
                if (Skill_8_Effect == 1)
                {
                    Skill_1Hit_Time = 0.04f;
                }
                else
                {
                    Skill_1Hit_Time = 0.08f;
                }

                CC.ClickButton(false);

            }


            // Active time and cooldown both decrease during activation. If the cooldown was 600 s
            // at activation and the skill runs 30 s, 570 s remain when it stops.
            UseSkill_Current_1 = UseSkill_Current_1 - Time.deltaTime;
            Current_Timer_Skill_1 = Current_Timer_Skill_1 - Time.deltaTime;
            // Labels are refreshed only while the skill tab is open; otherwise they keep their
            // last text.
            if (TabSkillPanel.tabIsOpen)
            {
                t_UseSkill_Current_1 = UseSkill_Current_1;
                // Formats seconds as minutes:seconds. 125.7 gives (int)(125.7/60) = 2 and
                // (int)(125.7 % 60) = 5, shown as "2:05".
                SU_1.TextTime.text = (int)(t_UseSkill_Current_1 / 60) + ":" + string.Format("{0:#00}", (int)(t_UseSkill_Current_1 % 60));
            }

            // When the active time reaches zero, StopSkill_1 runs and the wait flag is set. The
            // cooldown then continues in the branch below on frames where Skill_Active_1 is false.
            if (UseSkill_Current_1 <= 0)
            {
                SU_1.StopSkill_1();
                WaitRestoreSkill_1 = true;
            }

        }
        else
        {
            // Cooldown phase: it runs only after the active phase has set the wait flag.
            if (WaitRestoreSkill_1)
            {




                // The test is strictly greater than zero, so a cooldown at or below zero ends on
                // the next tick.
                if (Current_Timer_Skill_1 > 0)
                {
                    Current_Timer_Skill_1 = Current_Timer_Skill_1 - Time.deltaTime;

                    if (TabSkillPanel.tabIsOpen)
                    {
                        t_Current_Timer_Skill_1 = Current_Timer_Skill_1;
                        SU_1.TextTime.text = (int)(t_Current_Timer_Skill_1 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_1 % 60));
                    }

                }
                else
                {
                    // The wait flag is cleared before ReadyToUse, so this branch runs once per
                    // cooldown.
                    WaitRestoreSkill_1 = false;
                    SU_1.ReadyToUse();

                }
            }
        }

        // Skill 2 follows the same active-then-cooldown pattern as skill 1, without the
        // auto-click.
        if (Skill_Active_2)
        {
            UseSkill_Current_2 = UseSkill_Current_2 - Time.deltaTime;
            Current_Timer_Skill_2 = Current_Timer_Skill_2 - Time.deltaTime;

            if (TabSkillPanel.tabIsOpen)
            {
                t_UseSkill_Current_2 = UseSkill_Current_2;
                SU_2.TextTime.text = (int)(t_UseSkill_Current_2 / 60) + ":" + string.Format("{0:#00}", (int)(t_UseSkill_Current_2 % 60));
            }

            if (UseSkill_Current_2 <= 0)
            {
                SU_2.StopSkill_2();
                WaitRestoreSkill_2 = true;
            }

        }
        else
        {
            if (WaitRestoreSkill_2)
            {

                if (Current_Timer_Skill_2 > 0)
                {
                    Current_Timer_Skill_2 = Current_Timer_Skill_2 - Time.deltaTime;

                    if (TabSkillPanel.tabIsOpen)
                    {
                        t_Current_Timer_Skill_2 = Current_Timer_Skill_2;
                        SU_2.TextTime.text = (int)(t_Current_Timer_Skill_2 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_2 % 60));
                    }

                }
                else
                {
                    WaitRestoreSkill_2 = false;
                    SU_2.ReadyToUse();

                }
            }
        }

        if (Skill_Active_3)
        {
            UseSkill_Current_3 = UseSkill_Current_3 - Time.deltaTime;
            Current_Timer_Skill_3 = Current_Timer_Skill_3 - Time.deltaTime;
            if (TabSkillPanel.tabIsOpen)
            {
                t_UseSkill_Current_3 = UseSkill_Current_3;
                SU_3.TextTime.text = (int)(t_UseSkill_Current_3 / 60) + ":" + string.Format("{0:#00}", (int)(t_UseSkill_Current_3 % 60));
            }

            if (UseSkill_Current_3 <= 0)
            {
                SU_3.StopSkill_3();
                WaitRestoreSkill_3 = true;
            }

        }
        else
        {
            if (WaitRestoreSkill_3)
            {
                if (Current_Timer_Skill_3 > 0)
                {
                    Current_Timer_Skill_3 = Current_Timer_Skill_3 - Time.deltaTime;
                    if (TabSkillPanel.tabIsOpen)
                    {
                        t_Current_Timer_Skill_3 = Current_Timer_Skill_3;
                        SU_3.TextTime.text = (int)(t_Current_Timer_Skill_3 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_3 % 60));
                    }
                }
                else
                {
                    WaitRestoreSkill_3 = false;
                    SU_3.ReadyToUse();

                }
            }
        }

        // Skill 4 copies its active time into t_UseSkill_Current_4 every tick, not only while the
        // tab is open.
        if (Skill_Active_4)
        {
            UseSkill_Current_4 = UseSkill_Current_4 - Time.deltaTime;
            Current_Timer_Skill_4 = Current_Timer_Skill_4 - Time.deltaTime;

            t_UseSkill_Current_4 = UseSkill_Current_4;


            if (TabSkillPanel.tabIsOpen)
            {
                SU_4.TextTime.text = (int)(t_UseSkill_Current_4 / 60) + ":" + string.Format("{0:#00}", (int)(t_UseSkill_Current_4 % 60));
            }

            if (UseSkill_Current_4 <= 0)
            {
                SU_4.StopSkill_4();
                WaitRestoreSkill_4 = true;
            }
        }
        else
        {
            if (WaitRestoreSkill_4)
            {

                if (Current_Timer_Skill_4 > 0)
                {
                    Current_Timer_Skill_4 = Current_Timer_Skill_4 - Time.deltaTime;
                    if (TabSkillPanel.tabIsOpen)
                    {
                        t_Current_Timer_Skill_4 = Current_Timer_Skill_4;
                        SU_4.TextTime.text = (int)(t_Current_Timer_Skill_4 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_4 % 60));
                    }
                }
                else
                {
                    WaitRestoreSkill_4 = false;
                    SU_4.ReadyToUse();

                }
            }
        }

        if (Skill_Active_5)
        {
            UseSkill_Current_5 = UseSkill_Current_5 - Time.deltaTime;
            Current_Timer_Skill_5 = Current_Timer_Skill_5 - Time.deltaTime;

            if (TabSkillPanel.tabIsOpen)
            {
                t_UseSkill_Current_5 = UseSkill_Current_5;
                SU_5.TextTime.text = (int)(t_UseSkill_Current_5 / 60) + ":" + string.Format("{0:#00}", (int)(t_UseSkill_Current_5 % 60));
            }

            if (UseSkill_Current_5 <= 0)
            {
                SU_5.StopSkill_5();
                WaitRestoreSkill_5 = true;
            }

        }
        else
        {
            if (WaitRestoreSkill_5)
            {

                if (Current_Timer_Skill_5 > 0)
                {
                    Current_Timer_Skill_5 = Current_Timer_Skill_5 - Time.deltaTime;
                    if (TabSkillPanel.tabIsOpen)
                    {
                        t_Current_Timer_Skill_5 = Current_Timer_Skill_5;
                        SU_5.TextTime.text = (int)(t_Current_Timer_Skill_5 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_5 % 60));
                    }
                }
                else
                {
                    WaitRestoreSkill_5 = false;
                    SU_5.ReadyToUse();

                }
            }
        }

        // Skill 6's cooldown does not tick while it is active. With the 28800 s default, the full
        // eight hours start only after StopSkill_6.
        if (Skill_Active_6)
        {
            UseSkill_Current_6 = UseSkill_Current_6 - Time.deltaTime;
            if (UseSkill_Current_6 <= 0)
            {
                SU_6.StopSkill_6();
                WaitRestoreSkill_6 = true;
            }
        }
        else
        {
            if (WaitRestoreSkill_6)
            {

                if (Current_Timer_Skill_6 > 0)
                {
                    Current_Timer_Skill_6 = Current_Timer_Skill_6 - Time.deltaTime;
                    if (TabSkillPanel.tabIsOpen)
                    {
                        t_Current_Timer_Skill_6 = Current_Timer_Skill_6;
                        SU_6.TextTime.text = (int)(t_Current_Timer_Skill_6 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_6 % 60));
                    }
                }
                else
                {
                    WaitRestoreSkill_6 = false;
                    SU_6.ReadyToUse();

                }
            }
        }

        if (Skill_Active_7)
        {

            UseSkill_Current_7 = UseSkill_Current_7 - Time.deltaTime;
            Current_Timer_Skill_7 = Current_Timer_Skill_7 - Time.deltaTime;
            if (TabSkillPanel.tabIsOpen)
            {
                t_UseSkill_Current_7 = UseSkill_Current_7;
                SU_7.TextTime.text = (int)(t_UseSkill_Current_7 / 60) + ":" + string.Format("{0:#00}", (int)(t_UseSkill_Current_7 % 60));
            }
            if (UseSkill_Current_7 <= 0)
            {
                SU_7.StopSkill_7();
                WaitRestoreSkill_7 = true;
            }

        }
        else
        {
            if (WaitRestoreSkill_7)
            {

                if (Current_Timer_Skill_7 > 0)
                {
                    Current_Timer_Skill_7 = Current_Timer_Skill_7 - Time.deltaTime;
                    if (TabSkillPanel.tabIsOpen)
                    {
                        t_Current_Timer_Skill_7 = Current_Timer_Skill_7;
                        SU_7.TextTime.text = (int)(t_Current_Timer_Skill_7 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_7 % 60));
                    }
                }
                else
                {
                    WaitRestoreSkill_7 = false;
                    SU_7.ReadyToUse();

                }
            }
        }

        // Skill 8 has no active phase here; once its wait flag is set, only the cooldown counts
        // down.
        if (WaitRestoreSkill_8)
        {

            if (Current_Timer_Skill_8 > 0)
            {
                Current_Timer_Skill_8 = Current_Timer_Skill_8 - Time.deltaTime;
                if (TabSkillPanel.tabIsOpen)
                {
                    t_Current_Timer_Skill_8 = Current_Timer_Skill_8;
                    SU_8.TextTime.text = (int)(t_Current_Timer_Skill_8 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_8 % 60));
                }
            }
            else
            {
                WaitRestoreSkill_8 = false;

                SU_8.ReadyToUse();

            }

        }

        // Skill 9, like skill 6, starts its cooldown only after the active time ends.
        if (Skill_Active_9)
        {
            UseSkill_Current_9 = UseSkill_Current_9 - Time.deltaTime;
            if (UseSkill_Current_9 <= 0)
            {
                SU_9.StopSkill_9();
                WaitRestoreSkill_9 = true;
            }
        }
        else
        {
            if (WaitRestoreSkill_9)
            {

                if (Current_Timer_Skill_9 > 0)
                {
                    Current_Timer_Skill_9 = Current_Timer_Skill_9 - Time.deltaTime;
                    if (TabSkillPanel.tabIsOpen)
                    {
                        t_Current_Timer_Skill_9 = Current_Timer_Skill_9;
                        SU_9.TextTime.text = (int)(t_Current_Timer_Skill_9 / 60) + ":" + string.Format("{0:#00}", (int)(t_Current_Timer_Skill_9 % 60));
                    }
                }
                else
                {
                    WaitRestoreSkill_9 = false;
                    SU_9.ReadyToUse();

                }
            }
        }





        // The review countdown runs only while Timer_Otziv is 1.
        if (Timer_Otziv == 1)
        {


            Time_otziv = Time_otziv - Time.deltaTime;

        }


        // When the countdown ends, the review panel opens with the lifetime kill count. Its
        // buttons are enabled 1.5 s later through Invoke. Timer_Otziv becomes 0 and Time_otziv is
        // set to 43200 s, so the countdown stops and this block does not repeat on the next tick.
        if (Time_otziv <= 0)      
        {
            if (Localization.language == "Russian")
            {
                
                Text_otziv.text = "Мы уничтожили " + MonsterKills + " танков!";
            }
            else
            {
                Text_otziv.text = "We destroyed the " + MonsterKills + " tanks!";
            }
            Invoke("OtzivColliderEnable", 1.5f);

            Timer_Otziv = 0;
            NGUITools.SetActive(Panel_info_otziv, true);
            Panel_info_otziv.transform.position = new Vector3(0, 0, 00);
            Time_otziv = 3600 * 12;
            OpenPanel = Panel_info_otziv;
            HideMoney = true;

            // Every object tagged "Money" gets its renderer sorting order set to 0 while the panel
            // is open.
            GameObject[] MoneyObject = GameObject.FindGameObjectsWithTag("Money");
            foreach (var o in MoneyObject)
            {
                o.renderer.sortingOrder = 0;
            }
        }

        Timer_Save = Timer_Save - Time.deltaTime;

        // Once 60 s have passed, the idle gold bonus takes the value of Talant_4_number. The flag
        // then stops further checks.
        if (!Talant_idle_gold)
        {
            if (TimerTalantGold > 0)
            {
                TimerTalantGold = TimerTalantGold - Time.deltaTime;
            }
            else
            {
                Talant_idle_gold = true;
                Talant4_BonusGoldIdle = Talant_4_number;
            }

        }


        // When the DPS idle timer ends, the bonus takes Talant_11_number and DpsCheck runs again
        // so the DPS label shows it.
        if (!Talant_idle_dps)
        {
            if (TimerTalantDPS > 0)
            {
                TimerTalantDPS = TimerTalantDPS - Time.deltaTime;
            }
            else
            {
                Talant_idle_dps = true;
                Talant_11_BonusDPSIdle = Talant_11_number;
                DpsCheck(AllUnits[1]);
            }
        }


        // Saves once the 3-second save timer has run out; Save resets the timer itself.
        if (Timer_Save < 0)
        {

            Save();

        }
        // Once per second every unit, and the click unit separately, runs CheckHide.
        if (timerCheckUnit > 0)
        {
            timerCheckUnit = timerCheckUnit - Time.deltaTime;
        }
        else
        {
            foreach (var u in AllUnits)
            {
                u.GetComponent<Units>().CheckHide();
            }
            Unit_1.GetComponent<Units>().CheckHide();
            timerCheckUnit = 1;
        }



       	// Statistics labels are refreshed only while the statistics tab is open.
       	if (TabStatPanel.tabIsOpen)
        {
        S_Clicks = Clicks;
        Stat_Clicks.text = string.Format("{0:#,###0}", S_Clicks);
        S_MonsterKills = MonsterKills;
        Stat_MonsterKills.text = string.Format("{0:#,###0}", S_MonsterKills);
        S_BossKilled = BossKilled;
        Stat_BossKilled.text = string.Format("{0:#,###0}", S_BossKilled);
        S_TreasureChest = TreasureChestKills;
        Stat_TreasureChest.text = string.Format("{0:#,###0}", S_TreasureChest);
        }

        // Seconds restart from 0 at 60, minutes at 60 and hours at 24, each carrying one into the
        // next unit.
        time_in_sec += Time.deltaTime;
        if (time_in_sec >= 60)
        {
            time_in_sec = 0;
            time_in_min++;

            if (time_in_min >= 60)
            {
                time_in_min = 0;
                time_in_hour++;

                if (time_in_hour >= 24)
                {
                    time_in_hour = 0;
                    time_in_day++;
                }

            }

        }
       	// Shows only the largest non-zero unit and the units below it. For example, 0 days, 3
       	// hours and 7 minutes displays "3h 7m ".
       	if (TabStatPanel.tabIsOpen)
        {
        if (time_in_day > 0)
        {
            if (Localization.language == "Russian")
            {
                Stat_Time_in_Game.text = "" + time_in_day + "д " + time_in_hour + "ч " + time_in_min + "м ";
            }
            else
            {
                Stat_Time_in_Game.text = "" + time_in_day + "d " + time_in_hour + "h " + time_in_min + "m ";
            }
        }
        else if (time_in_hour > 0)
        {
            if (Localization.language == "Russian")
            {
                Stat_Time_in_Game.text = "" + time_in_hour + "ч " + time_in_min + "м ";
            }
            else
            {
                Stat_Time_in_Game.text = "" + time_in_hour + "h " + time_in_min + "m ";
            }

        }
        else
        {
            if (Localization.language == "Russian")
            {
                Stat_Time_in_Game.text = "" + time_in_min + "м ";
            }
            else
            {
                Stat_Time_in_Game.text = "" + time_in_min + "m ";
            }

        }
        }
    }


    /// <summary>
    /// Called through Invoke 1.5 s after the review panel opens, so its three buttons become
    /// clickable only then.
    /// </summary>
    public void OtzivColliderEnable()
    {
        Otziv_Now.collider.enabled = true;
        Otziv_Never.collider.enabled = true; 
        Otziv_Later.collider.enabled = true; ;
    }

	/// <summary>
	/// Turns off the three review buttons' colliders, the reverse of OtzivColliderEnable.
	/// </summary>
	public void OtzivColliderDisable()
	{
		 Otziv_Now.collider.enabled = false;
		Otziv_Never.collider.enabled = false; 
		Otziv_Later.collider.enabled = false; ;
	}



    /// <summary>
    /// Writes gold, the click and kill counters, play time and all nine cooldowns, resets the save
    /// timer and flushes ObscuredPrefs. Other values such as crystals and location are written
    /// where they change. It is called from FixedUpdate, OnApplicationPause and Exit.
    /// </summary>
    public void Save()
    {

            SaveGold = Gold.ToString();

            ObscuredPrefs.SetString("Gold", "" + SaveGold);
            ObscuredPrefs.SetInt("Clicks", Clicks);
            ObscuredPrefs.SetInt("MonsterKills", MonsterKills);
            ObscuredPrefs.SetInt("BossKilled", BossKilled);
            ObscuredPrefs.SetInt("TreasureChestKills", TreasureChestKills);

            ObscuredPrefs.SetFloat("Time_sec", time_in_sec);
            ObscuredPrefs.SetFloat("Time_min", time_in_min);
            ObscuredPrefs.SetFloat("Time_hour", time_in_hour);
            ObscuredPrefs.SetFloat("Time_day", time_in_day);

            ObscuredPrefs.SetFloat("Current_Timer_Skill_1", Current_Timer_Skill_1);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_2", Current_Timer_Skill_2);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_3", Current_Timer_Skill_3);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_4", Current_Timer_Skill_4);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_5", Current_Timer_Skill_5);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_6", Current_Timer_Skill_6);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_7", Current_Timer_Skill_7);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_8", Current_Timer_Skill_8);
            ObscuredPrefs.SetFloat("Current_Timer_Skill_9", Current_Timer_Skill_9);

            Timer_Save = Default_Timer_Save;
            ObscuredPrefs.Save();
    }

    /// <summary>
    /// KoefCrystal adds Earned_Crystal to 40% of UsedCrystal, truncated. With Earned 100 and Used
    /// 55 it is 122, so the packs show 372, 844, 1788, 4714 and 9928.
    /// </summary>
    public void CheckCrystalBuyText()
    {
        int KoefCrystal = Earned_Crystal + (int)(UsedCrystal * 0.4f);
        Text_Crystal_Buy_1.text = " ШТ" + string.Format("{0:#,###0}", 250 + KoefCrystal);
        Text_Crystal_Buy_2.text = " ШТ" + string.Format("{0:#,###0}", 600 + KoefCrystal * 2);
        Text_Crystal_Buy_3.text = " ШТ" + string.Format("{0:#,###0}", 1300 + KoefCrystal * 4);
        Text_Crystal_Buy_4.text = " ШТ" + string.Format("{0:#,###0}", 3250 + KoefCrystal * 12);
        Text_Crystal_Buy_5.text = " ШТ" + string.Format("{0:#,###0}", 7000 + KoefCrystal * 24);
    }

    /// <summary>
    /// The total DPS is summed over AllUnits only when the passed unit's Number is not 1. Click
    /// damage is recalculated on every call, using the last Dps_CopyForText.
    /// </summary>
    public void DpsCheck(GameObject UNIT)
    {


        if (UNIT.GetComponent<Units>().Number != 1)
        {
            Dps = 0;
            foreach (var n in AllUnits)
            {
                Dps += n.GetComponent<Units>().TotalUnitDps;

            }

            // The idle DPS bonus changes only the displayed copy, never Dps. It applies only above
            // 1.15: Dps 1000.2 shows 1001 with bonus 1, and 1501 "(Bonus)" with bonus 1.5.
            if (Talant_11_BonusDPSIdle <= 1.15f)
            {
                Dps_CopyForText = System.Math.Ceiling(Dps);

                if (Localization.language == "Russian")
                {
                    Text_Dps.text = "Дпс: " + DoubleToText.CheckNumber(Dps_CopyForText);
                }
                else
                {
                    Text_Dps.text = "Dps: " + DoubleToText.CheckNumber(Dps_CopyForText); ;
                }

            }
            else
            {
                Dps_CopyForText = System.Math.Ceiling(Dps * (float)Talant_11_BonusDPSIdle);

                if (Localization.language == "Russian")
                {
                    Text_Dps.text = "Дпс: " + DoubleToText.CheckNumber(Dps_CopyForText) + " (Бонус)";
                }
                else
                {
                    Text_Dps.text = "Dps: " + DoubleToText.CheckNumber(Dps_CopyForText) + " (Bonus)";
                }

            }

        }




        // Click unit DPS times level and all click multipliers, plus a share of total DPS. For
        // example, Dps 2, Level 5, multipliers 1, Dps_CopyForText 1000 and PercentClickDamage 0.01
        // give 10 + 10 = 20.
        Damage = System.Math.Ceiling(Unit_1.GetComponent<Units>().Dps * Unit_1.GetComponent<Units>().Level * AchBonusDps * UpgradeClickDamage * UpgradeDPSForAll + Dps_CopyForText * PercentClickDamage);


        // Adds the base damage, then applies talent 2 and skill 7. Continuing the example, (20 +
        // 1) × 1 × 1 gives 21, and Skill_7_Effect 2 gives 42.
        TotalClickDamage = System.Math.Ceiling((Damage + BasicClickDamage) * (float)Talant_2_number * (int)Skill_7_Effect);

        // The unit card shows Damage without the base and multipliers, while the click label shows
        // TotalClickDamage.
        if (Localization.language == "Russian")
        {
            Unit_1.GetComponent<Units>().TextUnit_Dps.text = "Урон: " + DoubleToText.CheckNumber(Damage);
            Text_Damage_Click.text = "Урон от клика: " + DoubleToText.CheckNumber(TotalClickDamage);
        }
        else
        {
            Unit_1.GetComponent<Units>().TextUnit_Dps.text = "Dps: " + DoubleToText.CheckNumber(Damage);
            Text_Damage_Click.text = "click damage: " + DoubleToText.CheckNumber(TotalClickDamage);
        }


    }

    /// <summary>
    /// Steps back one location and saves it. It hides the boss timer, clears the boss flag,
    /// rebuilds the strip and puts the current-location light back on the centre slot. It then
    /// turns farm mode off and makes Control resurrect a monster at once.
    /// </summary>
    public void FarmStopBossKillYou()
    {
        CurrentLocation = CurrentLocation - 1;
        ObscuredPrefs.SetInt("CurrentLocation", CurrentLocation);

        CC.Timer.SetActive(false);
        timerBossActive = false;

        LevelCheck(false, false);

        CurrentLoc_Light.transform.parent = Loc_Scene[2].transform;
        CurrentLoc_Light.transform.localPosition = Vector3.zero;
        CurrentLoc_Light.SetActive(true);

        positionCurrentLoc_Light = CurrentLocation;


        FarmMode = false;
        ObscuredPrefs.SetBool("FarmMode", false);
        FarmSprite.color = Color.gray;

        CC.TimeRessurectMonster = 0;
        Control.Ressurect = true;
    }

    /// <summary>
    /// Advances to the next location. LocationComplete and CurrentLocation both increase, the kill
    /// count resets, all three are saved, and the boss setup and scroll block are updated.
    /// </summary>
    public void FarmNewLevel()
    {

        LocationComplete = LocationComplete + 1;
        ObscuredPrefs.SetInt("LocationComplete", LocationComplete);


        CurrentMonsterKill = 0;
        ObscuredPrefs.SetInt("CurrentMonsterKill", 0);

        CurrentLocation = CurrentLocation + 1;
        ObscuredPrefs.SetInt("CurrentLocation", CurrentLocation);

        // ReadyToNextLoc stays true during LevelCheck so that the block on the next slot is not
        // raised. It is cleared at the end.
        ReadyToNextLoc = true;

        if (CurrentLocation % 5 == 0)
        {
            NeedMonsterKill = 1;
            CC.Timer.SetActive(true);
            CC.Skull.SetActive(false);
            // Boss timer in seconds is 30 plus talent 7. For example, Talant_7_number 5 gives 35
            // s.
            CC.timerBoss = 30 + Talant_7_number;
            timerBossActive = true;
        }
        else
        {
            NeedMonsterKill = (int)Talant_14_number;
            CC.Timer.SetActive(false);
            timerBossActive = false;
            TextRewardForBoss.text = "";
        }



        // MaxLevel keeps the highest LocationComplete ever reached and survives Restart.
        if (LocationComplete > MaxLevel)
        {
            MaxLevel = LocationComplete;
            ObscuredPrefs.SetInt("MaxLevel", MaxLevel);
            Stat_MaxLevel.text = "" + MaxLevel;
        }

        // The block is hidden before LevelCheck, which shows it again only on a slot whose
        // conditions hold.
        NGUITools.SetActive(BLock_LocScroll, false);
        BlockScrollActive = false;

        LevelCheck(false, false);

        CurrentLoc_Light.transform.parent = Loc_Scene[2].transform;
        CurrentLoc_Light.transform.localPosition = Vector3.zero;
        CurrentLoc_Light.SetActive(true);

        positionCurrentLoc_Light = CurrentLocation;
        ReadyToNextLoc = false;

    }

    /// <summary>
    /// With arrow true, the slot numbers already shifted by ArrowLeft or ArrowRight are kept
    /// instead of being recentred on CurrentLocation. With fromControl true, slot visibility is
    /// left unchanged and only the level label, slot texts, colours and block are updated.
    /// Control.CheckLevel always runs first.
    /// </summary>
    public void LevelCheck(bool arrow, bool fromControl)
    {
        CC.CheckLevel();

        if (!fromControl)
        {
            if (!arrow)
            {
                Loc_Scene[0].GetComponent<Location>().NumberLoc = CurrentLocation - 2;
                Loc_Scene[1].GetComponent<Location>().NumberLoc = CurrentLocation - 1;
                Loc_Scene[2].GetComponent<Location>().NumberLoc = CurrentLocation;
                Loc_Scene[3].GetComponent<Location>().NumberLoc = CurrentLocation + 1;
                Loc_Scene[4].GetComponent<Location>().NumberLoc = CurrentLocation + 2;

            }

            // Slot 4 is hidden once slot 3 is already past LocationComplete+1. With
            // LocationComplete 6 and the strip centred on 7, slot 3 shows 8 and slot 4 (9) is
            // hidden.
            if (Loc_Scene[3].GetComponent<Location>().NumberLoc > LocationComplete + 1)
            {
                NGUITools.SetActive(Loc_Scene[4], false);
            }
            else
            {
                NGUITools.SetActive(Loc_Scene[3], true);
                NGUITools.SetActive(Loc_Scene[4], true);
            }

            // Hides slots that would show locations below 1. A centre of 1 gives -1 and 0, so
            // slots 0 and 1 are hidden; a centre of 2 hides only slot 0.
            if (Loc_Scene[2].GetComponent<Location>().NumberLoc == 1)
            {
                NGUITools.SetActive(Loc_Scene[0], false);
                NGUITools.SetActive(Loc_Scene[1], false);
            }
            else if (Loc_Scene[2].GetComponent<Location>().NumberLoc == 2)
            {
                NGUITools.SetActive(Loc_Scene[1], true);
                NGUITools.SetActive(Loc_Scene[0], false);
            }
            else if (Loc_Scene[2].GetComponent<Location>().NumberLoc == 3)
            {
                NGUITools.SetActive(Loc_Scene[1], true);
                NGUITools.SetActive(Loc_Scene[0], true);
            }
            else if (Loc_Scene[2].GetComponent<Location>().NumberLoc == 4)
            {
                NGUITools.SetActive(Loc_Scene[0], true);
            }

        }


        if (Localization.language == "Russian")
        {
            CC.LevelLocation.text = CurrentLocation + " ур.";
        }
        else
        {
            CC.LevelLocation.text = CurrentLocation + " lvl.";
        }


        foreach (var n in Loc_Scene)
        {
            n.GetComponent<Location>().Text_Level.text = "" + n.GetComponent<Location>().NumberLoc;

            // Boss locations, the multiples of 5, are labelled in red.
            if (n.GetComponent<Location>().NumberLoc % 5 == 0)
            {
                n.GetComponent<Location>().Text_Level.color = Color.red;
            }
            else
            {
                n.GetComponent<Location>().Text_Level.color = Color.black;
            }
        }


        // The scroll block moves under whichever slot shows LocationComplete+2. If no slot does,
        // it stays under its previous parent.
        foreach (var p in Loc_Scene)
        {
            if (p.GetComponent<Location>().NumberLoc == LocationComplete + 2)
            {
                BLock_LocScroll.transform.parent = p.transform;
                BLock_LocScroll.transform.localPosition = Vector3.zero;
            }
        }

        // On slot 3, the block is shown and the slot's number blanked only while that slot is the
        // first unreached location, the kills are not done and no advance is in progress.
        if (BLock_LocScroll.transform.parent == Loc_Scene[3].transform)
        {
            if (Loc_Scene[3].GetComponent<Location>().NumberLoc == LocationComplete + 2 && CurrentMonsterKill != NeedMonsterKill && ReadyToNextLoc == false)
            {
                NGUITools.SetActive(BLock_LocScroll, true);
                BlockScrollActive = true;
                Loc_Scene[3].GetComponent<Location>().Text_Level.text = "";
            }

        }
        else if (BLock_LocScroll.transform.parent == Loc_Scene[4].transform)
        {
            if (Loc_Scene[4].GetComponent<Location>().NumberLoc == LocationComplete + 2 && CurrentMonsterKill != NeedMonsterKill)
            {
                if (!ReadyToNextLoc)
                {
                    NGUITools.SetActive(BLock_LocScroll, true);
                    BlockScrollActive = true;

                    Loc_Scene[4].GetComponent<Location>().Text_Level.text = "";

                }

            }
            else
            {
                NGUITools.SetActive(BLock_LocScroll, false);
            }
        }
        else
        {
            NGUITools.SetActive(BLock_LocScroll, false);
        }
    }

    /// <summary>
    /// Scrolls the strip back one location while the centre shows more than 1. All five numbers
    /// drop by one, and LevelCheck(true, …) keeps them. The light then moves one slot right to stay
    /// on CurrentLocation. For example, with the centre on 7, the slots become 4 to 8 and the light
    /// moves to slot 3, which shows 7.
    /// </summary>
    public void ArrowLeft()
    {
        if (Loc_Scene[2].GetComponent<Location>().NumberLoc > 1)
        {


            foreach (var n in Loc_Scene)
            {
                n.GetComponent<Location>().NumberLoc -= 1;

            }


            LevelCheck(true, false);

            // A light parked on slot 0 moves in only if active. It is switched on when slot 0 now
            // shows CurrentLocation.
            if (CurrentLoc_Light.transform.parent == Loc_Scene[0].transform)
            {
                if (CurrentLoc_Light.activeSelf)
                {
                    CurrentLoc_Light.transform.parent = Loc_Scene[1].transform;
                    CurrentLoc_Light.transform.localPosition = Vector3.zero;
                }

                if (Loc_Scene[0].GetComponent<Location>().NumberLoc == CurrentLocation)
                {

                    NGUITools.SetActive(CurrentLoc_Light, true);
                }

            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[1].transform)
            {
                CurrentLoc_Light.transform.parent = Loc_Scene[2].transform;
                CurrentLoc_Light.transform.localPosition = Vector3.zero;

            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[2].transform)
            {
                CurrentLoc_Light.transform.parent = Loc_Scene[3].transform;
                CurrentLoc_Light.transform.localPosition = Vector3.zero;

            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[3].transform)
            {
                CurrentLoc_Light.transform.parent = Loc_Scene[4].transform;
                CurrentLoc_Light.transform.localPosition = Vector3.zero;
            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[4].transform)
            {

                // The light on slot 4 has shifted past the right edge, so it is hidden instead of
                // moved.
                NGUITools.SetActive(CurrentLoc_Light, false);

            }
        }




    }

    /// <summary>
    /// Scrolls forward while slot 3 is at most LocationComplete+1, so the centre can reach
    /// LocationComplete+1 but no further. The light then moves one slot left, mirroring ArrowLeft.
    /// </summary>
    public void ArrowRight()
    {
        if (Loc_Scene[3].GetComponent<Location>().NumberLoc <= LocationComplete + 1)
        {
            foreach (var n in Loc_Scene)
            {
                n.GetComponent<Location>().NumberLoc += 1;

            }


            LevelCheck(true, false);

            if (CurrentLoc_Light.transform.parent == Loc_Scene[4].transform)
            {
                if (CurrentLoc_Light.activeSelf)
                {
                    CurrentLoc_Light.transform.parent = Loc_Scene[3].transform;
                    CurrentLoc_Light.transform.localPosition = Vector3.zero;
                }

                if (Loc_Scene[4].GetComponent<Location>().NumberLoc == CurrentLocation)
                {

                    NGUITools.SetActive(CurrentLoc_Light, true);
                }

            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[3].transform)
            {
                CurrentLoc_Light.transform.parent = Loc_Scene[2].transform;
                CurrentLoc_Light.transform.localPosition = Vector3.zero;

            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[2].transform)
            {
                CurrentLoc_Light.transform.parent = Loc_Scene[1].transform;
                CurrentLoc_Light.transform.localPosition = Vector3.zero;

            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[1].transform)
            {
                CurrentLoc_Light.transform.parent = Loc_Scene[0].transform;
                CurrentLoc_Light.transform.localPosition = Vector3.zero;
            }
            else if (CurrentLoc_Light.transform.parent == Loc_Scene[0].transform)
            {
                NGUITools.SetActive(CurrentLoc_Light, false);
            }

        }


    }

    /// <summary>
    /// Resetting a bless costs 2 crystals; the price is shown red when the balance is below that.
    /// </summary>
    public void CheckTextBlessCost()
    {
        if (Crystal < 2)
        {
            Text_Cost_Reset_Bless.color = Color.red;
        }
        else
        {
            Text_Cost_Reset_Bless.color = Color.green;
        }
    }

    /// <summary>
    /// Requires at least 2 crystals and uses UnitForResetBless. It moves one bless point from the
    /// unit back to the free pool, saves both counts and the unit's "BlessLevel_" key, and
    /// refreshes the labels.
    /// </summary>
    public void BackBless()
    {
        if (Crystal >= 2)
        {
            Units U = UnitForResetBless.GetComponent<Units>();
            Free_Bless = Free_Bless + 1;
            Crystal = Crystal - 2;
            CheckTextBlessCost();
            int C = (int)Crystal;
            Text_Crystal.text = "" + string.Format("{0:#,###0}", C);
            ObscuredPrefs.SetInt("Crystal", Crystal);
            ObscuredPrefs.SetInt("Free_Bless", Free_Bless);
            int Bless = (int)Free_Bless;
            UnusedBless.text = " ШТ" + string.Format("{0:#,###0}", Bless);
            RootUnusedBless.text = " ШТ" + string.Format("{0:#,###0}", Bless);

            // Now that a free bless exists, the buy-bless label turns green.
            if (Text_Buy_Bless.color != Color.green)
            {
                Text_Buy_Bless.color = Color.green;
            }


            U.BlessLevel -= 1;
            ObscuredPrefs.SetInt("BlessLevel_" + U.Number, U.BlessLevel);
            U.ChangeBlessView();

            // When the unit's bless level reaches 0, the open panel is moved to (1600, 1000, 0)
            // and OpenPanel becomes Panel_after_resetBless. The unit card also gets back its plain
            // look: collider and icon off, 526×153 "Window" background, blank bless texts.
            if (U.BlessLevel == 0)
            {


                OpenPanel.transform.position = new Vector3(1600, 1000, 0);
                OpenPanel = Panel_after_resetBless;
                U.Bles_Coll.enabled = false;
                U.BlessIcon.enabled = false;
                U.NameUnit.color = Color.white;
                U.NameUnit.effectColor = Color.black;
                U.Background.color = new Color(1f, 0.86f, 0.55f);
                U.Background.width = 526;
                U.Background.height = 153;
                U.Text_BlessLevel.text = "";
                U.Background.spriteName = "Window";
                U.Background.MarkAsChanged();
                U.Text_BlessPercent.text = "";


            }
        }
    }


    /// <summary>
    /// Runs only when CanRestart is set. It resets run progress and saves it, but leaves talent
    /// values, MaxLevel, lifetime counters and play time as they are. It then reloads scene 3.
    /// </summary>
    public void Restart()
    {
        if(CanRestart)
        {
        NGUITools.SetActive(Tab_1, true);
        Tab_1.GetComponent<Tab>().PressTab();

        NumberOfBoss = 1;

        // Crystals earned during the run are added to the spendable balance here.
        Crystal = Crystal + Earned_Crystal;

        Gold = 0;
        // A new run starts with Talant_13_number gold. For example, 500 means 500 starting gold.
        Gold = Gold + (float)Talant_13_number;
        SaveGold = Gold.ToString();

        CurrentMonsterKill = 0;

        Earned_Crystal = 0;

        LocationComplete = 0;
        CurrentLocation = 1;
        Talant_Cost_Slot = 1;
        ObscuredPrefs.SetInt("Talant_Cost_Slot", 1);

        TotalRestart++;

        BuyUnits = 0;


        // These reset values match the defaults Awake uses when the keys are missing.
        CritDamage = 10;
        ChanceCrit = 0;
        UpgradeMoney = 1;
        PercentClickDamage = 0;
        UpgradeDPSForAll = 1;
        UpgradeClickDamage = 1;

        CanRestart = false;

        ObscuredPrefs.SetInt("NumberOfBoss", 1);

        ObscuredPrefs.SetInt("Crystal", Crystal);

        ObscuredPrefs.SetString("Gold", "" + SaveGold);
        ObscuredPrefs.SetInt("CurrentMonsterKill", 0);

        ObscuredPrefs.SetInt("Earned_Crystal", 0);

        ObscuredPrefs.SetInt("LocationComplete", 0);
        ObscuredPrefs.SetInt("CurrentLocation", 1);

        ObscuredPrefs.SetInt("TotalRestart", TotalRestart);
        ObscuredPrefs.SetInt("BuyUnits", 0);

        ObscuredPrefs.SetDouble("CritDamage", 10);
        ObscuredPrefs.SetDouble("ChanceCrit", 0);
        ObscuredPrefs.SetDouble("UpgradeMoney", 1);

        ObscuredPrefs.SetDouble("PercentClickDamage", 0);
        ObscuredPrefs.SetDouble("UpgradeDPSForAll", 1);
        ObscuredPrefs.SetDouble("UpgradeClickDamage", 1);
        ObscuredPrefs.SetBool("CanRestart", false);

        //Cooldown skill

        Current_Timer_Skill_1 = 0;
        Current_Timer_Skill_2 = 0;
        Current_Timer_Skill_3 = 0;
        Current_Timer_Skill_4 = 0;
        Current_Timer_Skill_5 = 0;
        Current_Timer_Skill_6 = 0;
        Current_Timer_Skill_7 = 0;
        Current_Timer_Skill_8 = 0;
        Current_Timer_Skill_9 = 0;


        WaitRestoreSkill_1 = false;
        WaitRestoreSkill_2 = false;
        WaitRestoreSkill_3 = false;
        WaitRestoreSkill_4 = false;
        WaitRestoreSkill_5 = false;
        WaitRestoreSkill_6 = false;
        WaitRestoreSkill_7 = false;
        WaitRestoreSkill_8 = false;
        WaitRestoreSkill_9 = false;

        Skill_Active_1 = false;
        Skill_Active_2 = false;
        Skill_Active_3 = false;
        Skill_Active_4 = false;
        Skill_Active_5 = false;
        Skill_Active_6 = false;
        Skill_Active_7 = false;
        Skill_Active_9 = false;

        Skill_2_Effect = 1;
        Skill_3_Effect = 0;
        Skill_4_Effect = 1;
        Skill_6_Effect = 1;
        Skill_7_Effect = 1;
        Skill_8_Effect = 0;

        ObscuredPrefs.SetDouble("Skill_6_Effect", 1);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_1", 0);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_2", 0);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_3", 0);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_4", 0);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_5", 0);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_6", 0);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_7", 0);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_8", 0);
        ObscuredPrefs.SetFloat("Current_Timer_Skill_9", 0);



        AchBonusDps = 1;


        // Every object tagged "Units" loses its level, upgrades and bought skill, both in memory
        // and in its per-unit prefs keys. It is also marked hidden again.
        GameObject[] UnitObjects = GameObject.FindGameObjectsWithTag("Units");
        foreach (var n in UnitObjects)
        {
            if (n.GetComponent<Units>().haveSkill)
            {
                ObscuredPrefs.SetBool("BuySkill_" + n.GetComponent<Units>().Number, false);
            }

            n.GetComponent<Units>().PercentLevelUpgradeDPS = 1;
            n.GetComponent<Units>().LevelUpgradeDPS = 0;

            n.GetComponent<Units>().Higher_level = 0;
            n.GetComponent<Units>().UpgradeDps = 1;
            n.GetComponent<Units>().Level = 0;
            n.GetComponent<Units>().NeedCheckHide = true;
            n.GetComponent<Units>().hide = true;

            //Удаление сэйвов юнитов
            ObscuredPrefs.SetInt("Level_Unit_" + n.GetComponent<Units>().Number, 0);
            ObscuredPrefs.SetBool("Upgrade_1_Complete_" + n.GetComponent<Units>().Number, false);
            ObscuredPrefs.SetBool("Upgrade_2_Complete_" + n.GetComponent<Units>().Number, false);
            ObscuredPrefs.SetBool("Upgrade_3_Complete_" + n.GetComponent<Units>().Number, false);
            ObscuredPrefs.SetBool("Upgrade_4_Complete_" + n.GetComponent<Units>().Number, false);
            ObscuredPrefs.SetBool("Upgrade_5_Complete_" + n.GetComponent<Units>().Number, false);
            ObscuredPrefs.SetBool("Upgrade_6_Complete_" + n.GetComponent<Units>().Number, false);
            ObscuredPrefs.SetBool("Upgrade_7_Complete_" + n.GetComponent<Units>().Number, false);
            ObscuredPrefs.SetFloat("Higher_level_" + n.GetComponent<Units>().Number, 0);
            ObscuredPrefs.SetDouble("UpgradeDps_" + n.GetComponent<Units>().Number, 1);
            ObscuredPrefs.SetBool("NeedCheckHide_" + n.GetComponent<Units>().Number, true);
            ObscuredPrefs.SetBool("hide_" + n.GetComponent<Units>().Number, true);
        }

        // Deletes the boss kill and crystal keys for levels 100, 105 and so on up to 2200, which
        // is 421 levels.
        for (int i = 100; i < 2205; i += 5)
        {
            ObscuredPrefs.DeleteKey("Boss_Kill_lvl_" + i);
            ObscuredPrefs.DeleteKey("Boss_Crystal_lvl_" + i);
        }

        GetComponent<Crystal>().DeleteUnibill();

        ObscuredPrefs.Save();
        // Loads build scene 3. Static fields keep their values across the load, and Awake then
        // reads back the prefs just written.
        Application.LoadLevel(3);
        }


    }

    /// <summary>
    /// Activates Google Play Games as the Social platform. If the user is not signed in,
    /// Authenticate runs asynchronously; on success the callback saves the connected flag, checks
    /// achievements and opens the requested UI. If already signed in, only the flag is set and no
    /// UI opens. A failed sign-in changes nothing.
    /// </summary>
    public void ConnectGameCenter(int connect) //0-только для подключения. 1 - открыть ачивки 2 - открыть таблицу лидеров
    {
        PlayGamesPlatform.Activate();
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) =>
            {

                if (success)
                {
                    ObscuredPrefs.SetBool("ServicesConnect", true);
                    ServicesConnected = true;

                    GetComponent<CheckAch>().CheckAchievement();

                    if (connect == 1)
                    {
                        ShowAchievement();
                    }
                    else if (connect == 2)
                    {
                        ShowLeader();
                    }
                }
            });
        }
        else
        {
            ObscuredPrefs.SetBool("ServicesConnect", true);
            ServicesConnected = true;
        }
    }

    /// <summary>
    /// When not connected, it signs in first with mode 1, and the achievements UI opens from the
    /// sign-in callback. Otherwise it refreshes achievements and opens the UI at once.
    /// </summary>
    public void ShowAchievement()
    {
        if (!ServicesConnected)
        {
            ConnectGameCenter(1);
        }
        else
        {
            GetComponent<CheckAch>().CheckAchievement();
            Social.ShowAchievementsUI();
        }
    }

    /// <summary>
    /// Reports MaxLevel, capped at 2200, to the leaderboard, so 2350 is sent as 2200. The board
    /// opens in the report callback whatever the report's result was.
    /// </summary>
    public void ShowLeader()
    {
        if (!ServicesConnected)
        {
            ConnectGameCenter(2);
        }
        else
        {
            int LevelForLeader = MaxLevel;

            if (LevelForLeader >= 2200)
            {
                LevelForLeader = 2200;
            }
            
            Social.ReportScore(LevelForLeader, "LEADERBOARD_ID_PLACEHOLDER", success =>
                {
                    Social.ShowLeaderboardUI();
                });
          
        }
    }

    /// <summary>
    /// Saves before quitting so the last few seconds since the timed save are kept.
    /// </summary>
    public void Exit()
    {
        Save();
        Application.Quit();
    }

    void OnObscuredTypeCheatingDetected()
    {

    }

    /// <summary>
    /// Saves whenever Unity sends the pause message.
    /// </summary>
    void OnApplicationPause()
    {
        Save();
    }


    /// <summary>
    /// Quits immediately when the speed-hack detector fires, without calling Save.
    /// </summary>
    void OnSpeedHackDetected()
    {
        Application.Quit();
    }

    void OnGUI()
    {
    }



}
