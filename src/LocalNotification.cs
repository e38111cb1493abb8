/*
 * On start, if notifications are enabled and NotificationText is not empty, schedules one
 * repeating Android local notification through a static Java helper class. It repeats every
 * HoursDelay hours, or every two minutes in debug mode, and the screen is also kept awake.
 */
using System;
using UnityEngine;

public class LocalNotification : MonoBehaviour
{
	public string NotificationText;
	public bool EnableLocalNotification = false;
	public bool isDebugOn = false;
	public int HoursDelay;
	static string fullClassName = "net.agasper.unitynotification.UnityNotificationManager";
	static string mainActivityClassName = "com.unity3d.player.UnityPlayerActivity";
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Debug.Log ("Consoli SDK Version 2.0.1");

		//Local notification only to be set if it is enabled and valid text is set
		if (EnableLocalNotification && NotificationText.Length > 0) {
			if (isDebugOn) {
				SendRepeatingNotification(1, 120,120, "app_icon", Application.productName, "TEST NOTIFICATION. DEBUG MODE IS ON.", new Color32(0xff, 0x44, 0x44, 0xFF), true, true, true, string.Empty);
				Debug.Log("Test Notification Call Sent.");
			} else {
				// HoursDelay is converted to seconds here and to milliseconds in
				// SendRepeatingNotification. For example 24 hours gives 86400 s, which is sent as
				// 86400000 ms.
				SendRepeatingNotification(1, HoursDelay  * 60 * 60,HoursDelay * 60 * 60, "app_icon", Application.productName, NotificationText, new Color32(0xff, 0x44, 0x44, 0xFF), true, true, true, string.Empty);
			}
		}
	}

	public void ShowRateUsButton(){
	}
	public void SendRepeatingNotification (int id, long delay, long timeout, string iconName, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
	{
		AndroidJavaClass notificationManager = new AndroidJavaClass(fullClassName);
		// The background color is packed as 0xRRGGBB, so the red used by Start (0xFF, 0x44, 0x44)
		// becomes 0xFF4444. The sound, vibrate and lights flags are passed as 1 or 0.
		if (notificationManager != null)
			notificationManager.CallStatic("SetRepeatingNotification", id, delay * 1000, title, message, message,
			                              timeout * 1000, (sound == true ? 1 : 0), (vibrate == true ? 1 : 0), (lights == true ? 1 : 0),
			                              iconName, iconName, (bgColor.r * 0x10000) + (bgColor.g * 0x100) + (bgColor.b), mainActivityClassName);
	}
}
