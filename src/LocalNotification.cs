/*
 * Keeps the screen awake and, on start, schedules one repeating Android notification by calling a
 * static Java method through AndroidJavaClass. Nothing is scheduled unless EnableLocalNotification
 * is set and NotificationText is non-empty; debug mode uses a two-minute delay and interval with a
 * fixed test message.
 */
using UnityEngine;

using System;


public class LocalNotification : MonoBehaviour {

	public string NotificationText;
	public bool EnableLocalNotification;
	public bool isDebugOn;
	public int HoursDelay;
	

	static string fullClassName = "net.agasper.unitynotification.UnityNotificationManager";
	static string mainActivityClassName = "com.unity3d.player.UnityPlayerActivity";

	// Use this for initialization
	void Start () {

		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Debug.Log("Consoli SDK Version 2.0.1");
    

		if ( EnableLocalNotification ) {

			if (NotificationText.Length > 0 )
			{

				if(isDebugOn)
				{
					SendRepeatingNotification( 1, 2 * 60, 2 * 60, "app_icon", Application.productName, "TEST NOTIFICATION. DEBUG MODE IS ON.", new Color32(0xff, 0x44, 0x44, 255), true, true, true);
					Debug.Log("Test Notification Call Sent.");
				}
				else
				{
					// Delay and interval both equal HoursDelay hours in seconds, e.g. 24 gives
					// 86400.
					SendRepeatingNotification( 1, (HoursDelay) * 60 * 60, (HoursDelay) * 60 * 60, "app_icon", Application.productName, NotificationText, new Color32(0xff, 0x44, 0x44, 255), true, true, true);
				}
			}

		}
	}


	public void ShowRateUsButton()
	{
		
	}

    public void SendRepeatingNotification( int id, long delay, long timeout, string iconName, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "" )
    {
        AndroidJavaClass up = new AndroidJavaClass(fullClassName);
        if (null != up) {
			// Seconds become milliseconds, booleans become 1 or 0, and the colour packs into one
			// 0xRRGGBB integer: r 255, g 68, b 68 gives 16729156.
			up.CallStatic("SetRepeatingNotification", id, delay * 1000, title, message, message, timeout * 1000, sound == true ? 1 : 0, vibrate == true ? 1 : 0, lights == true ? 1 : 0, iconName, iconName, bgColor.r * 65536 + bgColor.g * 256 + bgColor.b, mainActivityClassName);
			
		}
    }



}
