/*
 * Switches the UI language from two buttons and rebuilds the labels whose text is assembled in
 * code, since those do not follow the localization change on their own. Both methods set
 * Localization.language, rewrite the location label with its suffix, rerun DpsCheck for two units
 * and reformat the earned crystal count.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LanguageSelect : MonoBehaviour
{
	public void Rus_Language()
	{
        Localization.language = "Russian";
		// Only labels whose text is built here need rewriting; CurrentLocation 12 gives "12 ур.".
		Game_Statistic.Camera.GetComponent<Control>().LevelLocation.text = Game_Statistic.CurrentLocation + " ур.";
				  Game_Statistic.Camera.GetComponent<Game_Statistic>().DpsCheck(Game_Statistic.Camera.GetComponent<Game_Statistic>().AllUnits[1]);
          Game_Statistic.Camera.GetComponent<Game_Statistic>().DpsCheck(Game_Statistic.Camera.GetComponent<Game_Statistic>().Unit_1.gameObject);
           int EarnCrystal = Game_Statistic.Earned_Crystal;
        if (Localization.language == "Russian"){
            // The format groups thousands and keeps at least one digit, so 12500 becomes "12,500"
            // and 0 stays "0".
            Game_Statistic.Camera.GetComponent<Game_Statistic>().Restart_text_crystal.text = "" + string.Format("{0:#,###0}", EarnCrystal) + " кристаллов";
        }
        else{
            Game_Statistic.Camera.GetComponent<Game_Statistic>().Restart_text_crystal.text = "" + string.Format("{0:#,###0}", EarnCrystal) + " crystals";
        }
	}
	
	public void Eng_Language()
	{
        // Same rebuild as Rus_Language, with English suffixes; the language is set first, so the
        // check below picks the English crystal text.
        Localization.language = "English";
		Game_Statistic.Camera.GetComponent<Control>().LevelLocation.text = Game_Statistic.CurrentLocation + " lvl.";
				  Game_Statistic.Camera.GetComponent<Game_Statistic>().DpsCheck(Game_Statistic.Camera.GetComponent<Game_Statistic>().AllUnits[1]);
          Game_Statistic.Camera.GetComponent<Game_Statistic>().DpsCheck(Game_Statistic.Camera.GetComponent<Game_Statistic>().Unit_1.gameObject);
           int EarnCrystal = Game_Statistic.Earned_Crystal;
        if (Localization.language == "Russian"){
            Game_Statistic.Camera.GetComponent<Game_Statistic>().Restart_text_crystal.text = "" + string.Format("{0:#,###0}", EarnCrystal) + " кристаллов";
        }
        else{
            Game_Statistic.Camera.GetComponent<Game_Statistic>().Restart_text_crystal.text = "" + string.Format("{0:#,###0}", EarnCrystal) + " crystals";
        }
	}	
}
