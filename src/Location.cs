/*
 * Handles a tap on a location button, identified by NumberLoc, against the shared progress in
 * Game_Statistic. Replaying the current location, advancing to the next one or jumping to another
 * sets the kill target and boss timer. Afterwards the highlight light is moved, the enemy is
 * flagged for resurrection and dropped money is collected. Progress values are written to
 * ObscuredPrefs as they change.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Location : MonoBehaviour
{
 public ObscuredInt NumberLoc;
 public UILabel Text_Level;
 private Game_Statistic GS;
 private Control CTR;
 
 void Awake(){
    GS = Game_Statistic.Camera.GetComponent<Game_Statistic>();
    CTR = Game_Statistic.Camera.GetComponent<Control>();
 }
 
 public void ChangeLocation()
 {
   Game_Statistic.CanCreateTreasure = false;
   if(NumberLoc == Game_Statistic.CurrentLocation){
     // Every fifth location needs one kill within the boss timer; others need Talant_14_number
     // kills, which is 10 after a talent reset.
     if(Game_Statistic.CurrentLocation % 5 == 0){
      Game_Statistic.NeedMonsterKill = 1;
      StartTimer();
     }
     else
     {
      Game_Statistic.NeedMonsterKill = (int)Game_Statistic.Talant_14_number;
      StopTimer();
     }
   }
   else if(NumberLoc == (Game_Statistic.LocationComplete + 2))
   {
    if(Game_Statistic.ReadyToNextLoc == true)
    {
      Game_Statistic.LocationComplete += 1;
      ObscuredPrefs.SetInt("LocationComplete", Game_Statistic.LocationComplete); 
      Game_Statistic.CurrentMonsterKill = 0;
      ObscuredPrefs.SetInt("CurrentMonsterKill", 0); 
      Game_Statistic.CurrentLocation = NumberLoc;
	  ObscuredPrefs.SetInt("CurrentLocation", Game_Statistic.CurrentLocation);
      Game_Statistic.ReadyToNextLoc = false;
      if(Game_Statistic.CurrentLocation % 5 == 0){
      Game_Statistic.NeedMonsterKill = 1;
      StartTimer();
      }
      else
      {
      Game_Statistic.NeedMonsterKill = (int)Game_Statistic.Talant_14_number;
      StopTimer();
      }
      if(Game_Statistic.LocationComplete > Game_Statistic.MaxLevel)
      {
        Game_Statistic.MaxLevel = Game_Statistic.LocationComplete;
        ObscuredPrefs.SetInt("MaxLevel", Game_Statistic.MaxLevel); 
        GS.Stat_MaxLevel.text = "" + Game_Statistic.MaxLevel;
      }
    }
   }
   else
   {
     // Any other number jumps straight there without touching LocationComplete or ReadyToNextLoc.
     Game_Statistic.CurrentLocation = NumberLoc;
	ObscuredPrefs.SetInt("CurrentLocation", Game_Statistic.CurrentLocation);
     if(Game_Statistic.CurrentLocation % 5 == 0){
      Game_Statistic.NeedMonsterKill = 1;
      StartTimer();
      }
      else
      {
      Game_Statistic.NeedMonsterKill = (int)Game_Statistic.Talant_14_number;  
      StopTimer();
      }
   }


   GS.LevelCheck(false, false);
   GS.CurrentLoc_Light.transform.parent = GS.Loc_Scene[2].transform;
   GS.CurrentLoc_Light.transform.localPosition = Vector3.zero;
  GS.CurrentLoc_Light.SetActive(true);
  Game_Statistic.positionCurrentLoc_Light = Game_Statistic.CurrentLocation;
  // Flags the present enemy for resurrection with no delay, unless one is already pending.
  if(Control.Enemy != null && Control.Ressurect == false){
    CTR.TimeRessurectMonster = 0;
    Control.Ressurect = true;
  } 
 	  // DestroyMoney pays out the coins still on screen before the location changes.
 	  if(CTR.DropMoney != null && CTR.DropMoney.activeSelf){ 
		CTR.DropMoney.GetComponent<MoneyFall>().DestroyMoney();
	}

 }
 
 
 public void StartTimer() {
    CTR.Timer.SetActive(true);
    CTR.Skull.SetActive(false);
    // Boss time is 30 plus Talant_7_number, which a talent reset sets to 0.
    CTR.timerBoss = 30 + Game_Statistic.Talant_7_number;
    Game_Statistic.timerBossActive = true;
 }
 
 public void StopTimer() {
    CTR.Timer.SetActive(false);
    Game_Statistic.timerBossActive = false;
 }
 
}
