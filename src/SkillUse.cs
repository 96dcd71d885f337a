/*
 * Drives one skill button. Most UseSkill_N methods disable the button's collider, start skill N's
 * reload, mark the skill active, set its effect values in the static Game_Statistic fields and
 * save. StopSkill_N grays the icon and zeroes that skill's stored timer. Skill 8 works as an armed
 * modifier: UseSkill_8 sets Skill_8_Effect to 8, and the next skill used claims it, stops skill 8
 * through SU_8 and takes a stronger effect. Skills 1 to 7 record themselves in LastSkill and
 * PrelastSkill, which skill 9 then reads.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class SkillUse : MonoBehaviour {

	public UISprite BackIcon;
	public UILabel TextTime;
	public UILabel Gold;

	/// <summary>
	/// Button of skill 8; whichever skill claims the armed skill 8 calls StopSkill_8 on it, which
	/// starts skill 8's reload.
	/// </summary>
	public SkillUse SU_8;

	public GameObject Skill_1_Hit;

	/// <summary>
	/// Scene instance used for AllUnits, Unit_1 and DpsCheck; all other state is reached through
	/// static fields.
	/// </summary>
	public Game_Statistic GS;

	/// <summary>
	/// Restores white colors, shows the ready text for the current localization language and turns
	/// back on the collider that every use method disables, so the button can be clicked again.
	/// </summary>
	public void ReadyToUse(){
		TextTime.color = Color.white;
		BackIcon.color = Color.white;

		if (Localization.language == "Russian") {
			TextTime.text = "Готово";
				
		} else {
			TextTime.text = "Ready";
		}

		collider.enabled = true;
	}


	public void UseSkill_1(){
		TextTime.color = Color.yellow;
		collider.enabled = false;

		// Reload starts from the default scaled by Talant_18_number, e.g. a default of 600 with a
		// factor of 0.9 gives 540; skills 2 to 7 and 9 use the same formula, and StopSkill_8 uses
		// it for skill 8.
		Game_Statistic.Current_Timer_Skill_1 = Game_Statistic.Default_Reload_Skill_1 * Game_Statistic.Talant_18_number;
		// UseSkill_Current_1 starts at 30 plus this skill's own talent, e.g. talent 5 gives 35;
		// skills 2 to 5 and 7 repeat this with their own talents, while 6 and 9 start at 0.
		Game_Statistic.UseSkill_Current_1 = 30f + (float)Game_Statistic.Talant_19_number;

		// If skill 8 is armed, this skill claims it by writing its own number into Skill_8_Effect
		// before stopping skill 8, so the check below sees 1; skills 2 to 7 repeat this claim with
		// their own numbers.
		if (Game_Statistic.Skill_8_Effect == 8) { // проверка 8 скилла активен или нет (чтоб прекратить)
			Game_Statistic.Skill_8_Effect = 1;
			SU_8.StopSkill_8();
		}

		// A claimed skill 8 halves Skill_1Hit_Time from 0.08 to 0.04 and turns the icon yellow.
		if (Game_Statistic.Skill_8_Effect == 1) {
			BackIcon.color = Color.yellow;
			Game_Statistic.Skill_1Hit_Time = 0.04f;
		} else {
			BackIcon.color = Color.green;
			Game_Statistic.Skill_1Hit_Time = 0.08f;
		}

		Game_Statistic.Skill_Active_1 = true;
		NGUITools.SetActive(Skill_1_Hit, true);
		Skill_1_Hit.animation.Play();


		// Shift the history before recording this skill, so PrelastSkill holds the skill used
		// before LastSkill; UseSkill_9 reads both.
		Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
		Game_Statistic.LastSkill = 1;
		ObscuredPrefs.SetInt ("LastSkill", 1);
		
		// Save runs on the Game_Statistic component of the static Camera object, after all static
		// fields are updated.
		Game_Statistic.Camera.GetComponent<Game_Statistic> ().Save ();
	}

	public void UseSkill_2(){
		TextTime.color = Color.yellow;
		collider.enabled = false;
		
		Game_Statistic.Current_Timer_Skill_2 = Game_Statistic.Default_Reload_Skill_2 * Game_Statistic.Talant_18_number;
		Game_Statistic.UseSkill_Current_2 = 30f + (float)Game_Statistic.Talant_20_number;
		Game_Statistic.Skill_Active_2 = true;

		// проверка 8 скилла активен или нет (чтоб прекратить)
		if (Game_Statistic.Skill_8_Effect == 8) { 
            Game_Statistic.Skill_8_Effect = 2;
            SU_8.StopSkill_8();
        }
		
		// A claimed skill 8 doubles Skill_2_Effect from 2 to 4; StopSkill_2 puts it back to 1.
		if (Game_Statistic.Skill_8_Effect == 2) {
			BackIcon.color = Color.yellow;
			Game_Statistic.Skill_2_Effect = 4;
		} else {
			BackIcon.color = Color.green;
			Game_Statistic.Skill_2_Effect = 2;
		}

        // Every unit rechecks its damage after the effect changes; DpsCheck then takes
        // AllUnits[1], so the list must hold at least two entries.
        foreach (GameObject unit in GS.AllUnits) {
            unit.GetComponent<Units>().CheckDamage();
        }

        GS.DpsCheck(GS.AllUnits[1]);

		Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
		Game_Statistic.LastSkill = 2;
		ObscuredPrefs.SetInt ("LastSkill", 2);
		
		Game_Statistic.Camera.GetComponent<Game_Statistic> ().Save ();
	}

	public void UseSkill_3(){
		TextTime.color = Color.yellow;
		BackIcon.color = Color.green;
		collider.enabled = false;
		
		Game_Statistic.Current_Timer_Skill_3 = Game_Statistic.Default_Reload_Skill_3 * Game_Statistic.Talant_18_number;
		Game_Statistic.UseSkill_Current_3 = 30f + (float)Game_Statistic.Talant_21_number;
		Game_Statistic.Skill_Active_3 = true;

		// проверка 8 скилла активен или нет (чтоб прекратить)
		if (Game_Statistic.Skill_8_Effect == 8) {
            Game_Statistic.Skill_8_Effect = 3;
            SU_8.StopSkill_8();
        }

		// A claimed skill 8 doubles Skill_3_Effect from 50 to 100; StopSkill_3 resets it to 0.
		if (Game_Statistic.Skill_8_Effect == 3) {
			BackIcon.color = Color.yellow;
			Game_Statistic.Skill_3_Effect = 100;
		} else {
			BackIcon.color = Color.green;
			Game_Statistic.Skill_3_Effect = 50;
		}

		Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
		Game_Statistic.LastSkill = 3;
		ObscuredPrefs.SetInt ("LastSkill", 3);
		
		Game_Statistic.Camera.GetComponent<Game_Statistic> ().Save ();
	}

	public void UseSkill_4(){
		TextTime.color = Color.yellow;
		BackIcon.color = Color.green;
		collider.enabled = false;
		
		Game_Statistic.Current_Timer_Skill_4 = Game_Statistic.Default_Reload_Skill_4 * Game_Statistic.Talant_18_number;
		Game_Statistic.UseSkill_Current_4 = 30f + (float)Game_Statistic.Talant_22_number;
		Game_Statistic.Skill_Active_4 = true;

		// проверка 8 скилла активен или нет (чтоб прекратить)
		if (Game_Statistic.Skill_8_Effect == 8) { 
            Game_Statistic.Skill_8_Effect = 4;
            SU_8.StopSkill_8();
        }
		
		// Same doubling for skill 4: 4 when claimed, 2 otherwise, 1 after StopSkill_4.
		if (Game_Statistic.Skill_8_Effect == 4) {
			BackIcon.color = Color.yellow;
			Game_Statistic.Skill_4_Effect = 4;
		} else {
			BackIcon.color = Color.green;
			Game_Statistic.Skill_4_Effect = 2;
		}

		Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
		Game_Statistic.LastSkill = 4;
		ObscuredPrefs.SetInt ("LastSkill", 4);
		
		Game_Statistic.Camera.GetComponent<Game_Statistic> ().Save ();
	}
	
	public void UseSkill_5(){
		// Skill 5 also tints the gold label, and none of its values depend on a claimed skill 8.
		Gold.color = Color.yellow;
		TextTime.color = Color.yellow;
		BackIcon.color = Color.green;
		collider.enabled = false;
		
		Game_Statistic.Current_Timer_Skill_5 = Game_Statistic.Default_Reload_Skill_5 * Game_Statistic.Talant_18_number;
		Game_Statistic.UseSkill_Current_5 = 30f + (float)Game_Statistic.Talant_23_number;
		Game_Statistic.Skill_Active_5 = true;

		// проверка 8 скилла активен или нет (чтоб прекратить)
		if (Game_Statistic.Skill_8_Effect == 8) { 
            Game_Statistic.Skill_8_Effect = 5;
            SU_8.StopSkill_8();
        }

		Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
		Game_Statistic.LastSkill = 5;
		ObscuredPrefs.SetInt ("LastSkill", 5);
		
		Game_Statistic.Camera.GetComponent<Game_Statistic> ().Save ();
	}

	public void UseSkill_6(){
		collider.enabled = false;
		
		Game_Statistic.Current_Timer_Skill_6 = Game_Statistic.Default_Reload_Skill_6 * Game_Statistic.Talant_18_number;
		// Unlike most skills, skill 6 starts its UseSkill_Current at 0 and leaves TextTime's color
		// unchanged.
		Game_Statistic.UseSkill_Current_6 = 0;
		Game_Statistic.Skill_Active_6 = true;

		// проверка 8 скилла активен или нет (чтоб прекратить)
		if (Game_Statistic.Skill_8_Effect == 8) { 
            Game_Statistic.Skill_8_Effect = 6;
            SU_8.StopSkill_8();
        }

		if (Game_Statistic.Skill_8_Effect == 6) {
			BackIcon.color = Color.yellow;
			// Skill_6_Effect grows with each use instead of being set: 0.05 per use, or 0.1 with
			// skill 8 claimed, so three plain uses starting from 1.0 give 1.15. It is persisted at
			// once, and StopSkill_6 does not reset it.
			Game_Statistic.Skill_6_Effect += 0.1f;
		} else {
			BackIcon.color = Color.green;
			Game_Statistic.Skill_6_Effect += 0.05f;
		}

		ObscuredPrefs.SetDouble ("Skill_6_Effect", Game_Statistic.Skill_6_Effect);

        foreach (GameObject unit in GS.AllUnits) {
            unit.GetComponent<Units>().CheckDamage();
        }

        GS.DpsCheck(GS.AllUnits[1]);

		Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
		Game_Statistic.LastSkill = 6;
		ObscuredPrefs.SetInt ("LastSkill", 6);
		
		Game_Statistic.Camera.GetComponent<Game_Statistic> ().Save ();
	}

	public void UseSkill_7(){
		TextTime.color = Color.yellow;
		BackIcon.color = Color.green;
		collider.enabled = false;
		
		Game_Statistic.Current_Timer_Skill_7 = Game_Statistic.Default_Reload_Skill_7 * Game_Statistic.Talant_18_number;
		Game_Statistic.UseSkill_Current_7 = 30f + (float)Game_Statistic.Talant_24_number;
		Game_Statistic.Skill_Active_7 = true;

		// проверка 8 скилла активен или нет (чтоб прекратить)
		if (Game_Statistic.Skill_8_Effect == 8) { 
            Game_Statistic.Skill_8_Effect = 7;
            SU_8.StopSkill_8();
        }

		// Skill_7_Effect is 6 with skill 8 claimed, otherwise 3, and returns to 1 on stop; only
		// Unit_1 is passed to DpsCheck after the change.
		if (Game_Statistic.Skill_8_Effect == 7) {
			BackIcon.color = Color.yellow;
			Game_Statistic.Skill_7_Effect = 6;
		} else {
			BackIcon.color = Color.green;
			Game_Statistic.Skill_7_Effect = 3;
		}

        GS.DpsCheck(GS.Unit_1.gameObject);

		Game_Statistic.PrelastSkill = Game_Statistic.LastSkill;
		Game_Statistic.LastSkill = 7;
		ObscuredPrefs.SetInt ("LastSkill", 7);
		
		Game_Statistic.Camera.GetComponent<Game_Statistic> ().Save ();
	}

	/// <summary>
	/// Only arms skill 8: it starts no timer and does not save. The next skill from 1 to 7, or
	/// skill 9, used while Skill_8_Effect is 8 consumes it and calls StopSkill_8.
	/// </summary>
	public void UseSkill_8(){
		collider.enabled = false;
		
		BackIcon.color = Color.green;
		
		Game_Statistic.Skill_8_Effect = 8;
	}

	/// <summary>
	/// Skill 9 acts on earlier skills. It does not update LastSkill, so LastSkill still names the
	/// skill used before it.
	/// </summary>
	public void UseSkill_9(){
		collider.enabled = false;
		
		Game_Statistic.Current_Timer_Skill_9 = Game_Statistic.Default_Reload_Skill_9 * Game_Statistic.Talant_18_number;
		Game_Statistic.UseSkill_Current_9 = 0;
		Game_Statistic.Skill_Active_9 = true;

		// Subtracts 3600 from the reload timer of the most recent skill; any LastSkill outside 1
		// to 7 matches no case and changes nothing.
		switch (Game_Statistic.LastSkill) { // применitm на предыдущий скилл действие этого
		case 1:
			Game_Statistic.Current_Timer_Skill_1 -= 3600f;
			break;
		
		case 2:
			Game_Statistic.Current_Timer_Skill_2 -= 3600f;
			break;

		case 3:
			Game_Statistic.Current_Timer_Skill_3 -= 3600f;
			break;

		case 4:
			Game_Statistic.Current_Timer_Skill_4 -= 3600f;
			break;

		case 5:
			Game_Statistic.Current_Timer_Skill_5 -= 3600f;
			break;

		case 6:
			Game_Statistic.Current_Timer_Skill_6 -= 3600f;
			break;

		case 7:
			Game_Statistic.Current_Timer_Skill_7 -= 3600f;
			break;
		}

		// With skill 8 armed, skill 9 stops skill 8 and applies the same cut to PrelastSkill, so
		// each of the two latest skills loses 3600.
		if (Game_Statistic.Skill_8_Effect == 8) { // проверка 8 скилла активен или нет (чтоб прекратить)
			SU_8.StopSkill_8();

            switch (Game_Statistic.PrelastSkill) {
            case 1:
                Game_Statistic.Current_Timer_Skill_1 -= 3600f;
                break;

            case 2:
                Game_Statistic.Current_Timer_Skill_2 -= 3600f;
                break;

            case 3:
                Game_Statistic.Current_Timer_Skill_3 -= 3600f;
                break;

            case 4:
                Game_Statistic.Current_Timer_Skill_4 -= 3600f;
                break;

            case 5:
                Game_Statistic.Current_Timer_Skill_5 -= 3600f;
                break;

            case 6:
                Game_Statistic.Current_Timer_Skill_6 -= 3600f;
                break;

            case 7:
                Game_Statistic.Current_Timer_Skill_7 -= 3600f;
                break;
            }
		}

		Game_Statistic.Camera.GetComponent<Game_Statistic> ().Save ();
	}










	/// <summary>
	/// Stop methods reverse the use: white text, gray icon, inactive flag, Skill_8_Effect back to 0
	/// and the stored timer zeroed; skill 1 also stops and hides its hit animation.
	/// </summary>
	public void StopSkill_1(){
		TextTime.color = Color.white;
		
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		
		Game_Statistic.Skill_Active_1 = false;

		Skill_1_Hit.animation.Stop ();
		NGUITools.SetActive(Skill_1_Hit, false);
		Game_Statistic.Skill_8_Effect = 0;

		ObscuredPrefs.SetFloat ("Current_Timer_Skill_1", 0);
		
	}

	public void StopSkill_2(){
		// The effect is reset to 1 before the units recheck damage, so the recheck sees the reset
		// value.
		Game_Statistic.Skill_2_Effect = 1;
        foreach (GameObject unit in GS.AllUnits) {
            unit.GetComponent<Units>().CheckDamage();
        }

        GS.DpsCheck(GS.AllUnits[1]);

		TextTime.color = Color.white;
		
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		Game_Statistic.Skill_Active_2 = false;
		Game_Statistic.Skill_8_Effect = 0;


		ObscuredPrefs.SetFloat ("Current_Timer_Skill_2", 0);
	}

	public void StopSkill_3(){
		// Resets to 0, unlike the 1 used for skills 2, 4 and 7.
		Game_Statistic.Skill_3_Effect = 0;
		
		TextTime.color = Color.white;
		
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		Game_Statistic.Skill_Active_3 = false;
		Game_Statistic.Skill_8_Effect = 0;

		ObscuredPrefs.SetFloat ("Current_Timer_Skill_3", 0);
	}

	public void StopSkill_4(){
		Game_Statistic.Skill_4_Effect = 1;
		
		TextTime.color = Color.white;
		
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		Game_Statistic.Skill_Active_4 = false;
		Game_Statistic.Skill_8_Effect = 0;

		ObscuredPrefs.SetFloat ("Current_Timer_Skill_4", 0);
	}

	public void StopSkill_5(){
		Gold.color = Color.white;
		
		TextTime.color = Color.white;
		
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		Game_Statistic.Skill_Active_5 = false;
		Game_Statistic.Skill_8_Effect = 0;

		ObscuredPrefs.SetFloat ("Current_Timer_Skill_5", 0);
	}

	public void StopSkill_6(){
		TextTime.color = Color.white;
		
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		Game_Statistic.Skill_Active_6 = false;
		Game_Statistic.Skill_8_Effect = 0;

		ObscuredPrefs.SetFloat ("Current_Timer_Skill_6", 0);
	}

	public void StopSkill_7(){
		Game_Statistic.Skill_7_Effect = 1;
        // DpsCheck runs after the reset, so Unit_1 is checked against the reset Skill_7_Effect.
        GS.DpsCheck(GS.Unit_1.gameObject);
	
		TextTime.color = Color.white;
		
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		Game_Statistic.Skill_Active_7 = false;
		Game_Statistic.Skill_8_Effect = 0;

		ObscuredPrefs.SetFloat ("Current_Timer_Skill_7", 0);
	}



	public void StopSkill_8(){
		
		TextTime.color = Color.white;
		
		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		// Stopping skill 8 starts its reload and sets WaitRestoreSkill_8; Skill_8_Effect keeps
		// whatever value the caller left in it.
		Game_Statistic.Current_Timer_Skill_8 = Game_Statistic.Default_Reload_Skill_8 * Game_Statistic.Talant_18_number;
		Game_Statistic.WaitRestoreSkill_8 = true;
		
		ObscuredPrefs.SetFloat ("Current_Timer_Skill_8", 0);

		Game_Statistic.Camera.GetComponent<Game_Statistic> ().Save ();
	}


	public void StopSkill_9(){

		TextTime.color = Color.white;

		BackIcon.color = Game_Statistic.defaultgraySkillBack;
		
		Game_Statistic.Skill_Active_9 = false;
		Game_Statistic.Skill_8_Effect = 0;
		
		ObscuredPrefs.SetFloat ("Current_Timer_Skill_9", 0);
	}
}
