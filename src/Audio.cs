/*
 * Keeps the global sound on/off setting, saved under the Sound key and defaulting to on. Awake
 * applies it to AudioListener.volume and the label. AudioSwitch flips it, saves it and relabels.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Audio : MonoBehaviour {

	public static ObscuredBool Sound;
	public UILabel Text_switch;
		
	void Awake () {
	Sound = ObscuredPrefs.GetBool("Sound",true);
		if(!Sound){
			AudioListener.volume=0;
			Text_switch.GetComponent<UILocalize>().key="Off";
		}
		else{
			Text_switch.GetComponent<UILocalize>().key="On";
		}
		// Setting key alone does not redraw the label; OnLocalize applies it.
		Text_switch.GetComponent<UILocalize>().OnLocalize();
	}
	
		
	public void AudioSwitch(){
		if(!Sound){
			Sound=true;
			AudioListener.volume=1;
			ObscuredPrefs.SetBool("Sound",true);
			Text_switch.GetComponent<UILocalize>().key="On";
		}
		else{
			Sound =false;
			AudioListener.volume=0;
			ObscuredPrefs.SetBool("Sound",false);
			Text_switch.GetComponent<UILocalize>().key="Off";
		}
		Text_switch.GetComponent<UILocalize>().OnLocalize();
	}
}
