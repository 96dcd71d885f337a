/*
 * Button handlers that open external pages and answer the prompt shown in Panel_info_otziv. The
 * three answers share the hiding steps: the panel is moved to (2000, 2000), deactivated, and
 * Game_Statistic.OpenPanel is cleared. They differ in how Timer_Otziv, Time_otziv and the stored
 * "Otziv" value are left.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Link : MonoBehaviour
{
	public void OpenURL_SpeedClicker()
		{
		 Application.OpenURL("market://details?id=com.ElsaRex.Click");
		}
		
	public void VK_Group () {
		
		 Application.OpenURL("https://www.facebook.com/example.group");
	}
	
	public void VK_Author () {
		
		 Application.OpenURL("http://vk.com/example_group");
	}
	
	    public void Otziv_now () {	   
        Application.OpenURL("market://details?id=com.Elnovia.ClickerTanks");
        // Same reset as Otziv_never, done after the page is opened.
        Game_Statistic.Timer_Otziv = 0;
        ObscuredPrefs.SetInt("Otziv", 0);
        Game_Statistic.Camera.GetComponent<Game_Statistic>().Panel_info_otziv.transform.position = new Vector3(2000, 2000, 0);
        Game_Statistic.OpenPanel = null;
        NGUITools.SetActive (Game_Statistic.Camera.GetComponent<Game_Statistic>().Panel_info_otziv, false);
		}
		 
     public void Otziv_not_now () {	 
         Game_Statistic.Camera.GetComponent<Game_Statistic>().OtzivColliderDisable();
          // Unlike the other answers, this keeps the prompt scheduled: Time_otziv is set to 43200
          // and Timer_Otziv to 1, and the stored "Otziv" value is left unchanged.
          Game_Statistic.Time_otziv = 43200;
          Game_Statistic.Timer_Otziv = 1;
          Game_Statistic.Camera.GetComponent<Game_Statistic>().Panel_info_otziv.transform.position = new Vector3(2000, 2000, 0);
              Game_Statistic.OpenPanel = null;
        NGUITools.SetActive (Game_Statistic.Camera.GetComponent<Game_Statistic>().Panel_info_otziv, false);
		}	
		
		      public void Otziv_never () {	   
        Game_Statistic.Timer_Otziv = 0;
        ObscuredPrefs.SetInt("Otziv", 0);
        Game_Statistic.Camera.GetComponent<Game_Statistic>().Panel_info_otziv.transform.position = new Vector3(2000, 2000, 0);
        Game_Statistic.OpenPanel = null;
        NGUITools.SetActive (Game_Statistic.Camera.GetComponent<Game_Statistic>().Panel_info_otziv, false);
		}
}
