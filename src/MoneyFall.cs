/*
 * Animates a burst of coin children and, after 1.2 seconds or on a direct call, pays the kill
 * reward and hides itself. MoneyAgain starts the animations and schedules DestroyMoney.
 * DestroyMoney can show per-coin amount labels from a pool of 16 held by Control, then calls
 * AddGoldForKill.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class MoneyFall : MonoBehaviour
{
  public ObscuredInt Number;
  public AnimationClip[] MoneyFallAnim;
  public ObscuredBool AlreadyDestroy;
  public bool LotMoney;
  
  private Control CTR;
  public Transform Respawn;
  private string money;
  
  void Awake(){
    CTR = Game_Statistic.Camera.GetComponent<Control>();
  }
  
  public void MoneyAgain() {
		if(AlreadyDestroy){
		CancelInvoke("DestroyMoney");
		}
    
    foreach (Transform child in transform) {
      // Random.Range with ints excludes the upper bound, so indices run from 0 to 15 and
      // MoneyFallAnim needs at least 16 clips.
      child.animation.clip = MoneyFallAnim[Random.Range(0, 16)];
      child.animation.Play();

	  if(Game_Statistic.HideMoney){
	   child.renderer.sortingOrder = 0;
	  } else {
	   child.renderer.sortingOrder = 5;
	  }	  
    }
        Invoke("DestroyMoney", 1.2f);
  }
    
  public void DestroyMoney() {
		if(Settings.Switch_GoldText){
		   // Each coin shows an equal share: giveMoney 100 over Number 4 shows 25 on each label.
		   money = DoubleToText.CheckNumber(System.Math.Round(CTR.giveMoney/(int)Number));
		   foreach (Transform child in transform) {
			 CTR.TextMoney[Control.TextMoneyNumber].GetComponent<UILabel>().text = money;
			 // Parenting to the coin and zeroing the position places the label there; reparenting
			 // to Respawn keeps that world position.
			 CTR.Text_MoneyRoot[Control.TextMoneyNumber].transform.parent = child.transform;
			 CTR.Text_MoneyRoot[Control.TextMoneyNumber].transform.localPosition = Vector3.zero;
			 CTR.TextMoney[Control.TextMoneyNumber].animation.Play();
			 CTR.Text_MoneyRoot[Control.TextMoneyNumber].transform.parent = Respawn;
			 if(Control.TextMoneyNumber < 15) {
				 Control.TextMoneyNumber += 1;
			 }else{
				Control.TextMoneyNumber = 0; 
			 }	
		   }
		}
		AlreadyDestroy =  true;
		CTR.AddGoldForKill();
		// Cancels the pending Invoke when this is called directly, as Location does.
		CancelInvoke("DestroyMoney");
		  NGUITools.SetActive(gameObject, false);
  }
}
