/*
 * Shows one tab's content and closes its siblings. PressTab activates and positions this tab's
 * content and turns on its scroll view, then closes each active entry in OtherTab. Pressing an
 * open tab does nothing.
 */
using UnityEngine;

public class Tab : MonoBehaviour {

	public GameObject Open;
	public GameObject Close;
	public bool tabIsOpen = false; 
	public GameObject Inside;
	public GameObject Inside_2;
	public Vector3 OpenPosition_Inside;
	public Vector3 OpenPosition_Inside2;
	private Vector3 AwayPosition = new Vector3 (-1500, 190, 0);
	
	public GameObject[] OtherTab;

	// Use this for initialization
	void Start () {
		// Only the object named Tab_1 opens itself at start.
		if (name == "Tab_1") {
			PressTab();
		}
	}

	public void PressTab(){
		if (tabIsOpen == false) {

			NGUITools.SetActive (Inside, true);

			NGUITools.SetActive (Open, true);
			NGUITools.SetActive (Close, false);
			
			tabIsOpen = true;
			
			Inside.GetComponent<UIScrollView> ().enabled = true;
			
			Inside.transform.localPosition = OpenPosition_Inside;
			Inside.GetComponent<UIPanel>().clipOffset = new Vector2(0,-26);
			Inside_2.transform.localPosition = OpenPosition_Inside2;
			// Nudges the bar value up by 0.001 and steps it back down if that reaches 1, e.g. 0.5
			// ends at 0.501, while 0.9995 ends just below 1.
			Inside_2.GetComponent<UIScrollBar> ().value += 0.001f;
			if(Inside_2.GetComponent<UIScrollBar>().value >= 1)
			{
				Inside_2.GetComponent<UIScrollBar> ().value -= 0.001f;
			}

			// Each closed sibling gets its scroll view disabled, its content moved to AwayPosition
			// and then deactivated.
			foreach (GameObject other in OtherTab) {

				if(other.activeSelf){

					Tab OtherTabScript = other.GetComponent<Tab>();
					
					NGUITools.SetActive (OtherTabScript.Open, false);
					NGUITools.SetActive (OtherTabScript.Close, true);
					
					OtherTabScript.tabIsOpen = false;
					
					OtherTabScript.Inside.GetComponent<UIScrollView> ().enabled = false;
					
					OtherTabScript.Inside.transform.localPosition = AwayPosition;
					OtherTabScript.Inside_2.transform.localPosition = AwayPosition;

					NGUITools.SetActive (OtherTabScript.Inside, false);
				}

			}

		}
	}

}
