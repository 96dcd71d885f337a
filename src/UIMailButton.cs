/*
 * Opens the device's mail client with a prefilled support message. The subject and a body of blank
 * lines followed by device details from SystemInfo are URL-escaped and joined into a mailto link.
 */
using UnityEngine;

public class UIMailButton : MonoBehaviour {


	public void SendEmail () {

		string email = "help@support.example";
		string subject = MyEscapeURL("Tanks Clicker 1.0");
		string id = string.Format("deviceModel {0} \n operatingSystem {1} \n deviceName {2} \n graphicsDeviceName {3} \n " +
		                          "graphicsMemorySize {4} \n graphicsDeviceVersion {5} \n processorCount {6} \n systemMemorySize {7} \n " +
		                          "id {8} \n", SystemInfo.deviceModel,
		                          SystemInfo.operatingSystem, SystemInfo.deviceName, 
		                          SystemInfo.graphicsDeviceName, SystemInfo.graphicsMemorySize, SystemInfo.graphicsDeviceVersion, SystemInfo.processorCount, SystemInfo.systemMemorySize, Flurry.id_flurry);
		string body = MyEscapeURL("Text: \r\n \r\n \r\n \r\n \r\n \r\n" + id);
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}

	string MyEscapeURL(string url)
	{
		// EscapeURL turns spaces into '+' and a literal '+' into %2B, so this replace only
		// rewrites spaces, as the %20 that mailto fields read as a space.
		return WWW.EscapeURL(url).Replace("+","%20");
	}
}
