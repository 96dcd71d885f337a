/*
 * Sets up debug handling, then log output, when the object starts.
 */
using UnityEngine;
using EvneLor.Unity.Utils;



public class LogOutputInitializer : MonoBehaviour
{
	private void Start()
	{
		DebugHandler.Initialize();
		LogOutput.Initialize();
	}
}
