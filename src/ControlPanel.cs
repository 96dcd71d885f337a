/*
 * Shows and hides one UI panel and keeps shared screen state in step with it. OpenPanel activates
 * the assigned Panel, records it in Game_Statistic.OpenPanel, sends the particle camera behind the
 * UI, and fills in text that depends on which panel it is. ClosePanel reads that recorded panel to
 * decide how to restore things, so it expects OpenPanel to have run first.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ControlPanel : MonoBehaviour {

	
	public Camera ParticleCamera;
	public Camera BlessCamera;
	public GameObject Panel;
	public GameObject Panel_after_resetBless;
	public GameObject Info_Restart_Text;
	public GameObject Cannot_Restart_Text;
	public UILabel Text_CrystalSoul;
	public UILabel Text_id;
	public UILabel UnusedBless;
	public UILabel Text_Buy;
	public UILabel Text_Accept_Restart;
	public UILabel Text_Cost_1;
	public UILabel Text_Cost_2;
	public UILabel Text_Cost_3;
	public UILabel Text_Cost_4;
	public UILabel Text_Cost_5;
	public UILabel Text_Cost_11;
	public UILabel Text_Cost_12;
	public UILabel Text_Cost_13;
	public UILabel Text_Cost_14;
	public UILabel Text_Cost_15;
	public GameObject Father;
	public GameObject Check;
	public GameObject BuyInfo;
	/// <summary>
	/// Off-screen spot where a closed panel is parked before it is deactivated.
	/// </summary>
	Vector3 ClosePosition = new Vector3(1660,900,0);



	
  
	/// <summary>
	/// Both cameras are looked up by tag, so each tag must exist in the scene when this object
	/// wakes.
	/// </summary>
	void Awake(){
		ParticleCamera = GameObject.FindGameObjectWithTag("CameraParticle").GetComponent<Camera>();
		BlessCamera = GameObject.FindGameObjectWithTag("CameraBless").GetComponent<Camera>();
	}

	
	public void OpenPanel(){
		ParticleCamera.depth = -1f;
		NGUITools.SetActive(Panel,true);
		Game_Statistic.OpenPanel = Panel;

		// The bless-reset panel leaves money visible. It also needs a BlessIcon component on this
		// same GameObject to find the unit being reset.
		if(Panel.name != "Panel_Info_Bless_Reset"){
			Game_Statistic.HideMoney = true;
			foreach(GameObject hideMoney in GameObject.FindGameObjectsWithTag("Money")){
				hideMoney.renderer.sortingOrder = (0);
			}
		} else {
			Game_Statistic.Camera.GetComponent<Game_Statistic>().CheckTextBlessCost();
			Game_Statistic.UnitForResetBless = this.GetComponent<BlessIcon>().Father;
		}
	
		Panel.transform.localPosition = new Vector3(0,0,0);
		if(Panel.name == "Panel_Info_Restart"){
			int cs = (int)Game_Statistic.Earned_Crystal;
			if(Localization.language == "Russian") {
				// The format groups thousands, so 12345 shows as "12,345" with the current
				// culture's separator.
				Text_CrystalSoul.text = "получите " + string.Format("{0:#,###0}",cs) + " звёзд.";
			} else {
				Text_CrystalSoul.text = "get " + string.Format("{0:#,###0}",cs) + " stars.";
			}


			// When a restart is not allowed, the info text is swapped for the refusal text and the
			// accept label turns red.
			if(Game_Statistic.CanRestart == false){
				NGUITools.SetActive(Info_Restart_Text,false);
				NGUITools.SetActive(Cannot_Restart_Text,true);
				Text_Accept_Restart.color = Color.red;
			} else {
				NGUITools.SetActive(Info_Restart_Text,true);
				NGUITools.SetActive(Cannot_Restart_Text,false);
				Text_Accept_Restart.color = Color.white;
			}

		} else if(Panel.name == "Panel_Info_About") {
			Text_id.text = "id: " + Flurry.id_flurry;

		} else if(Panel.name == "Panel_Info_Bless") {
			BlessCamera.enabled = true;
			if(Game_Statistic.Free_Bless > 0) {
				Text_Buy.color = Color.green;
			} else {
				Text_Buy.color = Color.red;
			}
			int bl = (int)Game_Statistic.Free_Bless;
			UnusedBless.text = string.Empty + string.Format("{0:#,###0}",bl);
		} else if(Panel.name == "Panel_BuyCrystal") {
			Game_Statistic.Camera.GetComponent<Game_Statistic>().CheckCrystalBuyText();
		} else if(Panel.name == "Panel_BuyBless") {
			Game_Statistic.Camera.GetComponent<Game_Statistic>().CheckCrystalBuyText();
		}
	}
	
	/// <summary>
	/// Deactivates this component's own GameObject, not the Panel field, after restoring camera
	/// depth.
	/// </summary>
	public void ClosePanel(){
		ParticleCamera.depth = 1f;
		if(Game_Statistic.OpenPanel.name == "Panel_Info_Bless") {
			BlessCamera.enabled = false;
		}
		// Bless-reset and buy-bless panels sit on top of another panel. Closing them keeps money
		// hidden and marks Panel_after_resetBless as the open panel instead of clearing it.
		if(Game_Statistic.OpenPanel.name != "Panel_Info_Bless_Reset" && Game_Statistic.OpenPanel.name != "Panel_BuyBless") {
			Game_Statistic.HideMoney = false;
			foreach(GameObject hideMoney in GameObject.FindGameObjectsWithTag("Money")){
				hideMoney.renderer.sortingOrder = (5);
			}
			Game_Statistic.OpenPanel = null;
		} else {
			Game_Statistic.OpenPanel = Panel_after_resetBless;
		}

		gameObject.transform.localPosition = ClosePosition;
		NGUITools.SetActive(gameObject,false);
	}
	
	
	
	
}
