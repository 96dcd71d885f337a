/*
 * Button handler that zeroes the bless selector, copies this button's star pack number, and starts
 * the purchase.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CrystalBuy_ID : MonoBehaviour {
	
	public ObscuredInt buy_crystal_count;
	
	public void Buy(){
		Crystal.buy_bless_count = (ObscuredInt)0;
		Crystal.buy_crystal_count = buy_crystal_count;
		Crystal.MakePurchase();
	}
	
}
