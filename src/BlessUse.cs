/*
 * Spends one free blessing on a random unit. It saves and shows the lowered Free_Bless count,
 * plays a pooled effect, raises and saves that unit's BlessLevel and lights its quad. Nothing
 * happens when Free_Bless is zero or less.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Runtime.Serialization.Formatters.Binary;

public class BlessUse : MonoBehaviour {

	public UILabel UnusedBless_Text;
	public UILabel UnusedBless;
	public UILabel RootUnusedBless;
	public UILabel Text_Buy;
	public UILabel[] TextBlessPercent;
	public UISprite[] BackBlessQuad;
	ObscuredInt BuyBlessEffectNumber;
	public GameObject[] BuyBlessEffect;
	public GameObject[] Units;
	public GameObject[] BlessUnits;
	int selectedBuy;
	private RaycastHit hit;


	public void UseBless(){
		
		if(Game_Statistic.Free_Bless>0){

			Game_Statistic.Free_Bless-=1;
			ObscuredPrefs.SetInt("Free_Bless",Game_Statistic.Free_Bless);
			int CurBless =  Game_Statistic.Free_Bless;

			UnusedBless.text=string.Empty + string.Format("{0:#,###0}", CurBless);
			RootUnusedBless.text=string.Empty + string.Format("{0:#,###0}", CurBless);

			// Integer Range excludes its upper bound, so the index runs from 0 to Units.Length-1.
			// BlessUnits and BackBlessQuad need at least that many entries.
			selectedBuy = UnityEngine.Random.Range(0,Units.Length);
			BuyBlessEffect[BuyBlessEffectNumber].transform.position = BlessUnits[selectedBuy].transform.position;
			BuyBlessEffect[BuyBlessEffectNumber].particleEmitter.Emit();
			// Effects are reused in turn: with three, the index goes 0, 1, 2, 0.
			if(BuyBlessEffectNumber<BuyBlessEffect.Length-1){BuyBlessEffectNumber+=1;} else { BuyBlessEffectNumber=0;}
			
			
			var CurUnitСomponent =Units[selectedBuy].GetComponent<Units>();	
			
			CurUnitСomponent.BlessLevel+=1;
			CurUnitСomponent.ChangeBlessView();
			ObscuredPrefs.SetInt("BlessLevel_"+CurUnitСomponent.Number,CurUnitСomponent.BlessLevel);

			BackBlessQuad[selectedBuy].enabled=true;
			
			if(Game_Statistic.Free_Bless==0){
				Text_Buy.color=Color.red;
			}

		}
	}
	
}
