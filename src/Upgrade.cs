/*
 * Drives one upgrade entry in a unit's info panel. When the player taps the entry, clickUpgrade
 * makes it the current selection on the shared Upgrade_Buy (UB) by passing it this entry's object,
 * value and number. It also moves the Light highlight onto the entry, fills in the description and
 * cost, and enables the buy button only if gold and turret level allow it. While the panel is open
 * and this entry is the unbought selection, FixedUpdate keeps that button state current as gold
 * changes. CheckImage picks the entry's icon from typeupdate and tints it by purchase state. Unit
 * is assigned only in clickUpgrade, the same call where this entry sets itself as UB's selection.
 */
using UnityEngine;
using System;

public class Upgrade : MonoBehaviour {
    public GameObject Light;
    public GameObject Panel_Info;
    public GameObject Button_Buy;
    public UILabel Text_info;
    public UILabel BuyButton_Text;
    public UILabel Upgrade_Cost;
    public UILabel ImageUpgrade;
    public string current_text_info;
    public string upgrade_cost_;
    /// <summary>
    /// Recomputed on every clickUpgrade from upgrade_cost_, so any value set elsewhere is
    /// overwritten when the entry is selected.
    /// </summary>
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredDouble Cost;
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt needlvl;
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt number;
    /// <summary>
    /// Chooses the icon in CheckImage and, in Upgrade_Buy, which stat a purchase changes; 1 to 8
    /// are stat upgrades and 9 to 17 are skills.
    /// </summary>
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredInt typeupdate;
    public double value_upgrade;
    public CodeStage.AntiCheat.ObscuredTypes.ObscuredBool alreadyBuy;
    public Upgrade_Buy UB;

    public UISprite Image;
    public UISprite Upgrade_Color;

    private Units Unit;

	void FixedUpdate() {
	    // Runs only while this entry's panel is the open one and the upgrade is not yet bought;
	    // once alreadyBuy is true the button is left as Upgrade_Buy set it.
	    if (Game_Statistic.OpenPanel == Panel_Info && ((bool)alreadyBuy == false)) {
	        // Several entries share one panel and button, so only the selected entry may drive it.
	        if (UB.SelectedUpgrade != gameObject) { return; }

	        // Same rule as in clickUpgrade: enough gold and the unit at or above needlvl. The
	        // collider and colour are written only when the state flips, not every physics step.
	        if (Game_Statistic.Gold >= Cost && Unit.Level >= needlvl) {
		        if (Button_Buy.collider.enabled == false) {
			        BuyButton_Text.color = Color.green;
			        Button_Buy.collider.enabled = true;	
		        }
	        } else if (Button_Buy.collider.enabled == true) {
		        Button_Buy.collider.enabled = false;
		        BuyButton_Text.color = Color.red;
	        }
        }
    }
    public void clickUpgrade() {
        // Caches the owning unit through the panel's Father so FixedUpdate can read its Level.
        Unit = Panel_Info.GetComponent<ControlPanel>().Father.GetComponent<Units>();

        // Hands this entry's data to Upgrade_Buy, which reads it when the purchase is made.
        UB.SelectedUpgrade = gameObject;
        UB.value = value_upgrade;
        UB.number = number;

        Text_info.color = Color.white;
        // Reparents the shared highlight under this entry and centres it on the entry.
        Light.transform.parent = this.transform;
        Light.transform.localPosition = Vector3.zero;
        // Default description; it is replaced below by the level requirement message if the unit
        // is too low.
        Text_info.text = current_text_info;

        // Parses with the invariant culture so '.' is the decimal separator on any device locale,
        // then rounds up, e.g. "12.3" gives a Cost of 13.
        Cost = Math.Ceiling(Convert.ToDouble(upgrade_cost_, System.Globalization.CultureInfo.InvariantCulture));
        Upgrade_Cost.text = DoubleToText.CheckNumber(Cost);

        if ((bool)this.alreadyBuy == false) {
            Panel_Info.GetComponent<ControlPanel>().Check.SetActive(false);
            Panel_Info.GetComponent<ControlPanel>().BuyInfo.SetActive(true);
             
            // Enables buying only when both gold and level suffice; the level check below can
            // still turn it off and add a message.
            if (Game_Statistic.Gold >= Cost && Panel_Info.GetComponent<ControlPanel>().Father.GetComponent<Units>().Level >= needlvl) {
                BuyButton_Text.color = Color.green;
                Button_Buy.collider.enabled = true;
            } else {
                Button_Buy.collider.enabled = false;
		        BuyButton_Text.color = Color.red;
            }

            // For needlvl 5 in English the text becomes "requires 5 level of turret", shown in red
            // with the button disabled.
            if (Panel_Info.GetComponent<ControlPanel>().Father.GetComponent<Units>().Level < needlvl) {
                if (Localization.language == "Russian") {
                    Text_info.text = "Требуется " + needlvl + " уровень турели";
                } else {
                    Text_info.text = "requires " + needlvl + " level of turret";
                }
                Text_info.color = Color.red;
                BuyButton_Text.color = Color.red;
                Button_Buy.collider.enabled = false;
            }
        } else {
            // A bought upgrade shows the check mark instead of price info and cannot be bought
            // again.
            Button_Buy.collider.enabled = false;
            Panel_Info.GetComponent<ControlPanel>().Check.SetActive(true);
            Panel_Info.GetComponent<ControlPanel>().BuyInfo.SetActive(false);
        }
    }

    public void CheckImage() {
        // Cases 9 to 17 map to Skill_1 to Skill_9 (typeupdate minus 8); any other value leaves the
        // current sprite and atlas unchanged.
        switch (typeupdate) {
            case 1: 
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "Damage_Click";
            break;

            case 2:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "Damage";
            break;

            case 3:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "Crit";
            break;

            case 4:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "CriticalDamage";
            break;

            case 5:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "AllDamage";
            break;

            case 6:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "UpgradeMoney";
            break;

            case 7:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "percentClickDamage";
            break;

            case 8:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "Restart";
            break;

            case 9:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "Skill_1";
            break;

            case 10:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "Skill_2";
            break;

            case 11:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "Skill_3";
            break;

            case 12:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "Skill_4";
            break;

            case 13:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "Skill_5";
            break;

            case 14:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "Skill_6";
            break;

            case 15:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "Skill_7";
            break;

            case 16:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "Skill_8";
            break;

            case 17:
                Image.atlas = Game_Statistic.Camera.GetComponent<Game_Statistic>().atlas_1;
                Image.spriteName = "Skill_9";
            break;
        }   
        // Green marks a purchased upgrade, which matches the tint Upgrade_Buy sets right after a
        // purchase.
        if ((bool)alreadyBuy) {
            Upgrade_Color.color = Color.green;
        } else {
            Upgrade_Color.color = Color.white;
        }
        // Flags the NGUI widget for redraw so the new atlas and sprite appear.
        Image.MarkAsChanged();
    }
}
