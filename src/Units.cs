/*
 * Manages one purchasable unit row in an incremental clicker: it loads the unit's saved state from
 * ObscuredPrefs, computes its price and damage, and keeps the row's labels and buy colour up to
 * date. Start restores skills, completed upgrades, level, visibility and blessing, then calls
 * StartData, which sets the base cost and damage for the unit's Number and runs CostCheck and
 * CheckDamage. BuyUnit spends gold, raises the level, steps the price and recomputes damage.
 * CheckHide reveals the next unit once this one's base cost is affordable, and ShowInfoPanel fills
 * the shared info panel with this unit's upgrades. Global multipliers, gold and counters live in
 * static fields of Game_Statistic, and the per-unit values are saved under keys that end in
 * Number.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Units : MonoBehaviour {

    /// <summary>
    /// Damage multiplier from bought DPS upgrades. CheckDamage picks it from LevelUpgradeDPS, and
    /// Start resets it to 1 before that happens.
    /// </summary>
    public ObscuredDouble PercentLevelUpgradeDPS;

    public GameObject Button_Buy;
    public GameObject Upgrade_Buy;

    public GameObject SkillBlock;
    /// <summary>
    /// Unit index from 1 to 26. It ends every save key, selects the StartData row and the skill
    /// timer, and unit 1 is the click unit, with its own cost table and damage formula.
    /// </summary>
    public ObscuredInt Number;
    public ObscuredInt Upgrade_Level_Now;
    public ObscuredInt BlessLevel;

    /// <summary>
    /// UpgradeIcon and Upgrade_Block are indexed 0 to 6 in step with Upgrade_1 to
    /// Upgrade_7_Complete, UpgradeCost, Upgrade_Text, Uprgade_Text_eng, value_update and
    /// typeUpdate.
    /// </summary>
    public GameObject[] UpgradeIcon;
    public GameObject[] Upgrade_Block;

    public BoxCollider Bles_Coll;

    public string[] Upgrade_Text;
    public string[] Uprgade_Text_eng;

    public ObscuredInt Level;
    /// <summary>
    /// Saved per unit under "UpgradeDps_" + Number, defaulting to 1, and used by CheckDamage as the
    /// base for PercentLevelUpgradeDPS.
    /// </summary>
    public ObscuredDouble UpgradeDps = 1;

    /// <summary>
    /// Number of completed upgrades whose typeUpdate entry is 2, counted in Start.
    /// </summary>
    public ObscuredInt LevelUpgradeDPS;

    public ObscuredInt[] typeUpdate;
    public double[] value_update;

    /// <summary>
    /// DefaultCost keeps the unchanged base price used by CheckHide. Default is the running value
    /// that CostCheck compounds, and Cost is the current price. Every gold comparison multiplies
    /// Cost by Game_Statistic.Talant_15_number.
    /// </summary>
    public ObscuredDouble DefaultCost;
    public ObscuredDouble Default; 
    public string DefaultCost_ = "0";
    public string DefaultDps_ = "0";

    /// <summary>
    /// Percent bonus from blessing, set by ChangeBlessView. CheckDamage applies it as the factor
    /// (BlessPercent / 100 + 1).
    /// </summary>
    public ObscuredDouble BlessPercent;
    public double CopyDps;
    public double CopyBlessPercent;
    public ObscuredDouble Cost;
    public ObscuredDouble Dps;
    public ObscuredDouble TotalUnitDps;
    public ObscuredDouble TotalUnitDpsNext;

    /// <summary>
    /// Static, so all Units instances share it. Each StartData call increments it, and the 26th
    /// call triggers a single DpsCheck and resets it.
    /// </summary>
    public static ObscuredInt intToCheckDPS;
    
    public Camera ParticleCamera;

	public UISprite Background;

	public UILabel TextUnitLevel;
    public UILabel Panel_UnitLevel;

	public UILabel Name;
	public UILabel Panel_Unit_Name;

	public UILabel Panel_Uniy_Damage_Current;
	public UILabel Panel_Unity_Damage_Next;

	public UILabel Text_Cost;
    public UILabel Text_Buy;

	public UILabel Text_Info_Upgrade;
	public UILabel Text_Buy_Upgrade;
	public UILabel Text_Cost_Upgrade;

	public UILabel TextUnit_Dps;

	public UILabel DPS_Restart_X_Numberm;
	public UILabel DPS_Restart_Level_Number;

	public UILabel NameUnit;

	public UILabel Text_BlessPercent;
	public UILabel Text_BlessLevel;

	public GameObject InfoPanel;
	public GameObject NextUnit;

	public UISprite Icon;
    public UISprite Panel_Icon;
	public UISprite BlessIcon;

    private ObscuredFloat timerCheckUnit = 2f;

    public string[] UpgradeCost;

    /// <summary>
    /// hide keeps the row inactive until the previous unit unlocks it. NeedCheckHide stays true
    /// until this unit has unlocked its successor, so that unlock runs only once.
    /// </summary>
    public ObscuredBool hide;
    public ObscuredBool NeedCheckHide; // проверка для показа.
    /// <summary>
    /// haveSkill marks units that carry a skill, and BuySkill is whether that skill was bought.
    /// Both must be true for Start to restore the skill button.
    /// </summary>
    public ObscuredBool haveSkill;
    public ObscuredBool BuySkill;
    // проверка куплено ли улучшение. 
    public ObscuredBool Upgrade_1_Complete; 
    public ObscuredBool Upgrade_2_Complete;
    public ObscuredBool Upgrade_3_Complete;
    public ObscuredBool Upgrade_4_Complete;
    public ObscuredBool Upgrade_5_Complete;
    public ObscuredBool Upgrade_6_Complete;
    public ObscuredBool Upgrade_7_Complete;

    /// <summary>
    /// Component on NextUnit, fetched in Start for every Number except 26. It stays null for the
    /// last unit, which is why CheckHide tests it.
    /// </summary>
    private Units NextU;
    

    /// <summary>
    /// Count of level milestones reached (200, 225, 250, …). It is stored as a float and
    /// CheckDamage multiplies damage once per milestone.
    /// </summary>
    public ObscuredFloat Higher_level;

    private double S_BuyUnits;
    private double S_MonsterBuy;

    // для ссылок на скрипты
    private Game_Statistic GS;
    public SkillUse SU;
    private Control CTR;

    /// <summary>
    /// Order matters here: saved state must be loaded before StartData, because CostCheck compounds
    /// the price from Level and CheckDamage reads LevelUpgradeDPS, BlessPercent and Higher_level.
    /// </summary>
    void Start()
    {
        ParticleCamera = GameObject.FindGameObjectWithTag("CameraParticle").camera;
        GS = Game_Statistic.Camera.GetComponent<Game_Statistic>();
        CTR = Game_Statistic.Camera.GetComponent<Control>();
        BlessPercent = 0;
        // BlessPercent is cleared above so that ChangeBlessView, which runs only when BlessLevel >
        // 0, is its sole source.
        BuySkill = ObscuredPrefs.GetBool("BuySkill_" + Number, false);

        // Если юнит уже разблокирован
        if (haveSkill && BuySkill)
        {
            SU.TextTime.color = Color.white;
            SkillBlock.SetActive(false);
            // Each skill unit maps to one skill slot: 2→1, 3→2, 10→3, 14→4, 16→5, 18→6, 21→7,
            // 23→8, 24→9. Other Number values change nothing here.
            switch (Number)
            {
                case 2:
                    if (Game_Statistic.Current_Timer_Skill_1 > 0)
                    {
                        // While the saved cooldown timer is still running, the skill's collider is
                        // disabled so it cannot be clicked until the wait flag is cleared.
                        SU.collider.enabled = false;
                        Game_Statistic.WaitRestoreSkill_1 = true; // ставим в ожидание восстановления
                    }
                    else
                    {
                        SU.ReadyToUse();
                    }
                    break;
                case 3:
                    if (Game_Statistic.Current_Timer_Skill_2 > 0)
                    {
                        SU.collider.enabled = false;
                        Game_Statistic.WaitRestoreSkill_2 = true; // ставим в ожидание восстановления
                    }
                    else
                    {
                        SU.ReadyToUse();
                    }
                    break;
                case 10:
                    if (Game_Statistic.Current_Timer_Skill_3 > 0)
                    {
                        SU.collider.enabled = false;
                        Game_Statistic.WaitRestoreSkill_3 = true; // ставим в ожидание восстановления
                    }
                    else
                    {
                        SU.ReadyToUse();
                    }
                    break;
                case 14:
                    if (Game_Statistic.Current_Timer_Skill_4 > 0)
                    {
                        SU.collider.enabled = false;
                        Game_Statistic.WaitRestoreSkill_4 = true; // ставим в ожидание восстановления
                    }
                    else
                    {
                        SU.ReadyToUse();
                    }
                    break;
                case 16:
                    if (Game_Statistic.Current_Timer_Skill_5 > 0)
                    {
                        SU.collider.enabled = false;
                        Game_Statistic.WaitRestoreSkill_5 = true; // ставим в ожидание восстановления
                    }
                    else
                    {
                        SU.ReadyToUse();
                    }
                    break;
                case 18:
                    if (Game_Statistic.Current_Timer_Skill_6 > 0)
                    {
                        SU.collider.enabled = false;
                        Game_Statistic.WaitRestoreSkill_6 = true; // ставим в ожидание восстановления
                    }
                    else
                    {
                        SU.ReadyToUse();
                    }
                    break;
                case 21:
                    if (Game_Statistic.Current_Timer_Skill_7 > 0)
                    {
                        SU.collider.enabled = false;
                        Game_Statistic.WaitRestoreSkill_7 = true; // ставим в ожидание восстановления
                    }
                    else
                    {
                        SU.ReadyToUse();
                    }
                    break;
                case 23:
                    if (Game_Statistic.Current_Timer_Skill_8 > 0)
                    {
                        SU.collider.enabled = false;
                        Game_Statistic.WaitRestoreSkill_8 = true; // ставим в ожидание восстановления
                    }
                    else
                    {
                        SU.ReadyToUse();
                    }
                    break;
                case 24:
                    if (Game_Statistic.Current_Timer_Skill_9 > 0)
                    {
                        SU.collider.enabled = false;
                        Game_Statistic.WaitRestoreSkill_9 = true; // ставим в ожидание восстановления
                    }
                    else
                    {
                        SU.ReadyToUse();
                    }
                    break;
            }
        }

        // Milestone count, damage upgrade base and blessing level are read before any damage is
        // computed below.
        Higher_level = ObscuredPrefs.GetFloat("Higher_level_" + Number, 0);

        UpgradeDps = ObscuredPrefs.GetDouble("UpgradeDps_" + Number, 1);
        BlessLevel = ObscuredPrefs.GetInt("BlessLevel_" + Number, 0);


        Upgrade_1_Complete = ObscuredPrefs.GetBool("Upgrade_1_Complete_" + Number, false);
        Upgrade_2_Complete = ObscuredPrefs.GetBool("Upgrade_2_Complete_" + Number, false);
        Upgrade_3_Complete = ObscuredPrefs.GetBool("Upgrade_3_Complete_" + Number, false);
        Upgrade_4_Complete = ObscuredPrefs.GetBool("Upgrade_4_Complete_" + Number, false);
        Upgrade_5_Complete = ObscuredPrefs.GetBool("Upgrade_5_Complete_" + Number, false);
        Upgrade_6_Complete = ObscuredPrefs.GetBool("Upgrade_6_Complete_" + Number, false);
        Upgrade_7_Complete = ObscuredPrefs.GetBool("Upgrade_7_Complete_" + Number, false);

        // The counter starts from 0 on each Start, so it is rebuilt from the saved flags rather
        // than accumulated.
        LevelUpgradeDPS = 0;
        PercentLevelUpgradeDPS = 1;

        // Проверка на то какие прокачки в урон
        // проверка куплено ли улучшение. 
        
        if (Upgrade_1_Complete)
        {
            // Only upgrades of type 2 add to the DPS level. For example, upgrades 1, 3 and 4 done
            // with types {2,1,2,2,…} give LevelUpgradeDPS 3.
            if (typeUpdate[0] == 2) // если тип будет в DPS
            {
                LevelUpgradeDPS++;
            }
        }
        if (Upgrade_2_Complete)
        {
            if (typeUpdate[1] == 2) // если тип будет в DPS
            {
                LevelUpgradeDPS++;
            }
        }
        if (Upgrade_3_Complete)
        {
            if (typeUpdate[2] == 2) // если тип будет в DPS
            {
                LevelUpgradeDPS++;
            }
        }
        if (Upgrade_4_Complete)
        {
            if (typeUpdate[3] == 2) // если тип будет в DPS
            {
                LevelUpgradeDPS++;
            }
        }
        if (Upgrade_5_Complete)
        {
            if (typeUpdate[4] == 2) // если тип будет в DPS
            {
                LevelUpgradeDPS++;
            }
        }
        if (Upgrade_6_Complete)
        {
            if (typeUpdate[5] == 2) // если тип будет в DPS
            {
                LevelUpgradeDPS++;
            }
        }
        if (Upgrade_7_Complete)
        {
            if (typeUpdate[6] == 2) // если тип будет в DPS
            {
                LevelUpgradeDPS++;
            }
        }

        // Both default to true, so on a fresh save every row starts hidden except unit 1, which
        // the branch below forces visible.
        NeedCheckHide = ObscuredPrefs.GetBool("NeedCheckHide_" + Number, true);
        hide = ObscuredPrefs.GetBool("hide_" + Number, true);
        // The label is formatted with "#,###0", so a Level of 1234 shows as "Lvl. 1,234" with the
        // current culture's group separator.
        Level = ObscuredPrefs.GetInt("Level_Unit_" + Number, 0);
        if (Localization.language == "Russian")
        {
            TextUnitLevel.text = "Ур. " + string.Format("{0:#,###0}", Level);
        }
        else
        {
            TextUnitLevel.text = "Lvl. " + string.Format("{0:#,###0}", Level);
        }
        // Unit 26 is the last row and has no NextUnit to look up.
        if (Number != 26)
        {
            NextU = NextUnit.GetComponent<Units>();
        }

        // Unit 20 with its fifth upgrade done sets the global CanRestart flag. The flag is only
        // ever set to true here.
        if (Number == 20 && Upgrade_5_Complete && Game_Statistic.CanRestart == false)
        { // для того что реставрация меча появилась
            Game_Statistic.CanRestart = true;
        }


        // Hidden units other than unit 1 deactivate themselves. CheckHide on the previous unit
        // reactivates them later.
        if (hide)
        {
            if (Number == 1)
            {
                hide = false;
            }
            else
            {
                NGUITools.SetActive(gameObject, false); // спрячем юнит который нет смысла показывать
            }
        }


        // Unit 1 never shows the blessing view, even with a saved BlessLevel.
        if (Number != 1)
        {
            if (BlessLevel > 0)
            {
                ChangeBlessView();
            }
        }

        // This sets Dps, Default, DefaultCost and Cost, so the affordability test below must come
        // after it.
        StartData(); // определяет стоимость и урон юнита

        // Green means the current price, after the talent multiplier, is affordable with current
        // gold, and red means it is not.
        if (Game_Statistic.Gold >= Cost * Game_Statistic.Talant_15_number)
        {
            Text_Buy.color = Color.green;
        }
        else
        {
            Text_Buy.color = Color.red;
        }
        
    }

    /// <summary>
    /// Switches the row to its blessed look, derives BlessPercent, then recomputes this unit's
    /// damage and asks Game_Statistic to recheck total DPS.
    /// </summary>
    public void ChangeBlessView()
    {
        Bles_Coll.enabled = true; // активация коллайдера для перелома улучшения
        BlessIcon.enabled = true; // Показать спрайт благословления
        NameUnit.color = Color.white;
            NameUnit.effectColor = Color.blue;

            Background.color = Color.cyan;
            Background.width = 510;
            Background.height = 142;
            Text_BlessLevel.text = BlessLevel + "";
            Background.spriteName = "Highlight - Shadowed";
            Background.MarkAsChanged();
        // Each bless level gives 50 percent plus Talant_8_number. For example, BlessLevel 2 with
        // Talant_8_number 10 gives 120, shown as "+120%", and CheckDamage then uses a factor of
        // 2.2.
        BlessPercent = BlessLevel * (50 + Game_Statistic.Talant_8_number);

        CopyBlessPercent = BlessPercent;
        
        Text_BlessPercent.text = "+" + string.Format("{0:#,###0}", CopyBlessPercent) + "%";

        // CheckDamage has to run before DpsCheck so the totals read the new TotalUnitDps. In
        // Start, StartData recomputes the damage again afterwards.
        CheckDamage();

        GS.DpsCheck(gameObject);

    }

    /// <summary>
    /// Does nothing for hidden rows. For visible rows it performs the one-time unlock of the next
    /// unit and refreshes the buy colour.
    /// </summary>
    public void CheckHide()
    {
        if (hide == false)
        {
            if (NeedCheckHide)
            {
                // The unlock compares against DefaultCost, the unit's base price, not the current
                // Cost. The next row therefore appears as soon as the first copy of this unit is
                // affordable.
                if (Game_Statistic.Gold >= DefaultCost * Game_Statistic.Talant_15_number)
                {
                    if (NextU != null)
                    {
                        ObscuredPrefs.SetBool("hide_" + NextU.Number, false);
                    }
                    // The unlock is persisted both ways: the next unit's hide_ key becomes false
                    // and this unit's NeedCheckHide_ becomes false, so after a reload neither
                    // condition is checked again.
                    ObscuredPrefs.SetBool("NeedCheckHide_" + Number, false);
                    if (NextU != null)
                    {
                        NextU.hide = false;
                    }
                    NeedCheckHide = false;
                   
                    if (NextU != null)
                    {
                        NGUITools.SetActive(NextU.gameObject, true);
                    }
                }
            }

            // The colour is assigned only when it actually changes, which avoids rewriting the
            // label every time this check runs.
            if (Game_Statistic.Gold >= Cost * Game_Statistic.Talant_15_number)
            {
                if (Text_Buy.color != Color.green)
                {
                    Text_Buy.color = Color.green;
                }
            }
            else
            {
                if (Text_Buy.color != Color.red)
                {
                    Text_Buy.color = Color.red;
                }
            }

        }


    }



    // ПОКУПКА ЮНИТА
    public void BuyUnit()
    {
        // The purchase does nothing unless gold covers the talent-adjusted price. Everything below
        // runs only on success, and Level is incremented first, so later steps see the new level.
        if (Game_Statistic.Gold >= Cost * Game_Statistic.Talant_15_number)
            {
                Level++; // добавить уровень юниту
                Game_Statistic.BuyUnits++; // добавить покупку юнита
                ObscuredPrefs.SetInt("BuyUnits", Game_Statistic.BuyUnits);

                // Every 2000th purchase across all units earns one crystal, unless this purchase
                // took the unit to level 1. For example, BuyUnits reaching 4000 on a unit going
                // from 7 to 8 adds a crystal.
                if (Game_Statistic.BuyUnits % 2000 == 0)
                { // Проверка может ли дать еще 1 луту за покупку юнита
                    if (Level != 1)
                    {
                        Game_Statistic.Earned_Crystal++;
                        ObscuredPrefs.SetInt("Earned_Crystal", Game_Statistic.Earned_Crystal);

                        int updc = Game_Statistic.Earned_Crystal;

                        if (Localization.language == "Russian")
                        {
                            GS.Restart_text_crystal.text = "" + string.Format("{0:#,###0}", updc) + " кристаллов";
                        }
                        else
                        {
                            GS.Restart_text_crystal.text = "" + string.Format("{0:#,###0}", updc) + " crystals";
                        }
                    }
                }

                // BonusBigLevelCheck(true) runs next with the already incremented Level, so a
                // purchase that reaches 200, 225, 250 and so on adds one milestone before damage
                // is recomputed.
                Game_Statistic.MonsterBuy++; // покупка юнита

                // УВЕЛИЧИТЬ УРОН, если есть такой баф
                BonusBigLevelCheck(true);

                ObscuredPrefs.SetInt("MonsterBuy", Game_Statistic.MonsterBuy);

                // Cost has not been stepped yet, so the deduction uses the price the player saw
                // for this purchase.
                Game_Statistic.Gold -= Cost * Game_Statistic.Talant_15_number;
                CTR.Text_Gold.text = DoubleToText.CheckNumber(Game_Statistic.Gold);

                if (Localization.language == "Russian")
                {
                    TextUnitLevel.text = "Ур. " + string.Format("{0:#,###0}", Level);
                }
                else
                {
                    TextUnitLevel.text = "Lvl. " + string.Format("{0:#,###0}", Level);
                }
                ObscuredPrefs.SetInt("Level_Unit_"+Number, Level);

                S_BuyUnits = Game_Statistic.BuyUnits;
                GS.Stat_BuyUnits.text = "" + string.Format("{0:#,###0}", S_BuyUnits);

                S_MonsterBuy = Game_Statistic.MonsterBuy;
                GS.Stat_Monster_Buy.text = "" + string.Format("{0:#,###0}", S_MonsterBuy);

                // подсчет
                if (Number != 1)
                {
                    // Compounds the price by 7.5 percent and rounds up: 54 becomes ceil(58.05) =
                    // 59. The float literal 1.075f is slightly above 1.075, so a product that
                    // lands on a whole number, such as 40 × 1.075 = 43, rounds up to 44.
                    Cost = (ObscuredDouble)System.Math.Ceiling(Cost *= 1.075f);
                }
                else
                {
                    // Unit 1 uses a fixed price list for levels 1 to 10 and then compounds from
                    // the level 10 price of 29. These values must stay the same as the table in
                    // CostCheck, which rebuilds the price on load.
                    if (Level == 1)
                    {
                        Cost = 6;
                    }
                    else if (Level == 2)
                    {
                        Cost = 8;
                    }
                    else if (Level == 3)
                    {
                        Cost = 9;
                    }
                    else if (Level == 4)
                    {
                        Cost = 11;
                    }
                    else if (Level == 5)
                    {
                        Cost = 14;
                    }
                    else if (Level == 6)
                    {
                        Cost = 16;
                    }
                    else if (Level == 7)
                    {
                        Cost = 19;
                    }
                    else if (Level == 8)
                    {
                        Cost = 22;
                    }
                    else if (Level == 9)
                    {
                        Cost = 25;
                    }
                    else if (Level == 10)
                    {
                        Cost = 29;
                    }
                    else
                    {
                        Cost = (ObscuredDouble)System.Math.Ceiling(Cost *= 1.075f);
                    }
                }
               
                // The label shows the price after the talent multiplier, the same amount that the
                // affordability checks compare against gold.
                Text_Cost.text = DoubleToText.CheckNumber(Cost * Game_Statistic.Talant_15_number);


            // check чтоб  все юниты стали зелеными если хватает и красными если нет
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("Units"))
                {
                    // After gold drops, every visible row tagged "Units" is recoloured, not only
                    // this one, because other rows may have become unaffordable.
                    if (go.GetComponent<Units>().hide == false)
                    {
                        if (Game_Statistic.Gold >= go.GetComponent<Units>().Cost * Game_Statistic.Talant_15_number)
                        {
                            go.GetComponent<Units>().Text_Buy.color = Color.green;
                        }
                        else
                        {
                            go.GetComponent<Units>().Text_Buy.color = Color.red;
                        }
                    }
                }

                // The new Level changes TotalUnitDps, so the global DPS recheck must follow it.
                // The save comes last so it stores the updated state.
                CheckDamage(); // проверка нанесения урона
                GS.DpsCheck(gameObject); // перепроверить урон всех юнитов
                if (Settings.Switch_Purchase)
                {
                    CTR.EffectBuy(); // Эффекты покупки юнита
                }
                GS.Save();
            }
   
    }

    // проверка на то довел ли юнит 200лвл. и увеличение в 4 раза если да + еще бонусы на каждые 25 лвл
    public void BonusBigLevelCheck(bool newlevel) // если то просто +1 юнита то будет correct
    {
        // With true, called after a purchase, it only counts milestones. With false, called from
        // ShowInfoPanel, it only fills the two info-panel labels.
        if (newlevel)
        {
            // Milestones are levels 200 and up that are multiples of 25. Level 225 adds one, and
            // Level 230 adds nothing.
            if (Level >= 200 && newlevel && Level % 25 == 0)
            {
                Higher_level++;
                ObscuredPrefs.SetFloat("Higher_level_" + Number, Higher_level);
            }
        }
        else
        {
            // The labels are filled only from level 175 and not for unit 1. Below that they are
            // cleared.
            if (Level >= 175 && Number != 1)
            {
                // In levels 975 to 999, 1975 to 1999, 2975 to 2999 and 3975 to 3999 the next
                // milestone is 1000, 2000, 3000 or 4000, which CheckDamage rewards with x10
                // instead of x4.
                if ((Level >= 975 && Level < 1000) || (Level >= 1975 && Level < 2000) || (Level >= 2975 && Level < 3000) || (Level >= 3975 && Level < 4000))
                {
                    DPS_Restart_X_Numberm.text = "10x";
                }
                else
                {
                    DPS_Restart_X_Numberm.text = "4x";
                }

                if (Localization.language == "Russian")
                {
                    // Shows the level of the next milestone. With Higher_level 3 it reads 200 + 75
                    // = 275.
                    DPS_Restart_Level_Number.text = "урона на " + (200 + (25 * Higher_level)) + " уровне";
                }
                else
                {
                    DPS_Restart_Level_Number.text = "damage at " + (200 + (25 * Higher_level)) + " level";
                }
            }
            else
            {
                DPS_Restart_X_Numberm.text = string.Empty;
                DPS_Restart_Level_Number.text = string.Empty;
            }
            
        }

        
    }

    /// <summary>
    /// Opens the shared info panel for this unit: it points the panel and the upgrade-buy control
    /// at this object, copies up to seven upgrade definitions into the icons, selects the first one
    /// and unlocks upgrade blocks by level.
    /// </summary>
    public void ShowInfoPanel()
    {
        // The particle camera's depth is lowered to -1 while the panel is open.
        ParticleCamera.depth = -1;

        NGUITools.SetActive(InfoPanel, true);

        // Upgrade_Buy and ControlPanel hold a reference to the unit that opened the panel, so
        // later upgrade purchases act on this unit.
        Upgrade_Buy.GetComponent<Upgrade_Buy>().Unit = gameObject;
        Game_Statistic.OpenPanel = InfoPanel;
        Game_Statistic.HideMoney = true;


        foreach (GameObject go in GameObject.FindGameObjectsWithTag("Money"))
        {
            // Money objects get a sorting order of 0 while the panel is open.
            go.renderer.sortingOrder = 0;
        }

        InfoPanel.transform.position = Vector3.zero;
        
        InfoPanel.GetComponent<ControlPanel>().Father = gameObject;
        Panel_Icon.spriteName = Icon.spriteName;

        // Refreshes the milestone multiplier labels, which only this panel shows.
        BonusBigLevelCheck(false);

        // title
        Panel_Unit_Name.text = Name.text;
        
        if (Localization.language == "Russian")
        {
            Panel_UnitLevel.text = "Ур. " + string.Format("{0:#,###0}", Level);
        }
        else
        {
            Panel_UnitLevel.text = "Lvl. " + string.Format("{0:#,###0}", Level);
        }

        
        Panel_Icon.MarkAsChanged();


        // Every block is re-enabled first, because the panel is shared and a previous unit may
        // have unlocked more blocks. The level checks at the end reopen the ones this unit has
        // earned.
        foreach (GameObject go in Upgrade_Block) // меняет текст блокировки улучшений
        {
            NGUITools.SetActive(go, true);
        }

        // The first five upgrades exist for every unit. The sixth depends on haveSkill, and the
        // seventh belongs only to unit 1.
        UpgradeIcon[0].GetComponent<Upgrade>().upgrade_cost_ = UpgradeCost[0];
        UpgradeIcon[1].GetComponent<Upgrade>().upgrade_cost_ = UpgradeCost[1];
        UpgradeIcon[2].GetComponent<Upgrade>().upgrade_cost_ = UpgradeCost[2];
        UpgradeIcon[3].GetComponent<Upgrade>().upgrade_cost_ = UpgradeCost[3];
        UpgradeIcon[4].GetComponent<Upgrade>().upgrade_cost_ = UpgradeCost[4];


        if (Localization.language == "Russian")
        {
            UpgradeIcon[0].GetComponent<Upgrade>().current_text_info = Upgrade_Text[0];
            UpgradeIcon[1].GetComponent<Upgrade>().current_text_info = Upgrade_Text[1];
            UpgradeIcon[2].GetComponent<Upgrade>().current_text_info = Upgrade_Text[2];
            UpgradeIcon[3].GetComponent<Upgrade>().current_text_info = Upgrade_Text[3];
            UpgradeIcon[4].GetComponent<Upgrade>().current_text_info = Upgrade_Text[4];

        }
        else
        {
            UpgradeIcon[0].GetComponent<Upgrade>().current_text_info = Uprgade_Text_eng[0];
            UpgradeIcon[1].GetComponent<Upgrade>().current_text_info = Uprgade_Text_eng[1];
            UpgradeIcon[2].GetComponent<Upgrade>().current_text_info = Uprgade_Text_eng[2];
            UpgradeIcon[3].GetComponent<Upgrade>().current_text_info = Uprgade_Text_eng[3];
            UpgradeIcon[4].GetComponent<Upgrade>().current_text_info = Uprgade_Text_eng[4];
        }

        // value_update is a plain double array, read by index like the ObscuredInt typeUpdate
        // array.
        UpgradeIcon[0].GetComponent<Upgrade>().value_upgrade = value_update[0];
        UpgradeIcon[1].GetComponent<Upgrade>().value_upgrade = value_update[1];
        UpgradeIcon[2].GetComponent<Upgrade>().value_upgrade = value_update[2];
        UpgradeIcon[3].GetComponent<Upgrade>().value_upgrade = value_update[3];
        UpgradeIcon[4].GetComponent<Upgrade>().value_upgrade = value_update[4];

        // проверка куплено ли улучшение. 
        UpgradeIcon[0].GetComponent<Upgrade>().alreadyBuy = Upgrade_1_Complete;
        UpgradeIcon[1].GetComponent<Upgrade>().alreadyBuy = Upgrade_2_Complete;
        UpgradeIcon[2].GetComponent<Upgrade>().alreadyBuy = Upgrade_3_Complete;
        UpgradeIcon[3].GetComponent<Upgrade>().alreadyBuy = Upgrade_4_Complete;
        UpgradeIcon[4].GetComponent<Upgrade>().alreadyBuy = Upgrade_5_Complete;

        // Проверка для иконки улучшения какое это будет улучшение
        UpgradeIcon[0].GetComponent<Upgrade>().typeupdate = typeUpdate[0];
        UpgradeIcon[1].GetComponent<Upgrade>().typeupdate = typeUpdate[1];
        UpgradeIcon[2].GetComponent<Upgrade>().typeupdate = typeUpdate[2];
        UpgradeIcon[3].GetComponent<Upgrade>().typeupdate = typeUpdate[3];
        UpgradeIcon[4].GetComponent<Upgrade>().typeupdate = typeUpdate[4];

        CheckDamage();

        // Units other than unit 1 show the sixth icon only if they have a skill and always hide
        // the seventh, so Upgrade_7_Complete never reaches an icon for them.
        if (Number != 1)
        {

            if (!haveSkill)
            {
                NGUITools.SetActive(UpgradeIcon[5], false); // Закрыть иконку улучшений
            }
            else
            {
                NGUITools.SetActive(UpgradeIcon[5], true); // Открыть иконку улучшений
                    UpgradeIcon[5].GetComponent<Upgrade>().upgrade_cost_ = UpgradeCost[5];

                    if (Localization.language == "Russian")
                    {
                        UpgradeIcon[5].GetComponent<Upgrade>().current_text_info = Upgrade_Text[5];
                    }
                    else
                    {
                        UpgradeIcon[5].GetComponent<Upgrade>().current_text_info = Uprgade_Text_eng[5];
                    }

                    UpgradeIcon[5].GetComponent<Upgrade>().value_upgrade = value_update[5];

                    // проверка куплено ли улучшение. 
                    UpgradeIcon[5].GetComponent<Upgrade>().alreadyBuy = Upgrade_6_Complete;

                    // Проверка для иконки улучшения какое это будет улучшение
                    UpgradeIcon[5].GetComponent<Upgrade>().typeupdate = typeUpdate[5];
            }

            NGUITools.SetActive(UpgradeIcon[6], false); // Закрыть иконку улучшений

        }
        else
        {
                // Unit 1 always shows both the sixth and seventh upgrades.
                NGUITools.SetActive(UpgradeIcon[5], true); // Открыть иконку улучшений
                NGUITools.SetActive(UpgradeIcon[6], true); // Открыть иконку улучшений

                UpgradeIcon[5].GetComponent<Upgrade>().upgrade_cost_ = UpgradeCost[5];
                UpgradeIcon[6].GetComponent<Upgrade>().upgrade_cost_ = UpgradeCost[6];

                if (Localization.language == "Russian")
                {
                    UpgradeIcon[5].GetComponent<Upgrade>().current_text_info = Upgrade_Text[5];
                    UpgradeIcon[6].GetComponent<Upgrade>().current_text_info = Upgrade_Text[6];

                }
                else
                {
                    UpgradeIcon[5].GetComponent<Upgrade>().current_text_info = Uprgade_Text_eng[5];
                    UpgradeIcon[6].GetComponent<Upgrade>().current_text_info = Uprgade_Text_eng[6];
                }

                UpgradeIcon[5].GetComponent<Upgrade>().value_upgrade = value_update[5];
                UpgradeIcon[6].GetComponent<Upgrade>().value_upgrade = value_update[6];

                // проверка куплено ли улучшение. 
                UpgradeIcon[5].GetComponent<Upgrade>().alreadyBuy = Upgrade_6_Complete;
                UpgradeIcon[6].GetComponent<Upgrade>().alreadyBuy = Upgrade_7_Complete;

                // Проверка для иконки улучшения какое это будет улучшение
                UpgradeIcon[5].GetComponent<Upgrade>().typeupdate = typeUpdate[5];
                UpgradeIcon[6].GetComponent<Upgrade>().typeupdate = typeUpdate[6];

        }

        // Selects the first upgrade so the panel opens with its details. CheckImage then refreshes
        // every icon, including any deactivated above.
        UpgradeIcon[0].GetComponent<Upgrade>().clickUpgrade();

        // проверка картинок в улучшениях
        foreach (GameObject go in UpgradeIcon)
        {
            go.GetComponent<Upgrade>().CheckImage();
        }

        // проверка для улучшения блоков
        if (Level >= 10)
        {
            // Blocks open cumulatively at levels 10, 25, 50, 75 and 100. For example, Level 60
            // unlocks blocks 0 to 2 and leaves 3 and up locked.
            NGUITools.SetActive(Upgrade_Block[0], false);
            if (Level >= 25)
            {
                NGUITools.SetActive(Upgrade_Block[1], false);
               
                if (Level >= 50)
                {
                    NGUITools.SetActive(Upgrade_Block[2], false);
                    if (Level >= 75)
                    {
                        NGUITools.SetActive(Upgrade_Block[3], false);
                        if (Level >= 100)
                        {
                            NGUITools.SetActive(Upgrade_Block[4], false);
                            // Blocks 5 and 6 (levels 125 and 150) open only for unit 1 or a skill
                            // unit, matching the icons shown above.
                            if (Number == 1 || haveSkill)
                            {
                                if (Level >= 125)
                                {
                                    NGUITools.SetActive(Upgrade_Block[5], false);
                                    if (Level >= 150)
                                    {
                                        NGUITools.SetActive(Upgrade_Block[6], false);
                                    }
                                }
                            }
                           
                        }
                    }
                }
            }

        }

    }

    

    /// <summary>
    /// Recomputes this unit's current damage and its damage at one more level, and writes both to
    /// the row and the panel labels. Unit 1 uses the click damage formula instead.
    /// </summary>
    public void CheckDamage()
    {
        if (Number != 1)
        {
            // The DPS upgrade multiplier grows with the count: 0→1, 1→U, 2→1.33U, 3→2U, 4→3.5U,
            // 5→5.8U. With UpgradeDps 1.5 and three DPS upgrades it is 3. Counts above 5 match no
            // case and leave the current value unchanged.
            switch (LevelUpgradeDPS)
            {
                case 0:
                    PercentLevelUpgradeDPS = 1;
                    break;
                case 1:
                    PercentLevelUpgradeDPS = UpgradeDps;
                    break;
                case 2:
                    PercentLevelUpgradeDPS = (UpgradeDps * 1.33f);
                    break;
                case 3:
                    PercentLevelUpgradeDPS = UpgradeDps * 2;
                    break;
                case 4:
                    PercentLevelUpgradeDPS = UpgradeDps * 3.5;
                    break;
                case 5:
                    PercentLevelUpgradeDPS = (UpgradeDps * 5.8f);
                    break;
            }
          
            // The product is rounded up before the milestone factors below are applied.
            // TotalUnitDps is what Game_Statistic.DpsCheck is given this unit for, after the
            // recheck calls that follow CheckDamage.
            TotalUnitDps = (ObscuredDouble)System.Math.Ceiling(Dps * Level 
                * PercentLevelUpgradeDPS
                * Game_Statistic.UpgradeDPSForAll * Game_Statistic.AchBonusDps
                * Game_Statistic.Talant_12_number * (BlessPercent / 100 + 1) *  Game_Statistic.Skill_6_Effect * Game_Statistic.Skill_2_Effect);

            // The same product with Level + 1 gives the panel's preview of the next purchase.
            TotalUnitDpsNext = (ObscuredDouble)System.Math.Ceiling(Dps * (Level + 1)
                * PercentLevelUpgradeDPS
                * Game_Statistic.UpgradeDPSForAll * Game_Statistic.AchBonusDps
                * Game_Statistic.Talant_12_number * (BlessPercent / 100 + 1) *  Game_Statistic.Skill_6_Effect * Game_Statistic.Skill_2_Effect); 
  

            // One factor per milestone reached: x4 each, except the milestones at levels 1000, 2000,
            // 3000 and 4000 (i = 32, 72, 112 and 152), which give x10. Example: Higher_level 3 gives x64.
            for (int i = 0; i < Higher_level; i++)
            {
                if (i != 32 && i != 72 && i != 112 && i != 152) 
                {
                    TotalUnitDps = TotalUnitDps * 4;
                    TotalUnitDpsNext *= 4;
                }
                else
                {
                    TotalUnitDps = TotalUnitDps * 10;
                    TotalUnitDpsNext *= 10;
                }
            }

            // The row label reuses the formatted panel text, so both show the same rounded number.
            Panel_Uniy_Damage_Current.text = "" + DoubleToText.CheckNumber(TotalUnitDps);

            if (Localization.language == "Russian")
            {
                TextUnit_Dps.text = "Урон: " + Panel_Uniy_Damage_Current.text;
            }
            else
            {
                TextUnit_Dps.text = "Dps: " + Panel_Uniy_Damage_Current.text;
            }

            Panel_Unity_Damage_Next.text = DoubleToText.CheckNumber(TotalUnitDpsNext);
        }
        else
        {
           
            // Because of operator precedence, the two skill effects multiply only the
            // Dps_CopyForText × PercentClickDamage term and not the level-based click damage
            // before the plus sign. Blessing and milestone factors are not applied to unit 1.
            Panel_Uniy_Damage_Current.text = DoubleToText.CheckNumber(
                System.Math.Ceiling(Dps * Level * Game_Statistic.AchBonusDps * Game_Statistic.UpgradeClickDamage * Game_Statistic.UpgradeDPSForAll +
                (Game_Statistic.Dps_CopyForText * Game_Statistic.PercentClickDamage)* Game_Statistic.Skill_6_Effect * Game_Statistic.Skill_2_Effect));

            // для следуещего удара
            Panel_Unity_Damage_Next.text = DoubleToText.CheckNumber(
                System.Math.Ceiling(Dps * (Level + 1) * Game_Statistic.AchBonusDps * Game_Statistic.UpgradeClickDamage * Game_Statistic.UpgradeDPSForAll +
                (Game_Statistic.Dps_CopyForText * Game_Statistic.PercentClickDamage)* Game_Statistic.Skill_6_Effect * Game_Statistic.Skill_2_Effect));
        }
    }

    /// <summary>
    /// Sets the base cost and damage for this unit's Number from a fixed table, then derives the
    /// current cost and damage. A Number outside 1 to 26 keeps the previous strings, whose initial
    /// values are "0".
    /// </summary>
    public void StartData()
    {
        switch (Number)
        {
            case 1:
                    DefaultCost_ = "5";
                    DefaultDps_ = "1";
                break;
            case 2:
                    DefaultCost_ = "50";
                    DefaultDps_ = "5";
                break;
            case 3:
                    DefaultCost_ = "250";
                    DefaultDps_ = "22"; 
                break;
            case 4:
                    DefaultCost_ = "1000";
                    DefaultDps_ = "74"; 
                break;
            case 5:
                    DefaultCost_ = "4000";
                    DefaultDps_ = "245"; 
                break;
            case 6:
                    DefaultCost_ = "20000";
                    DefaultDps_ = "976"; 
                break;
            case 7: 
                    DefaultCost_ = "100000";
                    DefaultDps_ = "3725"; 
                break;
            case 8: 
                    DefaultCost_ = "400000";
                    DefaultDps_ = "10859"; 
                break;
            case 9: 
                    DefaultCost_ = "2500000";
                    DefaultDps_ = "47143"; 
                break;
            case 10:
                    DefaultCost_ = "15000000";
                    DefaultDps_ = "186000";
                break;
            case 11:
                    DefaultCost_ = "100000000";
                    DefaultDps_ = "782000";
                break;
            case 12:
                    DefaultCost_ = "800000000";
                    DefaultDps_ = "3721000";
                break;
            case 13:
                    DefaultCost_ = "6500000000";
                    DefaultDps_ = "17010000";
                break;
            case 14:
                    DefaultCost_ = "50000000000";
                    DefaultDps_ = "69480000";
                break;
            case 15:
                    DefaultCost_ = "450000000000";
                    DefaultDps_ = "460000000";
                break;
            case 16:
                    DefaultCost_ = "4000000000000";
                    DefaultDps_ = "3017000000";
                break;
            case 17:
                    DefaultCost_ = "36000000000000";
                    DefaultDps_ = "20009000000";
                break;
            case 18:
                    DefaultCost_ = "320000000000000";
                    DefaultDps_ = "131000000000";
                break;
            case 19:
                    DefaultCost_ = "2700000000000000";
                    DefaultDps_ = "814000000000";
                break;
            case 20:
                    DefaultCost_ = "24000000000000000";
                    DefaultDps_ = "5335000000000"; 
                break;
            case 21:
                    DefaultCost_ = "300000000000000000";
                    DefaultDps_ = "49143000000000";
                break;
            case 22:
                    DefaultCost_ = "9000000000000000000";
                    DefaultDps_ = "1086000000000000";
                break;
            case 23:
                    DefaultCost_ = "350000000000000000000";
                    DefaultDps_ = "31124000000000000";
                break;
            case 24:
                    DefaultCost_ = "14000000000000000000000";
                    DefaultDps_ = "917000000000000000";
                break;
            case 25:
                    DefaultCost_ = "4199000000000000000000000";
                    DefaultDps_ = "202000000000000000000";
                break;
            case 26:
                    DefaultCost_ = "2100000000000000000000000000";
                    DefaultDps_ = "74698000000000000000000";
                break;
            
        }

        // присваетваем остальные перменные
        DefaultCost = Default = System.Convert.ToDouble(DefaultCost_);
        Dps = System.Convert.ToDouble(DefaultDps_);
        // CostCheck compounds from Default and needs Level, so StartData must run after Level is
        // loaded in Start.
        CostCheck(); // нашли стоимость юнита
        CheckDamage();

        // с помощью интовой переменной активировать циклический метод проверки для последнего юнита
        intToCheckDPS++;
        // When all 26 units have run StartData, one DpsCheck covers the whole set, and the shared
        // counter is reset for the next round.
        if (intToCheckDPS == 26){ // проверка для апдейте затраченного времени на открытие юнитов
            Game_Statistic.Camera.GetComponent<Game_Statistic>().DpsCheck(gameObject);
            intToCheckDPS = 0; // отчистить
        }

    }

    /// <summary>
    /// Rebuilds the price from the base and the saved Level by repeating the purchase step Level
    /// times. It mirrors the pricing in BuyUnit, so the two must change together.
    /// </summary>
    public void CostCheck()
    { // проверка для обновления цены юнита
        // At level 0 the price is the base itself. For higher levels, Cost is set by the loop or
        // the table below.
        if (Level == 0)
        {
            Cost = Default;
        }

            if (Number > 1)
            {
                for (int i = 0; i < Level; i++)
                {
                    // Each pass compounds and rounds up, which reproduces BuyUnit step by step.
                    // For example, a base of 50 at Level 2 gives 54 and then 59.
                    Cost = (ObscuredDouble)System.Math.Ceiling(Default * 1.075f);
                    Default = Cost;
                }
            }
            else
            {
                if (Level == 1)
                {
                    Cost = 6;
                }
                else if (Level == 2)
                {
                    Cost = 8;
                }
                else if (Level == 3)
                {
                    Cost = 9;
                }
                else if (Level == 4)
                {
                    Cost = 11;
                }
                else if (Level == 5)
                {
                    Cost = 14;
                }
                else if (Level == 6)
                {
                    Cost = 16;
                }
                else if (Level == 7)
                {
                    Cost = 19;
                }
                else if (Level == 8)
                {
                    Cost = 22;
                }
                else if (Level == 9)
                {
                    Cost = 25;
                }
                else if (Level == 10)
                {
                    Cost = 29;
                }
                else
                {
                    // Beyond level 10, unit 1 compounds from 29 once per level above 10. Level 11
                    // gives ceil(29 × 1.075) = ceil(31.175) = 32.
                    Default = 29;
                    for (int i = 10; i < Level; i++)
                    {
                        Cost = (ObscuredDouble)System.Math.Ceiling(Default * 1.075f);
                        Default = Cost;
                    }
                }
            }
            // The label shows the talent-adjusted price, the same figure BuyUnit charges.
            Text_Cost.text = DoubleToText.CheckNumber(Cost * Game_Statistic.Talant_15_number);
    }
}
