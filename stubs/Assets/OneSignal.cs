// Stand-in for OneSignal (push notification SDK). Push is not rebuilt: Init records the app id it
// was given and prints that it was called.
using System.Collections.Generic;
using UnityEngine;

public class OneSignal
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	// The app id of the last Init, null before any.
	public static string AppId;

	public static void Init(string appId, string googleProjectNumber, NotificationReceived inNotificationDelegate)
	{
		AppId = appId;
		Debug.Log("OneSignal: Init " + appId);
	}
}
