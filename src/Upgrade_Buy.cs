/*
 * Applies the upgrade currently selected in the panel and records the purchase.
 * Upgrade_ClickDamage reads the Upgrade on SelectedUpgrade and adds value to the stat chosen by
 * its typeupdate. It persists the new value through ObscuredPrefs, unlocks the unit's skill for
 * types above 8 and marks the upgrade slot complete. It then subtracts the Cost, saves, switches
 * the panel to its bought state and recomputes damage. SelectedUpgrade, value and number are
 * expected to have been set together by Upgrade.clickUpgrade before this button is pressed.
 */
using System;
using UnityEngine;

public class Upgrade_Buy : MonoBehaviour {
    public GameObject Unit;
    public GameObject SelectedUpgrade;

    public GameObject Check;
    public GameObject BuyInfo;

    public double value;
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt number;

    private Upgrade Up;

    public void Upgrade_ClickDamage() {
        Up = SelectedUpgrade.GetComponent<Upgrade>();

        // Types 1 and 3 to 7 change global statistics; type 2 changes only this unit, stored under
        // a per-unit key such as "UpgradeDps_3" for unit Number 3.
        switch ((int)Up.typeupdate) {
            case 1: Game_Statistic.UpgradeClickDamage += (double)value;
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetDouble("UpgradeClickDamage", Game_Statistic.UpgradeClickDamage);
            break;
            case 2: var unit = Unit.GetComponent<Units>();
                unit.UpgradeDps += (double)value;
                Unit.GetComponent<Units>().LevelUpgradeDPS++;
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetDouble("UpgradeDps_" + Unit.GetComponent<Units>().Number, Unit.GetComponent<Units>().UpgradeDps);
            break;
            case 3: Game_Statistic.ChanceCrit += (double)value;
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetDouble("ChanceCrit", Game_Statistic.ChanceCrit);
                Game_Statistic.Camera.GetComponent<Game_Statistic>().Stat_ChanceCrit.text = ""+Game_Statistic.ChanceCrit;
            break;
            case 4: Game_Statistic.CritDamage += (double)value;
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetDouble("CritDamage", Game_Statistic.CritDamage);
                // Shows crit damage multiplied by Talant_16_number, grouped in thousands with no
                // decimals.
                Game_Statistic.Camera.GetComponent<Game_Statistic>().Stat_CritDamage.text = "x"+String.Format("{0:#,###0}",(Game_Statistic.CritDamage*Game_Statistic.Talant_16_number));
            break;
            case 5: Game_Statistic.UpgradeDPSForAll += (double)value;
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetDouble("UpgradeDPSForAll", Game_Statistic.UpgradeDPSForAll);
                
            break;
            case 6: Game_Statistic.UpgradeMoney += (double)value;
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetDouble("UpgradeMoney", Game_Statistic.UpgradeMoney);
            break;
            case 7: Game_Statistic.PercentClickDamage += (double)value;
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetDouble("PercentClickDamage", Game_Statistic.PercentClickDamage);
            break;
            // Type 8 sets a flag instead of adding value.
            case 8: Game_Statistic.CanRestart = true;
                CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("CanRestart", true);
            break;
        }

        // Skill purchases (types 9 to 17) make the skill ready, persist BuySkill for this unit and
        // hide the block that covers the skill.
        if ((int)Up.typeupdate > 8) {
            Unit.GetComponent<Units>().SU.ReadyToUse();
            Unit.GetComponent<Units>().BuySkill = true;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("BuySkill_" + Unit.GetComponent<Units>().Number, true);
            Unit.GetComponent<Units>().SkillBlock.SetActive(false);
        }

        // Slots 1 to 7 set the matching in-memory flag; any other number sets no flag, but the key
        // below is still saved.
        if ((int)number == 1) {
            Unit.GetComponent<Units>().Upgrade_1_Complete = true;
        } else if ((int)number == 2) {
            Unit.GetComponent<Units>().Upgrade_2_Complete = true;
        } else if ((int)number == 3) {
            Unit.GetComponent<Units>().Upgrade_3_Complete = true;
        } else if ((int)number == 4) {
            Unit.GetComponent<Units>().Upgrade_4_Complete = true;
        } else if ((int)number == 5) {
            Unit.GetComponent<Units>().Upgrade_5_Complete = true;
        } else if ((int)number == 6) {
            Unit.GetComponent<Units>().Upgrade_6_Complete = true;
        } else if ((int)number == 7) {
            Unit.GetComponent<Units>().Upgrade_7_Complete = true;
        }
        // Key example: slot 2 on unit Number 3 gives "Upgrade_2_Complete_3".
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetBool("Upgrade_" + number + "_Complete_" + Unit.GetComponent<Units>().Number, true);

        // Gold is not checked here; this button's collider is enabled only when Upgrade found gold
        // and level sufficient.
        Game_Statistic.Gold -= SelectedUpgrade.GetComponent<Upgrade>().Cost;
        Game_Statistic.Camera.GetComponent<Game_Statistic>().Save();

        // Disables this buy button so the same upgrade cannot be charged twice.
        collider.enabled = false;
        Check.SetActive(true);
        BuyInfo.SetActive(false);

        Game_Statistic.Camera.GetComponent<Control>().Text_Gold.text = DoubleToText.CheckNumber(Game_Statistic.Gold);

        // Setting alreadyBuy stops Upgrade.FixedUpdate from enabling the button again.
        SelectedUpgrade.GetComponent<Upgrade>().alreadyBuy = true;
        SelectedUpgrade.GetComponent<Upgrade>().Upgrade_Color.color = Color.green;

        // The all-units bonus changes every unit's damage, so each one recalculates.
        if ((int)SelectedUpgrade.GetComponent<Upgrade>().typeupdate == 5) {
            foreach (var u in Game_Statistic.Camera.GetComponent<Game_Statistic>().AllUnits) {
                u.GetComponent<Units>().CheckDamage();
            }
        }

        // The purchasing unit recalculates in every case, then its DPS is checked again.
        Unit.GetComponent<Units>().CheckDamage();
        Game_Statistic.Camera.GetComponent<Game_Statistic>().DpsCheck(Unit);

        // Plays the AudioSource on this object as purchase feedback.
        audio.Play();
    }

}
