/*
 * Hides its object 0.2 seconds after Start, then destroys this component.
 */
using UnityEngine;

public class StartClose : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("DestroyThis" , 0.2f);
	}

	public void DestroyThis(){
		NGUITools.SetActive (gameObject, false);
		NGUITools.Destroy (this);
	}
}
