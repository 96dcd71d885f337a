/*
 * Holding the button repeats purchases: a press arms a half-second delay, a second press or a drag
 * disarms it, then each FixedUpdate buys while the open talent's Number is 12.
 */
using UnityEngine;

public class Talant_MassBuy : MonoBehaviour {
	
	private bool isPressed;
	private bool isDrag;
	private float time_pressed;

	void OnDrag () {
		isDrag = true;
		isPressed = false;
		time_pressed = 0;
	}

	void OnPress () {
		if (isDrag) {
			isPressed = false;
			time_pressed = 0;
			isDrag = false;
			return;
		}
		if (!isPressed) {
			time_pressed = 0.5f;
			isPressed = true;
		} else {
			isPressed = false;
		}
	}
	
	void FixedUpdate () {
		if (isPressed) {
			if (time_pressed > 0) {
				time_pressed -= Time.deltaTime;
			} else if (TalantBuy.Father.Number == 12) {
				GetComponent<TalantBuy> ().BuyTalant();
			}
		}
	}

}
