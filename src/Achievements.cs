/*
 * Fills and shows a shared achievement panel and grants its reward. OpenPanel needs the camera
 * that Start finds by tag. It drops that camera's depth, records the panel in Game_Statistic and
 * resets every Money sorting order. It then copies this icon and text into the panel. AddReward
 * adds Reward to Game_Statistic.AchBonusDps.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class Achievements : MonoBehaviour {

	public Camera ParticleCamera;
	public GameObject AchPanel;
	public UISprite Ach_Icon;
	public UISprite Icon;
	public UILabel Text_Quest;
	public UILabel Text_Reward;
	public ObscuredString CurrentTextQuest_rus;
	public ObscuredString CurrentTextQuest_eng;	
	public ObscuredString CurrentTextReward_rus;
	public ObscuredString CurrentTextReward_eng;
	public double Reward; 
	public ObscuredBool open;

	// Use this for initialization
	void Start () {
		ParticleCamera = GameObject.FindGameObjectWithTag("CameraParticle").camera;
	}
	
	public void OpenPanel(){
		ParticleCamera.depth=-1;	
		NGUITools.SetActive(AchPanel,true);
		Game_Statistic.OpenPanel=AchPanel;
		Game_Statistic.HideMoney=true;

		GameObject[] Moneys = GameObject.FindGameObjectsWithTag("Money");
		foreach(var item in Moneys){
		  	item.renderer.sortingOrder=0;
		  }
		
		AchPanel.transform.localPosition=Vector3.zero;
		Ach_Icon.spriteName=Icon.spriteName;
		if(open){
			Ach_Icon.color=Color.white;}
		else{
			// When open is false, the copied sprite is darkened and half transparent.
			Ach_Icon.color=new Color(0.15f,0.15f,0.15f,0.5f);
		}
		
		Ach_Icon.MarkAsChanged();
		// Any language other than Russian gets the English texts.
		if(Localization.language=="Russian"){
		Text_Quest.text=CurrentTextQuest_rus;
		Text_Reward.text= CurrentTextReward_rus;
		}else{
			Text_Quest.text=CurrentTextQuest_eng;
			Text_Reward.text=CurrentTextReward_eng;}
	}
	public void AddReward(){
		Game_Statistic.AchBonusDps+=Reward;
	}
}
