/*
 * Forwards analytics events and screen views to the Android Google Analytics singleton.
 */
using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific.Android
{
    public class AnalyticsAndroid : MonoBehaviour, IAnalytics
    {
        public void SendEvent(string category, string action, string label, float value)
        {
            // The float value is truncated to long, so 2.9 is sent as 2.
            AndroidGoogleAnalytics.Instance.SendEvent(category, action, label, (long)value);
        }

        public void SetScreen(string screenName)
        {
            AndroidGoogleAnalytics.Instance.SendView(screenName);
        }
    }
}
