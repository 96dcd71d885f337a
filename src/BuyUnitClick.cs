/*
 * Buys a unit once on a short tap, or repeatedly while held.
 */
using UnityEngine;

public class BuyUnitClick : MonoBehaviour {
	
	private bool isPressed;
	private bool isDrag;
	private float time_pressed;
	public Units unit;


	void OnClick () {
		if (time_pressed > 0) {
			unit.BuyUnit();
		}
	}

	void OnDrag () { 
		isDrag = true;
		isPressed = false;
		time_pressed = 0.0f;
	}
	
	void OnPress () {
		if (isDrag) {
			isPressed = false;
			time_pressed = 0.0f;
			isDrag = false;
		}
		else {
			if (!isPressed) {
				// A hold past 0.5 s makes FixedUpdate buy every step. An earlier release leaves
				// time, so OnClick buys once.
				time_pressed = 0.5f;
				isPressed = true;		
			}
			else {
				isPressed = false;
			}
		}
 	}
	
	void FixedUpdate () {
		if( isPressed ) {
			if (time_pressed > 0) {
				time_pressed -= Time.deltaTime; 
			}
			else {

					unit.BuyUnit(); 						
			}
		}
	}
}
