/*
 * Holds four global on/off switches, loaded from ObscuredPrefs with a default of true and toggled
 * by buttons. Each instance's number, 1 to 4, chooses which switch its Awake loads and which label
 * it shows. The switches are static, so every instance and other classes such as MoneyFall see the
 * same value. Each toggle flips its switch, stores it and sets the label's localization key to On
 * or Off.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Settings : MonoBehaviour
{	
		public ObscuredInt number;
		/// <summary>
		/// Shared by all instances; MoneyFall reads Switch_GoldText before showing coin amounts.
		/// </summary>
		public static ObscuredBool Switch_Monster, Switch_Purchase, Switch_Critical, Switch_GoldText;
		public UILabel Text_switch;
		
		void Awake()
		{
				// A number outside 1 to 4 loads nothing and leaves the label as it is.
				if(number == 1){
			Switch_Monster = ObscuredPrefs.GetBool("Switch_Monster", true);
			if(Switch_Monster == false){
			Text_switch.GetComponent<UILocalize>().key = "Off";
			} else {
			Text_switch.GetComponent<UILocalize>().key = "On";
			}
			// OnLocalize reapplies the text for the key just set.
			Text_switch.GetComponent<UILocalize>().OnLocalize();
			} else if(number == 2) {
			Switch_Purchase = ObscuredPrefs.GetBool("Switch_Purchase", true);
			if(Switch_Purchase == false){
			Text_switch.GetComponent<UILocalize>().key = "Off";
			} else {
			Text_switch.GetComponent<UILocalize>().key = "On";				
			}
			Text_switch.GetComponent<UILocalize>().OnLocalize(); 
			} else if(number == 3) {
			Switch_Critical = ObscuredPrefs.GetBool("Switch_Critical", true);
			if(Switch_Critical == false){
			Text_switch.GetComponent<UILocalize>().key = "Off";
			} else {
			Text_switch.GetComponent<UILocalize>().key = "On";					
			}
			Text_switch.GetComponent<UILocalize>().OnLocalize(); 
			} else if(number == 4)
			{
			Switch_GoldText = ObscuredPrefs.GetBool("Switch_GoldText", true);
			if(Switch_GoldText == false){
			Text_switch.GetComponent<UILocalize>().key = "Off";
			} else {
			Text_switch.GetComponent<UILocalize>().key = "On";					
			}
			Text_switch.GetComponent<UILocalize>().OnLocalize(); 
			}
		}
		
		/// <summary>
		/// The toggles do not check number, so each must be wired to a button whose instance has
		/// the Text_switch for that same switch.
		/// </summary>
		public void MonsterSwitch()
		{
			if(Switch_Monster == false){
					Switch_Monster = true;
					ObscuredPrefs.SetBool("Switch_Monster", true);
					Text_switch.GetComponent<UILocalize>().key = "On";
					} else {
					Switch_Monster = false;
					ObscuredPrefs.SetBool("Switch_Monster", false);
					Text_switch.GetComponent<UILocalize>().key = "Off";
					}
			Text_switch.GetComponent<UILocalize>().OnLocalize(); 
		}
		
		public void PurchaseSwitch()
		{
			if(Switch_Purchase == false){
					Switch_Purchase = true;
					ObscuredPrefs.SetBool("Switch_Purchase", true);
					Text_switch.GetComponent<UILocalize>().key = "On";
					} else {
					Switch_Purchase = false;
					ObscuredPrefs.SetBool("Switch_Purchase", false);
					Text_switch.GetComponent<UILocalize>().key = "Off";
					}
			Text_switch.GetComponent<UILocalize>().OnLocalize(); 
		}
		
		public void CriticalSwitch()
		{
			if(Switch_Critical == false){
					Switch_Critical = true;
					ObscuredPrefs.SetBool("Switch_Critical", true);
					Text_switch.GetComponent<UILocalize>().key = "On";
					} else {
					Switch_Critical = false;
					ObscuredPrefs.SetBool("Switch_Critical", false);
					Text_switch.GetComponent<UILocalize>().key = "Off";
					}
			Text_switch.GetComponent<UILocalize>().OnLocalize(); 
		}
		
		   		public void GoldTextSwitch()
		{
			// Same flip as MonsterSwitch; it affects coin amount labels from the next DestroyMoney
			// onward.
			if(Switch_GoldText == false) {
					Switch_GoldText = true;
					ObscuredPrefs.SetBool("Switch_GoldText", true);
					Text_switch.GetComponent<UILocalize>().key = "On";
					} else {
					Switch_GoldText = false;
					ObscuredPrefs.SetBool("Switch_GoldText", false);
					Text_switch.GetComponent<UILocalize>().key = "Off";
					}
			Text_switch.GetComponent<UILocalize>().OnLocalize(); 
		}
}
