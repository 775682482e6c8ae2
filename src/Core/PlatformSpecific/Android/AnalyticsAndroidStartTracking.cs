/*
 * Starts Android Google Analytics tracking once, when this component awakens.
 */
using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific.Android
{
    public class AnalyticsAndroidStartTracking : MonoBehaviour
    {
        public void Awake()
        {
            AndroidGoogleAnalytics.Instance.StartTracking();
        }
    }
}
