/*
 * When Show is called, shows a serialized notification with a serialized message and icon through
 * the application's game notification hub.
 */
using GALDETRO.Core;
using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Test
{
    public class TestNotification : MonoBehaviour
    {
        [SerializeField]
        private MonoBehaviourGameNotification notification;
        [SerializeField]
        private string message;
        [SerializeField]
        private Sprite icon;

        public void Show()
        {
            MonoBehaviourSingleton<ApplicationEntry>.Instance.Service.GameNotificationHub.ShowNotification(notification,message,icon);
        }
    }
}
