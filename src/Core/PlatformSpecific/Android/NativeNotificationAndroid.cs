/*
 * Maps scheduling and cancelling of local notifications onto the Android notification manager
 * singleton.
 */
using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific.Android
{
    public class NativeNotificationAndroid : MonoBehaviour, INativeNotification
    {
        public void CancelAllPendingNotifications()
        {
            AndroidNotificationManager.Instance.CancelAllLocalNotifications();
        }

        public void Schedule(string title, string message, float time, string tag)
        {
            // The time is truncated to int, so 59.7 becomes 59.
            AndroidNotificationManager.Instance.ScheduleLocalNotification(title, message, (int)time);
        }
    }
}
