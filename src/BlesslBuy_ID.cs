/*
 * Starts a blessing-only purchase, zeroing Crystal's crystal count first.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BlesslBuy_ID : MonoBehaviour {
 	public ObscuredInt buy_bless_count;
	
	public void Buy(){
		Crystal.buy_crystal_count=0;
		Crystal.buy_bless_count=buy_bless_count;
		Crystal.MakePurchase();
		}
	
}
