/*
 * Component that only stores a reference to a Father GameObject.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Runtime.Serialization.Formatters.Binary;

public class BlessIcon : MonoBehaviour {



	public GameObject Father;

}
