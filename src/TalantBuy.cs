/*
 * Spends crystals on the talent held in the static Father and applies that talent's effect.
 * BuyTalant takes one of two paths. A talent at Level 0 is a locked slot, unlocked at the shared,
 * doubling Talant_Cost_Slot. An owned talent is upgraded at its TotalCost. Both paths then raise
 * the level, move the cost from Crystal to UsedCrystal, save everything through ObscuredPrefs and
 * call TalantActivate, which picks a case by Father.Number to update one Game_Statistic bonus and
 * rewrite that talent's labels. Father must be assigned before any call, and the level must
 * already be raised when TalantActivate runs, because its maximum check reads the new level.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class TalantBuy : MonoBehaviour {
	/// <summary>
	/// Label that shows the crystal balance again after every purchase.
	/// </summary>
	public UILabel CrystalValue;
	/// <summary>
	/// Static, so one talent is the target for every TalantBuy instance at once; whatever opens a
	/// talent must assign it before BuyTalant or TalantActivate runs, since both use it without a
	/// null check.
	/// </summary>
	public static Talants Father;
	/// <summary>
	/// Purchase sounds played in turn by CrystalNumber, which runs from 0 to 6, so this array needs
	/// at least seven entries.
	/// </summary>
	public GameObject[] sound_crystal;


	/// <summary>
	/// Index of the next purchase sound; after each purchase it goes up by one, and after 6 it
	/// wraps back to 0.
	/// </summary>
	public ObscuredInt CrystalNumber;
	Game_Statistic GS;

	void Awake () {
		// Caches the Game_Statistic instance for its instance members (DpsCheck, units, reset
		// button); Game_Statistic.Camera must already be assigned when this Awake runs.
		GS=Game_Statistic.Camera.GetComponent<Game_Statistic>();
	}
	
	
	
	/// <summary>
	/// Both paths end the same way: persist the new balance and level, refresh cost, apply the
	/// effect, play a sound, colour the button and unlock talent reset. If the balance is short,
	/// neither path changes anything.
	/// </summary>
	public  void BuyTalant(){
		// Level 1 or above means the talent is owned and this is an upgrade; Level 0 goes to the
		// slot-unlock path below.
		if(Father.Level>=1){
			// Being exactly equal to the cost is enough, so the balance can drop to zero.
			if(Game_Statistic.Crystal>=Father.TotalCost){
				Father.Level++;
				Father.Text_Level.text   =""+ Father.Level;
				Father.GetComponent<Talants>().Talant_Sprite.color=Color.white;
				// Moving the same amount from Crystal into UsedCrystal leaves their sum unchanged
				// by any purchase.
				Game_Statistic.Crystal-=Father.TotalCost;
				Game_Statistic.UsedCrystal+=Father.TotalCost;
				int int_Crystal=Game_Statistic.Crystal;
				// Group separators come from the current culture; for example, 12345 shows as
				// 12,345 where commas are used.
				CrystalValue.text=""+string.Format("{0:#,###0}", int_Crystal);
				// Saved right after the in-memory change, so a reload restores the balance, the
				// spent total and the level under "Talant_Lvl_" plus the talent number.
				ObscuredPrefs.SetInt("Crystal",Game_Statistic.Crystal);
				ObscuredPrefs.SetInt("UsedCrystal",Game_Statistic.UsedCrystal);
				ObscuredPrefs.SetInt("Talant_Lvl_"+Father.Number,Father.Level);
				// CheckCost runs after the level is raised; the TotalCost it leaves is what the
				// colour check below compares against.
				Father.CheckCost();
				// Must follow Level++, because TalantActivate compares the raised level with
				// MaximumLevel to choose between a preview and the maximum text.
				TalantActivate();
				sound_crystal[CrystalNumber].audio.Play();
				// Cycles through sounds 0,1,…,6,0, so consecutive purchases play different clips.
				if(CrystalNumber<6){
					CrystalNumber++;
				}
				else{
					CrystalNumber=0;
				}

				// Green when the balance still covers the next upgrade, red otherwise.
				if(Game_Statistic.Crystal>=Father.TotalCost){
					Father.Text_Open.color=Color.green;
				}
				else{
					Father.Text_Open.color=Color.red;
				}
				// Only the first purchase gets past this test; after that the flag is saved as
				// true, and the reset button's collider and text stay enabled.
				if(!Game_Statistic.CanResetTalants){
					Game_Statistic.CanResetTalants=true;
					ObscuredPrefs.SetBool("CanResetTalants",true);
					GS.ResetTalantsButton.collider.enabled=true;
					GS.Text_Reset_Talants.color=Color.white;

				}

			}
		}
		else if(Game_Statistic.Crystal>=Game_Statistic.Talant_Cost_Slot){
			// Reached only for a Level 0 slot; the button caption switches to its upgrade wording,
			// Russian when the language is Russian and English otherwise.
			if(Localization.language=="Russian"){
				Father.Text_Open.text="Улучшить";
			}
			else{
				Father.Text_Open.text="Upgrade";
			}
			// Takes the slot from 0 to 1, so later presses use the upgrade path.
			Father.Level++;
			Father.Text_Level.text   =""+ Father.Level;
			Father.GetComponent<Talants>().Talant_Sprite.color=Color.white;
			// Same Crystal-to-UsedCrystal transfer as the upgrade path, but at the slot price.
			Game_Statistic.Crystal-=Game_Statistic.Talant_Cost_Slot;
			Game_Statistic.UsedCrystal+=Game_Statistic.Talant_Cost_Slot;
			int int_Crystal=Game_Statistic.Crystal;
			CrystalValue.text=""+string.Format("{0:#,###0}", int_Crystal);
			// The slot price is doubled for the next slot before it is saved; the green/red check
			// below uses this talent's upgrade price, which the button now offers.
			Game_Statistic.Talant_Cost_Slot=Game_Statistic.Talant_Cost_Slot*2;
			// For example, unlocking at 1,000 leaves 2,000 stored here, so every later slot,
			// whichever talent it belongs to, costs twice the one before.
			ObscuredPrefs.SetInt("Talant_Cost_Slot",Game_Statistic.Talant_Cost_Slot);
			ObscuredPrefs.SetInt("Crystal",Game_Statistic.Crystal);
			ObscuredPrefs.SetInt("UsedCrystal",Game_Statistic.UsedCrystal);
			ObscuredPrefs.SetInt("Talant_Lvl_"+Father.Number,Father.Level);
			Father.CheckCost();
			TalantActivate();
			sound_crystal[CrystalNumber].audio.Play();
			if(CrystalNumber<6){
				CrystalNumber++;
			}
			else{
				CrystalNumber=0;
			}
			
			if(Game_Statistic.Crystal>=Father.TotalCost){
				Father.Text_Open.color=Color.green;
			}
			else{
				Father.Text_Open.color=Color.red;
			}
			if(!Game_Statistic.CanResetTalants){
				Game_Statistic.CanResetTalants=true;
				ObscuredPrefs.SetBool("CanResetTalants",true);
				GS.ResetTalantsButton.collider.enabled=true;
				GS.Text_Reset_Talants.color=Color.white;
				
			}
		}
	}
	/// <summary>
	/// Applies one level's step for talent Father.Number; any number outside 1 to 24 matches no
	/// case and changes nothing. Each case adds its step to a static Game_Statistic value, saves it
	/// under "Talant_N_number", then writes the current value and a preview one step ahead, or the
	/// maximum text when Level equals MaximumLevel.
	/// </summary>
	public void TalantActivate(){
		switch(Father.Number){
			case 1:
			{
				Game_Statistic.Talant_1_number+=0.05f;
				ObscuredPrefs.SetFloat("Talant_1_number", Game_Statistic.Talant_1_number);

				// Multipliers are shown as (value − 1) × 100, rounded; a value of 1.15 shows as
				// +15% and its preview 1.20 as +20%.
				Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_1_number-1)*100))+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text="+"+ string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_1_number+0.05f-1)*100))+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 2:
			{
				Game_Statistic.Talant_2_number+=0.2f;
				ObscuredPrefs.SetFloat("Talant_2_number", Game_Statistic.Talant_2_number);
				// DPS is recomputed via Unit_1 right after the multiplier changes, so the
				// displayed DPS includes the new step.
				GS.DpsCheck(GS.Unit_1.gameObject);
			


				Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_2_number-1)*100))+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_2_number+0.2f-1)*100))+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 3:
			{
				// The step gets smaller as the value grows: 0.05 below 2, 0.04 from 2 up to 2.8,
				// then 0.03. For example, 1.98 becomes 2.03, because the test uses the old value.
				if(Game_Statistic.Talant_3_number<2){
					Game_Statistic.Talant_3_number+=0.05f;
				}
				else if(Game_Statistic.Talant_3_number<2.8){
					Game_Statistic.Talant_3_number+=0.04f;
				}
				else{
					Game_Statistic.Talant_3_number+=0.03f;
				}
					ObscuredPrefs.SetFloat("Talant_3_number", Game_Statistic.Talant_3_number);
			

				Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_3_number-1)*100))+"%";
				if(Father.Level != Father.MaximumLevel){
					// The preview step is chosen from the already-raised value; after 2.03 it adds
					// 0.04, so the labels read +103% and +107%.
					if(Game_Statistic.Talant_3_number<2){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_3_number+0.05f-1)*100))+"%";
					}
					else if(Game_Statistic.Talant_3_number<2.8){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_3_number+0.04f-1)*100))+"%";
					}
					else{
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_3_number+0.03f-1)*100))+"%";
					}
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 4:
			{
				Game_Statistic.Talant_4_number+=0.2f;
				// The idle gold bonus is copied from the multiplier on each purchase, so the two
				// always match after an upgrade.
				Game_Statistic.Talant4_BonusGoldIdle=Game_Statistic.Talant_4_number; 
				ObscuredPrefs.SetFloat("Talant_4_number", Game_Statistic.Talant_4_number);

				Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_4_number-1)*100))+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text="+"+ string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_4_number+0.2f-1)*100))+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 5:
			{
				// With a 0.5 step, a value of 1.5 shows +50% and the preview shows +100%.
				Game_Statistic.Talant_5_number+=0.5f;
				ObscuredPrefs.SetFloat("Talant_5_number", Game_Statistic.Talant_5_number);
	
				Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_5_number-1)*100))+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text="+"+ string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_5_number+0.5f-1)*100))+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 6:
			{
				Game_Statistic.Talant_6_number+=0.25f;
				ObscuredPrefs.SetFloat("Talant_6_number", Game_Statistic.Talant_6_number);

				// The raw float is printed without rounding or format, so 0.75 shows as "+0.75%"
				// and its preview as "+1%".
				Father.Text_CurrentLevelPercent.text="+"+Game_Statistic.Talant_6_number+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text="+"+(Game_Statistic.Talant_6_number+0.25f)+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 7:
			{
				// Stored as a flat amount of seconds, printed as is; 15 shows "+15 seconds." with
				// a preview of "+20 seconds."
				Game_Statistic.Talant_7_number+=5;
				ObscuredPrefs.SetFloat("Talant_7_number", Game_Statistic.Talant_7_number);


				if(Localization.language=="Russian"){
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_7_number)+" секунд.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_7_number+5)+" секунд.";
					}
					else{
						Father.Text_NextLevelPercent.text="Максимум.";
					}
				}
				else{
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_7_number)+" seconds.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_7_number+5)+" seconds.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
					}
			break;
			}
			case 8:
			{
				Game_Statistic.Talant_8_number+=2;
				ObscuredPrefs.SetFloat("Talant_8_number", Game_Statistic.Talant_8_number);
                // Only units with a BlessLevel above 0 refresh their bless view; the others are
                // skipped.
                foreach (GameObject GM in GS.AllUnits) {
                    if (GM.GetComponent <Units> ().BlessLevel>0) {
                        GM.GetComponent <Units> ().ChangeBlessView();
               
                    }
                }
				// A flat percentage shown directly, not through the (value − 1) × 100 conversion.
				Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_8_number)+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text="+"+ string.Format("{0:#,###0}",Game_Statistic.Talant_8_number+2)+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 9:
			{
				Game_Statistic.Talant_9_number-=0.02f;
				ObscuredPrefs.SetFloat("Talant_9_number", Game_Statistic.Talant_9_number);
	
				// A decreasing multiplier shown with no "+", since the result carries its own
				// minus sign; 0.96 shows "-4%" and the preview "-6%".
				Father.Text_CurrentLevelPercent.text=""+System.Math.Round ((Game_Statistic.Talant_9_number-1)*100)+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text=System.Math.Round ((Game_Statistic.Talant_9_number-0.02f-1)*100)+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 10:
			{
				Game_Statistic.Talant_10_number+=0.2f;
				ObscuredPrefs.SetFloat("Talant_10_number", Game_Statistic.Talant_10_number);
				// The treasure chance is overwritten with the talent's value, shown with at most
				// one decimal; "#.#" has no zero placeholder, so 0.4 prints as ".4".
				Game_Statistic.Chanse_treasure=Game_Statistic.Talant_10_number;
				Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#.#}",(float)Game_Statistic.Talant_10_number)+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text="+"+ string.Format("{0:#.#}",Game_Statistic.Talant_10_number+0.2f)+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 11:
			{
				Game_Statistic.Talant_11_number+=0.2f;
				// The stored value always grows, but the idle DPS bonus and the DPS recheck apply
				// only while Talant_idle_dps is set.
				if(Game_Statistic.Talant_idle_dps){
					Game_Statistic.Talant_11_BonusDPSIdle=Game_Statistic.Talant_11_number;
					GS.DpsCheck(GS.AllUnits[1] as GameObject);
				}
				ObscuredPrefs.SetFloat("Talant_11_number", Game_Statistic.Talant_11_number);
	
				Father.Text_CurrentLevelPercent.text="+"+ string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_11_number-1)*100))+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text="+"+ string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_11_number+0.2f-1)*100))+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 12:
			{
				Game_Statistic.Talant_12_number+=0.1f;
				ObscuredPrefs.SetFloat("Talant_12_number", Game_Statistic.Talant_12_number);
					
				// Every unit recomputes its damage before the single DpsCheck call.
				foreach (GameObject GM in GS.AllUnits) {
					GM.GetComponent<Units>().CheckDamage();
				}     
					GS.DpsCheck(GS.AllUnits[1] as GameObject);

				Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_12_number-1)*100))+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text="+"+ string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_12_number+0.1f-1)*100))+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 13:
			{
				// The reward is 512 × 5^(Level − 1), rebuilt from the level each time rather than
				// added up; Level 3 gives 512 × 25 = 12,800, and the preview shows 64,000.
				int GoldBuy =512;
				for (int i=1;i<Father.Level;i++){
					GoldBuy*=5;
				}
				Game_Statistic.Talant_13_number = GoldBuy;
				// Computed as an int but saved and kept as a float.
				ObscuredPrefs.SetFloat("Talant_13_number", Game_Statistic.Talant_13_number);

				if(Localization.language=="Russian"){
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",(int)Game_Statistic.Talant_13_number)+" золота.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",(int)Game_Statistic.Talant_13_number*5)+" золота.";
					}
					else{
						Father.Text_NextLevelPercent.text="Максимум.";
					}
				}
				else{
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",(int)Game_Statistic.Talant_13_number)+" gold.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",(int)Game_Statistic.Talant_13_number*5)+" gold.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 14:
			{
				Game_Statistic.Talant_14_number-=1;
				ObscuredPrefs.SetFloat("Talant_14_number", Game_Statistic.Talant_14_number);
				// Control.BuyTalant14 is called only after the lowered value is stored and saved.
				Game_Statistic.Camera.GetComponent<Control>().BuyTalant14();

				if(Localization.language=="Russian"){
					// The subtraction happens before the text is appended, since + runs left to
					// right; a value of 8 shows "-2" plus the word for monsters, and the preview
					// shows "-3".
					Father.Text_CurrentLevelPercent.text=Game_Statistic.Talant_14_number-10+" монстров.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text=Game_Statistic.Talant_14_number-1-10+" монстров.";
					}
					else{
						Father.Text_NextLevelPercent.text="Максимум.";
					}
				}
				else{
					Father.Text_CurrentLevelPercent.text=Game_Statistic.Talant_14_number-10+" monsters.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text=Game_Statistic.Talant_14_number-1-10+" monsters.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 15:
			{
				Game_Statistic.Talant_15_number-=0.02f;
				ObscuredPrefs.SetFloat("Talant_15_number", Game_Statistic.Talant_15_number);
				foreach (GameObject GM in GS.AllUnits) {
					// Each unit's cost label is rebuilt from its own Cost times the new
					// multiplier, through DoubleToText.CheckNumber.
					GM.GetComponent<Units> ().Text_Cost.text = DoubleToText.CheckNumber(GM.GetComponent<Units>().Cost*Game_Statistic.Talant_15_number);  
				}

			
				// Unit_1's cost label is set on its own, with the same formula.
				GS.Unit_1.GetComponent<Units> ().Text_Cost.text=DoubleToText.CheckNumber(GS.Unit_1.GetComponent<Units> ().Cost *Game_Statistic.Talant_15_number);


				Father.Text_CurrentLevelPercent.text=""+System.Math.Round ((Game_Statistic.Talant_15_number-1)*100)+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text=System.Math.Round ((Game_Statistic.Talant_15_number-0.02f-1)*100)+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 16:
			{
				Game_Statistic.Talant_16_number+=0.15f;
				ObscuredPrefs.SetFloat("Talant_16_number", Game_Statistic.Talant_16_number);
				
				// The critical-damage stat label becomes CritDamage times the multiplier, with no
				// decimals.
				GS.Stat_CritDamage.text="x"+string.Format("{0:#,###0}",Game_Statistic.CritDamage*Game_Statistic.Talant_16_number);


				Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_16_number-1)*100))+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text="+"+ string.Format("{0:#,###0}",System.Math.Round ((Game_Statistic.Talant_16_number+0.15f-1)*100))+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 17:
			{
				// Adds one flat percentage point per level, shown directly.
				Game_Statistic.Talant_17_number+=1;
				ObscuredPrefs.SetFloat("Talant_17_number", Game_Statistic.Talant_17_number);
				
				Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_17_number)+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_17_number+1)+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 18:
			{
				Game_Statistic.Talant_18_number-=0.05f;
				ObscuredPrefs.SetFloat("Talant_18_number", Game_Statistic.Talant_18_number);

				// Falls by 0.05 per level; 0.9 shows "-10%" and the preview "-15%".
				Father.Text_CurrentLevelPercent.text=""+System.Math.Round ((Game_Statistic.Talant_18_number-1)*100)+"%";
				if(Father.Level != Father.MaximumLevel){
					Father.Text_NextLevelPercent.text=System.Math.Round ((Game_Statistic.Talant_18_number-0.05f-1)*100)+"%";
				}
				else{
					if(Localization.language=="Russian"){
						Father.Text_NextLevelPercent.text="Максимум.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 19:
			{
				// Adds two seconds per level, shown as whole seconds in the current language.
				Game_Statistic.Talant_19_number+=2;
				ObscuredPrefs.SetFloat("Talant_19_number", Game_Statistic.Talant_19_number);
				
				if(Localization.language=="Russian"){
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_19_number)+" секунд.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_19_number+2)+" секунд.";
					}
					else{
						Father.Text_NextLevelPercent.text="Максимум.";
					}
				}
				else{
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_19_number)+" seconds.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_19_number+2)+" seconds.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 20:
			{
				// Cases 20 to 24 repeat case 19 with their own field and key: +2 per level, and a
				// preview two seconds ahead.
				Game_Statistic.Talant_20_number+=2;
				ObscuredPrefs.SetFloat("Talant_20_number", Game_Statistic.Talant_20_number);

				if(Localization.language=="Russian"){
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_20_number)+" секунд.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_20_number+2)+" секунд.";
					}
					else{
						Father.Text_NextLevelPercent.text="Максимум.";
					}
				}
				else{
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_20_number)+" seconds.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_20_number+2)+" seconds.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 21:
			{
				Game_Statistic.Talant_21_number+=2;
				ObscuredPrefs.SetFloat("Talant_21_number", Game_Statistic.Talant_21_number);

				if(Localization.language=="Russian"){
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_21_number)+" секунд.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_21_number+2)+" секунд.";
					}
					else{
						Father.Text_NextLevelPercent.text="Максимум.";
					}
				}
				else{
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_21_number)+" seconds.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_21_number+2)+" seconds.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 22:
			{
				Game_Statistic.Talant_22_number+=2;
				ObscuredPrefs.SetFloat("Talant_22_number", Game_Statistic.Talant_22_number);

				if(Localization.language=="Russian"){
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_22_number)+" секунд.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_22_number+2)+" секунд.";
					}
					else{
						Father.Text_NextLevelPercent.text="Максимум.";
					}
				}
				else{
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_22_number)+" seconds.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_22_number+2)+" seconds.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 23:
			{
				Game_Statistic.Talant_23_number+=2;
				ObscuredPrefs.SetFloat("Talant_23_number", Game_Statistic.Talant_23_number);

				if(Localization.language=="Russian"){
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_23_number)+" секунд.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_23_number+2)+" секунд.";
					}
					else{
						Father.Text_NextLevelPercent.text="Максимум.";
					}
				}
				else{
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_23_number)+" seconds.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_23_number+2)+" seconds.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
			case 24:
			{
				// The last case; a Father.Number above 24 matches nothing, so nothing is stored or
				// shown.
				Game_Statistic.Talant_24_number+=2;
				ObscuredPrefs.SetFloat("Talant_24_number", Game_Statistic.Talant_24_number);

				if(Localization.language=="Russian"){
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_24_number)+" секунд.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_24_number+2)+" секунд.";
					}
					else{
						Father.Text_NextLevelPercent.text="Максимум.";
					}
				}
				else{
					Father.Text_CurrentLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_24_number)+" seconds.";
					if(Father.Level != Father.MaximumLevel){
						Father.Text_NextLevelPercent.text="+"+string.Format("{0:#,###0}",Game_Statistic.Talant_24_number+2)+" seconds.";
					}
					else{
						Father.Text_NextLevelPercent.text="Maximum.";
					}
				}
			break;
			}
		}
	}
}
