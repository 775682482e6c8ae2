/*
 * Each time the application loses focus, schedules a native test notification with 30 as its time
 * argument and a fixed tag, then logs that it did.
 */
using GALDETRO.Core;
using GALDETRO.Core.Architecture;
using GALDETRO.Core.PlatformSpecific;
using UnityEngine;

namespace GALDETRO.Test
{
    public class TestNativeNotification : MonoBehaviour
    {
        void Start()
        {

        }

        public void OnApplicationFocus(bool focus)
        {
            // Only losing focus schedules, so each switch away from the app makes one more
            // Schedule call.
            if (!focus)
            {
                PlatformSpecificServicesProvider.Services.NativeNotification.Schedule("Test title", "Test message", 30f,"TestTag");
                Debug.Log("TestNativeNotification.Scheduled");
            }
        }
    }
}
