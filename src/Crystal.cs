/*
 * Handles in-app purchases of star packs and bless bundles through Unibiller. Awake hooks the
 * biller events and starts initialisation. A caller first sets one of the two static pack
 * selectors, then calls MakePurchase. A completed purchase has its latest receipt checked, and
 * only a successful check credits stars or blesses, saves them, and refreshes the shared labels.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Crystal : MonoBehaviour {
	
	/// <summary>
	/// Set only on a successful biller start. Nothing in this file reads it.
	/// </summary>
	public static bool IsInitialised = false;
	
	
	public UILabel Text_Buy_Bless;
	
	
	private const string buy_crystal_500 = "com.elnovia.clickertanks.star_pack_1";
	private const string buy_crystal_1200 = "com.elnovia.clickertanks.star_pack_2";
	private const string buy_crystal_2500 = "com.elnovia.clickertanks.star_pack_3";
	private const string buy_crystal_6500 = "com.elnovia.clickertanks.star_pack_4";
	private const string buy_crystal_14000 = "com.elnovia.clickertanks.star_pack_5";
	
	private const string buy_bless_5 = "com.elnovia.clickertanks.modernization_10";
	private const string buy_bless_15 = "com.elnovia.clickertanks.modernization_30";
	private const string buy_bless_38 = "com.elnovia.clickertanks.modernization_75";
	private const string buy_bless_110 = "com.elnovia.clickertanks.modernization_220";
	private const string buy_bless_280 = "com.elnovia.clickertanks.modernization_550";
	/// <summary>
	/// Pack selectors from 1 to 5. The star selector is checked before the bless one, so it must be
	/// zeroed for a bless purchase to go through.
	/// </summary>
	public static ObscuredInt buy_crystal_count;
	public static ObscuredInt buy_bless_count;
	
	
	
	void Awake(){
		Unibiller.onBillerReady += onInitialised;
		Unibiller.onPurchaseComplete += onPurchaseCompleted;
		Unibiller.Initialise();
	}
	
	
	void onInitialised(UnibillState result) {
		if(result == UnibillState.SUCCESS) {
			IsInitialised = true;
		}
	}
	
	
	
	/// <summary>
	/// Starts no purchase when neither selector holds a value from 1 to 5.
	/// </summary>
	public static void MakePurchase(){
		if(buy_crystal_count == 1){
			Unibiller.initiatePurchase(buy_crystal_500,"");
		} else if(buy_crystal_count == 2) {
			Unibiller.initiatePurchase(buy_crystal_1200,"");
		} else if(buy_crystal_count == 3) {
			Unibiller.initiatePurchase(buy_crystal_2500,"");
		} else if(buy_crystal_count == 4) {
			Unibiller.initiatePurchase(buy_crystal_6500,"");
		} else if(buy_crystal_count == 5) {
			Unibiller.initiatePurchase(buy_crystal_14000,"");
		} else if(buy_bless_count == 1) {
			Unibiller.initiatePurchase(buy_bless_5,"");
		} else if(buy_bless_count ==2) {
			Unibiller.initiatePurchase(buy_bless_15,"");
		} else if(buy_bless_count == 3) {
			Unibiller.initiatePurchase(buy_bless_38,"");
		} else if(buy_bless_count ==4) {
			Unibiller.initiatePurchase(buy_bless_110,"");
		} else if(buy_bless_count ==5){
			Unibiller.initiatePurchase(buy_bless_280,"");
		}
	}
	
	
	/// <summary>
	/// Only the last receipt for the item is sent for checking.
	/// </summary>
	void onPurchaseCompleted(PurchasableItem item){
		string[] receipts;
		receipts = Unibiller.GetAllPurchaseReceipts(item);
		
		InAppPurchaseChecking.CheckReceipt(receipts[receipts.Length-1],new CallbackSuccess(OnSuccess),new CallbackFail(OnFail));
		
	}
	
	void OnSuccess(){
		
		
		// Star packs add a fixed base plus a multiple of the player's progress. For example,
		// UsedCrystal 1000 gives 400, and with Earned_Crystal 100 razn is 500, so pack 2 adds 600
		// + 1000 = 1600.
		int mnoj = (int)(Game_Statistic.UsedCrystal*0.4f);
		int razn = (int)Game_Statistic.Earned_Crystal + mnoj;
		if(buy_crystal_count == 1){
			Game_Statistic.Crystal += 250 + razn;
		} else if(buy_crystal_count == 2) {
			Game_Statistic.Crystal += 600 + (razn*2);
		} else if(buy_crystal_count == 3) {
			Game_Statistic.Crystal += 1300 + (razn*4);
		} else if(buy_crystal_count == 4) {
			Game_Statistic.Crystal += 3250 + (razn*12);
		} else if(buy_crystal_count == 5) {
			Game_Statistic.Crystal += 7000 + (razn*24);
		} else if(buy_bless_count == 1) {
			Game_Statistic.Free_Bless += 10;
		} else if(buy_bless_count == 2) {
			Game_Statistic.Free_Bless += 30;
		} else if(buy_bless_count == 3) {
			Game_Statistic.Free_Bless += 75;
		} else if(buy_bless_count == 4) {
			Game_Statistic.Free_Bless += 220;
		} else if(buy_bless_count ==5) {
			Game_Statistic.Free_Bless += 550;
		}
		
		// Both totals are saved at once, so the purchase persists.
		ObscuredPrefs.SetInt("Crystal",(int)Game_Statistic.Crystal);
		
		ObscuredPrefs.SetInt("Free_Bless",(int)Game_Statistic.Free_Bless);
		
		int cc = (int)Game_Statistic.Crystal;
		int cb = (int)Game_Statistic.Free_Bless;
		
		// Only turns the label green; it is never turned red here.
		if(Game_Statistic.Free_Bless > 0) {
			Text_Buy_Bless.color = Color.green;
		}
		
		Game_Statistic.Camera.GetComponent<Game_Statistic>().Text_Crystal.text = string.Empty + string.Format("{0:#,###0}",cc);
		Game_Statistic.Camera.GetComponent<Game_Statistic>().UnusedBless.text = string.Empty + string.Format("{0:#,###0}",cb);
		Game_Statistic.Camera.GetComponent<Game_Statistic>().RootUnusedBless.text = string.Empty + string.Format("{0:#,###0}",cb);
		
	}
	
	void OnFail() {
	}
	
	
	
	/// <summary>
	/// Unhooks the handlers that Awake subscribed.
	/// </summary>
	public void DeleteUnibill(){
		Unibiller.onBillerReady -= onInitialised;
		Unibiller.onPurchaseComplete -= onPurchaseCompleted;
	}
	
}
