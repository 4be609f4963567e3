/*
 * Schedules a repeating local notification under id 1 at scene start, cancelling that id first.
 * Its text is picked at random from Notifications, which must hold at least one entry.
 */
using UnityEngine;
using UnityEngine.Networking;

public class NotificationScript : MonoBehaviour
{
	public string[] Notifications;

	void Start()
	{
		LocalNotification.CancelNotification(1);
		LocalNotification.SendRepeatingNotification(1, 3600L, 86400L, Application.productName, Notifications[Random.Range(0, Notifications.Length)], new Color32(0xff, 0x44, 0x44, 255), true, true, true, "");
	}

	void RegisterForNotif()
	{
	}

	void ScheduleNotification () {
	}
		
	void OnApplicationPause( bool isPause  )
	{
		if( isPause ) 
		{
		} 
	}
}
