/*
 * Logs notification scheduling and cancelling through the project's log helper instead of touching
 * any device notification system.
 */
using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific.Editor
{
    public class NativeNotificationEditor : MonoBehaviour, INativeNotification
    {
        public void Schedule(string title, string message, float time, string tag)
        {
            // Every argument, including the tag, is written to the log line.
            GALDETROLog.Log(string.Format("NativeNotificationEditor.Schedule(title={0}, message={1}, time={2}, tag={3})", title, message, time, tag));
        }

        public void CancelAllPendingNotifications()
        {
            GALDETROLog.Log("NativeNotificationEditor.CancelAllPendingNotifications");
        }
    }
}
