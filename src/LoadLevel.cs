/*
 * On first launch, sets the language from the system language and stores a flag so this choice
 * happens only once; then loads a scene by aspect ratio.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadLevel : MonoBehaviour
{	
	public void Go()
	{	
		Game_Statistic.LanguageSelected = ObscuredPrefs.GetBool("Language_Selected", false);
		if(Game_Statistic.LanguageSelected == false){
		 if(Application.systemLanguage.ToString() == "Russian"){
			Localization.language = "Russian";
		 } else {
			Localization.language = "English";
		 }
		ObscuredPrefs.SetBool("Language_Selected", true);
		}
		
		
		// Ratio times ten, rounded: 1024x768 gives 13, scene 2; 960x640 gives 15 and 1920x1080
		// gives 18, both scene 1.
		double AspectResolution = System.Math.Round(((float)Screen.width / (float)Screen.height) * 10.0f);
		if(AspectResolution == 15.0){
		Application.LoadLevel(1);
		} else if(AspectResolution == 13.0) {
		Application.LoadLevel(2);
		} else {
		Application.LoadLevel(1);
		}
		
	}


}
