using GALDETRO.Core.Architecture;
using UnityEngine;

namespace GALDETRO.Core
{
    /// <summary>
    /// Shows in-game notifications for the whole application.
    /// </summary>
    public class GameNotificationHub : MonoBehaviour
    {
        public void ShowNotification(MonoBehaviourGameNotification notification, string message, Sprite icon)
        {
            notification.Show(message, icon);
        }
    }
}
