using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Turns this object off in Awake unless the game is running on the chosen platform.
/// </summary>
[Serializable]
public class DeviceFilter : MonoBehaviour
{
	public DeviceType type;
	
	public DeviceFilter () //Constructor
	{
		type = DeviceType.IPhonePlayer;
	}
	
	public virtual void Awake () //Awake is called when the script instance is being loaded
	{
		if (type == DeviceType.IPhonePlayer) {
			if (Application.platform != RuntimePlatform.IPhonePlayer) {
				// For any type other than these three, the object is left as it is.
				gameObject.active = false;
			}
		}
		else if (type == DeviceType.Android) {
			if (Application.platform != RuntimePlatform.Android) {
				gameObject.active = false;
			}
		}
		else if (type == DeviceType.WebPlayer) {
			// Web player means both the Windows and OS X web players.
			if (Application.platform != RuntimePlatform.WindowsWebPlayer && Application.platform != RuntimePlatform.OSXWebPlayer) {
				gameObject.active = false;
			}
		}
	}
}
