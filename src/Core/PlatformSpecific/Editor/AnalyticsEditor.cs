/*
 * Writes analytics events and screen names to the Unity console instead of sending them anywhere,
 * for editor runs.
 */
using UnityEngine;

namespace GALDETRO.Core.PlatformSpecific.Editor
{
    public class AnalyticsEditor : MonoBehaviour, IAnalytics
    {
        public void SendEvent(string category, string action, string label, float value)
        {
            Debug.Log(string.Format("AnalyticsEditor.SendEvent: category: {0}, action: {1}, label: {2}, value: {3}",category, action, label, value));
        }

        public void SetScreen(string screenName)
        {
            Debug.Log(string.Format("AnalyticsEditor.SetScreen: screenName: {0}", screenName));
        }
    }
}
