/*
 * Resets all talents in one step. It refunds part of the spent crystals, zeroes every talent level
 * and restores the talent values in Game_Statistic and ObscuredPrefs to defaults. It then
 * recomputes unit stats and DPS and disables the reset button. Reset relies on Tab_1's contents
 * being active during the tag searches, and on Game_Statistic holding the new values before units
 * and Control recompute from them.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ResetTalants : MonoBehaviour
{
    public UILabel CrystalValue;
    Color Unactive = new Color (0.12f, 0.12f, 0.12f);
    public GameObject Panel;

    public void Reset()
    {
		
        // FindGameObjectsWithTag returns only active objects, so Tab_1's Inside is turned on here
        // and off again at the end, letting tagged objects beneath it be found.
        NGUITools.SetActive( Game_Statistic.Camera.GetComponent<Game_Statistic>().Tab_1.GetComponent<Tab>().Inside, true);

        // Refunds 75 percent, truncated: 1001 used crystals return 750.
        Game_Statistic.UsedCrystal = (int)(0.75f*(int)Game_Statistic.UsedCrystal);
        Game_Statistic.Crystal += (int)Game_Statistic.UsedCrystal;
        Game_Statistic.UsedCrystal = 0;

        int Crystals = Game_Statistic.Crystal;
        CrystalValue.text = "" + string.Format("{0:#,###0}", Crystals);

        ObscuredPrefs.SetInt("Crystal", Game_Statistic.Crystal);
        ObscuredPrefs.SetInt("UsedCrystal", 0);

        // Each talent goes to level 0, recomputes its cost, clears its level text, turns dark grey
        // and has its level stored under its Number.
        foreach (GameObject obj  in GameObject.FindGameObjectsWithTag ("Talant")) {
            obj.GetComponent<Talants>().Level = 0;
            obj.GetComponent<Talants>().CheckCost();
            obj.GetComponent<Talants>().Text_Level.text = "";
            obj.GetComponent<Talants>().Talant_Sprite.color = Unactive;
            ObscuredPrefs.SetInt("Talant_Lvl_" + obj.GetComponent<Talants>().Number, 0);

        }

        Game_Statistic.Talant4_BonusGoldIdle = 1f;
        Game_Statistic.Talant_11_BonusDPSIdle = 1f;

		// Defaults are written to prefs here and to the static fields below; both lists must hold
		// the same value per index so the stored and running values agree.
		ObscuredPrefs.SetFloat("Talant_1_number", 1f);
        ObscuredPrefs.SetFloat("Talant_2_number", 1f);
        ObscuredPrefs.SetFloat("Talant_3_number", 1f);
        ObscuredPrefs.SetFloat("Talant_4_number", 1f);
        ObscuredPrefs.SetFloat("Talant_5_number", 1f);
        ObscuredPrefs.SetFloat("Talant_6_number", 0f);
        ObscuredPrefs.SetFloat("Talant_7_number", 0f);
        ObscuredPrefs.SetFloat("Talant_8_number", 0f);
        ObscuredPrefs.SetFloat("Talant_9_number", 1f);
        ObscuredPrefs.SetFloat("Talant_10_number", 1f);
        ObscuredPrefs.SetFloat("Talant_11_number", 1f);
        ObscuredPrefs.SetFloat("Talant_12_number", 1f);
        ObscuredPrefs.SetFloat("Talant_13_number", 0f);
        // Talant_14_number 10 is the kill target Location uses for ordinary locations, matching
        // the 10 set further down.
        ObscuredPrefs.SetFloat("Talant_14_number", 10f);
        ObscuredPrefs.SetFloat("Talant_15_number", 1f);
        ObscuredPrefs.SetFloat("Talant_16_number", 1f);
        ObscuredPrefs.SetFloat("Talant_17_number", 0f);
        ObscuredPrefs.SetFloat("Talant_18_number", 1f);
        ObscuredPrefs.SetFloat("Talant_19_number", 0f);
        ObscuredPrefs.SetFloat("Talant_20_number", 0f);
        ObscuredPrefs.SetFloat("Talant_21_number", 0f);
        ObscuredPrefs.SetFloat  ("Talant_22_number", 0f);
        ObscuredPrefs.SetFloat  ("Talant_23_number", 0f);
        ObscuredPrefs.SetFloat  ("Talant_24_number", 0f);

        Game_Statistic.Talant_1_number = 1f;
        Game_Statistic.Talant_2_number = 1f;
        Game_Statistic.Talant_3_number = 1f;
        Game_Statistic.Talant_4_number = 1f;
        Game_Statistic.Talant_5_number = 1f;
        Game_Statistic.Talant_6_number = 0f;
        Game_Statistic.Talant_7_number = 0f;
        Game_Statistic.Talant_8_number = 0f;
        Game_Statistic.Talant_9_number = 1f;
        Game_Statistic.Talant_10_number = 1f;
        Game_Statistic.Talant_11_number = 1f;
        Game_Statistic.Talant_12_number = 1f;
        Game_Statistic.Talant_13_number = 0f;
        Game_Statistic.Talant_14_number = 10f;
        Game_Statistic.Talant_15_number = 1f;
        Game_Statistic.Talant_16_number = 1f;
        Game_Statistic.Talant_17_number = 0f;
        Game_Statistic.Talant_18_number = 1f;
        Game_Statistic.Talant_19_number = 0f;
        Game_Statistic.Talant_20_number = 0f;
        Game_Statistic.Talant_21_number = 0f;
        Game_Statistic.Talant_22_number = 0f;
        Game_Statistic.Talant_23_number = 0f;
        Game_Statistic.Talant_24_number = 0f;
		

		
        Game_Statistic.Talant_Cost_Slot = 1;
        ObscuredPrefs.SetInt("Talant_Cost_Slot", 1);

        // Reads the freshly reset Talant_10_number, so it must follow the assignments above.
        Game_Statistic.Chanse_treasure = Game_Statistic.Talant_10_number;

        Game_Statistic.Camera.GetComponent<Game_Statistic>().Stat_CritDamage.text = "x" + string.Format("{0:#,###0}", Game_Statistic.CritDamage );

        foreach (GameObject obj  in GameObject.FindGameObjectsWithTag ("Units"))
        {
            // Units other than number 1 with a blessing refresh their blessing view; every unit
            // then reloads its data and damage.
            if (obj.GetComponent<Units>().Number != 1)
            {
                if (obj.GetComponent<Units>().BlessLevel > 0)
                {
                    obj.GetComponent<Units>().ChangeBlessView();
                }
            }

            obj.GetComponent<Units>().StartData();
            obj.GetComponent<Units>().CheckDamage();
        }
        Game_Statistic.Camera.GetComponent<Game_Statistic>().DpsCheck(Game_Statistic.Camera.GetComponent<Game_Statistic>().AllUnits[1]);

        // Boss locations keep their single required kill.
        if (Game_Statistic.CurrentLocation % 5 != 0) {
            Game_Statistic.NeedMonsterKill = 10;
        }
        Game_Statistic.Camera.GetComponent<Control>().BuyTalant14();
		Game_Statistic.OpenPanel = null;
		
		// Money sorting order 5 matches what MoneyFall uses when HideMoney is off.
		Game_Statistic.HideMoney = false;
		  Panel.transform.localPosition = new Vector3(1660, 900, 0);
        foreach (GameObject obj  in GameObject.FindGameObjectsWithTag ("Money"))
		{
           obj.renderer.sortingOrder = 5;
		}

        // The reset is spent: the flag is stored, and the button is disabled and shown in red.
        Game_Statistic.CanResetTalants = false;

		ObscuredPrefs.SetBool("CanResetTalants", false);
        Game_Statistic.Camera.GetComponent<Game_Statistic>().ResetTalantsButton.collider.enabled = false;
        Game_Statistic.Camera.GetComponent<Game_Statistic>().Text_Reset_Talants.color = Color.red;


        NGUITools.SetActive(Game_Statistic.Camera.GetComponent<Game_Statistic>().Tab_1.GetComponent<Tab>().Inside, false);
		
    }
}
